// Stands in for the seed module on the module port (SeedCheckStates, InfoSensor,
// FeedBackCheck, ResetPower, VerifyAllSensor, GetVersionModuloForm). It keeps a state
// per sensor and answers from it; it pushes the progress reports of its check runs by itself.
// Arguments (key=value, all optional):
//   count=<n>        sensors fitted, 1..64 (default 32)
//   fail=<a,b,...>   1-based numbers of the sensors in fault (default none)
//   clock=<n>        number of the module's clock as reported in its version (default 1)
//   version=<text>   firmware version reported (default 2.10)
// Requests are text lines: body + checksum (two hex digits, DeviceLine.Checksum of the body),
// ending in CR and/or LF. Lines with a wrong checksum are ignored.
//   $PNSRQ,0,2          poll of the bar states: answered `$PNSST,STAT,OK,<7 records>,00*HH`, each
//                       record BBDDEERR (bar, desired receptor, emitter result, receptor result),
//                       the next seven bars of the 64 on every poll
//   $PNSRQ,0,0          end of the bar states (no answer)
//   $PNROV,<nnn>,       commanded feedback level 0..255: the desired receptor level of every bar
//   $PNS5P,<i>,4JL      registers of sensor i (0-based): `$PNS5P,5PR,4JL,<10 hex registers>,00*HH`;
//                       a sensor not fitted answers NOS instead of 4JL
//   PM / PGCountSensors verify all sensors: start a run / end it
//   ../00,07 / ../00,F9,00  feedback check of all sensors: start a run / end it
//   $PNSRP,SET,<mode>*  power-protection mode (bits 0-2); $PNSRP,GET* status; $PNSRP,RST* reset.
//                       Each is answered `$PNSRP,RF,RPW,<resets>,<status>,00,<mode>,00*HH`
//   $PNSVR*             version: `$PNSVR,VER,<version>,<clock>,00*HH`
// A run checks one sensor every 100 ms and after each pushes
// `<head>,<id>,<sub>,<mask 1-32>,<mask 33-64>,<count>,<ok>,<result>,<address>,00*HH`, all hex
// (mask bit set = sensor ready; bits of sensors not fitted are set), result 00 while running,
// 63 when a fitted sensor is in fault, 64 when all are ready; address = sensor being checked.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

public static partial class SeedModuleDevice
{
	static Stream port;
	static int count = 32;
	static bool[] fault = new bool[64];
	static int commanded = 0x80;
	static int nextBar;
	static byte powerMode;
	static int resets;
	static int clock = 1;
	static string version = "2.10";
	static Thread run;
	static volatile bool runStop;

	public static void Run(Stream stream, string[] args)
	{
		port = stream;
		foreach (string a in args)
		{
			string[] kv = a.Split(new[] { '=' }, 2);
			if (kv[0] == "count") count = Math.Max(1, Math.Min(64, int.Parse(kv[1])));
			if (kv[0] == "fail") foreach (string n in kv[1].Split(',')) fault[int.Parse(n) - 1] = true;
			if (kv[0] == "clock") clock = int.Parse(kv[1]);
			if (kv[0] == "version") version = kv[1];
		}
		DeviceLine.ReadLines(port, Request);
	}

	static void Request(string line)
	{
		if (line.Length < 3) return;
		string body = line.Substring(0, line.Length - 2);
		if (DeviceLine.Checksum(body) != line.Substring(line.Length - 2)) return;
		string[] f = body.TrimEnd('*').Split(',');
		try
		{
			Answer(body, f);
		}
		catch (FormatException)
		{
			// a field that is not a number: the module ignores the request
		}
	}

	static void Answer(string body, string[] f)
	{
		if (body == "$PNSRQ,0,2") SendStates();
		else if (f[0] == "$PNROV" && f.Length > 1) commanded = Math.Max(0, Math.Min(255, int.Parse(f[1])));
		else if (f[0] == "$PNS5P" && f.Length == 3 && f[1] != "") SendRegisters(int.Parse(f[1]));
		else if (body == "PM") StartRun("$PNSVA,OKSEN,SP00");
		else if (body == "../00,07") StartRun("$PNSFB,../00,99");
		else if (body == "PGCountSensors" || body == "../00,F9,00") runStop = true;
		else if (f[0] == "$PNSRP") Power(f);
		else if (body == "$PNSVR*") Send("$PNSVR,VER," + version + "," + clock + ",00");
		else Extra(body, f);
	}

	// More requests (added by the module dialogs that come later), in other files of this class.
	static partial void Extra(string body, string[] fields);

	static void SendStates()
	{
		string records = "";
		for (int i = 0; i < 7; i++)
		{
			int bar = nextBar;
			nextBar = (nextBar + 1) % 64;
			// A fitted sensor's emitter is on; its receptor sees the desired level unless the
			// sensor is in fault (blocked). A bar with no sensor reads nothing.
			int emitter = bar < count ? 0xFF : 0;
			int receptor = bar < count && !fault[bar] ? commanded : 0;
			records += "," + bar.ToString("X2") + commanded.ToString("X2") + emitter.ToString("X2") + receptor.ToString("X2");
		}
		Send("$PNSST,STAT,OK" + records + ",00");
	}

	static void SendRegisters(int sensor)
	{
		bool fitted = sensor >= 0 && sensor < count;
		bool ok = fitted && !fault[sensor];
		// touch index, PWM duty (0..31), coupling, XIS, YIS left, YIS right (0.05 mm), YII, YID,
		// turbidity (0.05 mm), angle (0.064 deg)
		int[] r = { sensor, ok ? 31 : 0, commanded, ok ? 0xC0 : 0x10, ok ? 0xC0 : 0x10, 100, 100, 100, ok ? 10 : 200, 1000 };
		Send("$PNS5P,5PR," + (fitted ? "4JL" : "NOS") + string.Concat(r.Select(v => "," + v.ToString("X2"))) + ",00");
	}

	static void Power(string[] f)
	{
		if (f[1] == "SET" && f.Length > 2) powerMode = (byte)(byte.Parse(f[2], NumberStyles.HexNumber) & 7);
		else if (f[1] == "RST") resets++;
		else if (f[1] != "GET") return;
		// status: the protections switched on, and bit 3 = supply present
		Send("$PNSRP,RF,RPW," + resets.ToString("X2") + "," + (powerMode | 8).ToString("X2") + ",00," + powerMode.ToString("X2") + ",00");
	}

	static void StartRun(string head)
	{
		if (run != null && run.IsAlive) return;
		runStop = false;
		run = new Thread(() =>
		{
			uint[] mask = { 0xFFFFFFFF, 0xFFFFFFFF };
			for (int i = 0; i < count; i++) mask[i / 32] &= ~(1u << (i % 32));
			int ready = 0;
			for (int i = 0; i < count && !runStop; i++)
			{
				Thread.Sleep(100);
				if (!fault[i])
				{
					mask[i / 32] |= 1u << (i % 32);
					ready++;
				}
				int result = i < count - 1 ? 0 : ready == count ? 0x64 : 0x63;
				Send(head + "," + mask[0].ToString("X8") + "," + mask[1].ToString("X8") + "," + count.ToString("X2") + ","
					+ ready.ToString("X2") + "," + result.ToString("X2") + "," + i.ToString("X2") + ",00");
			}
		}) { IsBackground = true };
		run.Start();
	}

	static void Send(string body)
	{
		DeviceLine.Send(port, body + "*" + DeviceLine.Checksum(body) + "\r\n");
	}
}
