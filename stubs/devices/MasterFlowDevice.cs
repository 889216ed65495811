// Stands in for the master/flow module on its port (MasterFlowRs232Com). Lines end in CR LF and
// carry body*HH (XOR of the characters after '$' up to '*'); lines with a wrong checksum are ignored.
// Arguments (key=value, optional): master=0|1 the master switch (default 1), vcc=<V> board supply
// (default 12.5). No flow goes through it.
// On $PMFRQ,27,00 it answers
//   $PMFST,27,01,<master 0/1>,<inputs hex2: bit 0 = master>,00*HH
//   $PMFVC,27,02,<supply mV hex4>,<flow l/min*10 hex4>,00*HH
using System;
using System.Globalization;
using System.IO;

public static class MasterFlowDevice
{
	static Stream port;
	static bool master = true;
	static float vcc = 12.5f;

	public static void Run(Stream stream, string[] args)
	{
		port = stream;
		foreach (string a in args)
		{
			string[] kv = a.Split(new[] { '=' }, 2);
			if (kv[0] == "master") master = kv[1] == "1";
			if (kv[0] == "vcc") vcc = float.Parse(kv[1], CultureInfo.InvariantCulture);
		}
		DeviceLine.ReadLines(port, Request);
	}

	static void Request(string line)
	{
		int star = line.IndexOf('*');
		if (star < 0 || line.Length < star + 3 || DeviceLine.Checksum(line) != line.Substring(star + 1, 2)) return;
		if (line.Substring(0, star) != "$PMFRQ,27,00") return;
		int m = master ? 1 : 0;
		Send("$PMFST,27,01," + m + "," + m.ToString("X2") + ",00");
		Send("$PMFVC,27,02," + ((int)Math.Round(vcc * 1000)).ToString("X4") + ",0000,00");
	}

	static void Send(string body)
	{
		DeviceLine.Send(port, body + "*" + DeviceLine.Checksum(body) + "\r\n");
	}
}
