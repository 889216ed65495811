// Stands in for the section and flow-regulator module on its port (ControlCorteSections,
// "$PLCTES" lines). It keeps the module's state (play, sections on, speed, set point, modes, tank,
// totals) from what the terminal sends and answers from it. Its valves never fail.
// Arguments (key=value, all optional):
//   width=<m>      working width of one section in metres (default 1)
// Requests end in CR and carry `*HH`. Bad lines are ignored.
//   $PLCTES,10,<G>,<speed>,<l/ha>,<H>*   state: G bit 0 play; H bit i section i on. Answered RMC
//                                        and GGA
//   $PLCTES,42,<power>,<H>,<G>,<speed>,<l/ha>*   regulator test, G: b0 up, b1 down, b2 play,
//                                        b3 regulator auto. Answered SYNCRO
//   $PLCTES,44,<power>,<G>,S?,..(8),*    section test, S0 off, S1/S2 on. Answered SYNCRO
//   $PLCTES,14,<reg mode>,<sect mode>*, $PLCTES,38<reg mode>*, $PLCTES,37<sect mode>*,
//   $PLCTES,36<tank l>*                  answered RMC
//   $PLCTES,12,<type>* / $PLCTES,20*     clear the totals: answered GGA
//   $PLCTES,18*                          clear the parallel job (no totals kept: no answer)
//   $PLCTES,16*                          reset the faults: answered FAIL (none)
// Answers (fields 1 and 2 = kind, PLCTES; a last empty field before '*', as the terminal needs):
//   RMC    <G hex: b0 play, b1 regulator auto, b2 sections auto, b3/b4/b5 regulator/section/master
//          fault>,<l/min>,<l/ha applied>,<tank l hex>
//   GGA    <ha>,<t applied (1 kg a litre)>,<hours in play>
//   FAIL   <section fault mask>,<section supply>,<regulator>,<master> (hex)
//   SYNCRO <l/ha>,<error>,<P term>,<I term>,<output>,<l/min>,<G hex as RMC b0-b2>
using System;
using System.Globalization;
using System.IO;

public static class SectionModuleDevice
{
	// Mode numbers as the terminal sends them (ControlCorteSections _SectClassAux): regulator Auto = 1, sections
	// AllSectionsAuto = 3.
	const int RegulatorAuto = 1, SectionsAuto = 3;
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	static Stream port;
	static float width = 1;
	static bool play;
	static int sectionsOn;
	static float speed, setPoint;
	static int regMode, sectMode;
	static double tank;
	static double ha, litres, hours;
	static DateTime lastState = DateTime.MinValue;
	// regulator test: the flow follows the valve output (l/ha per unit of output)
	static float flow, termI;

	public static void Run(Stream stream, string[] args)
	{
		port = stream;
		foreach (string a in args)
		{
			string[] kv = a.Split(new[] { '=' }, 2);
			if (kv[0] == "width") width = float.Parse(kv[1], Inv);
		}
		DeviceLine.ReadLines(port, Request);
	}

	static void Request(string line)
	{
		int star = line.IndexOf('*');
		if (star < 0) return;
		string body = line.Substring(0, star + 1);
		string ck = line.Substring(star + 1);
		if (ck.Length < 2 || DeviceLine.Checksum(body) != ck.Substring(0, 2)) return;
		string[] f = body.TrimEnd('*').Split(',');
		if (f.Length < 2 || f[0] != "$PLCTES") return;
		try
		{
			Answer(f);
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			// a short line or a field that is not a number: the module ignores it
		}
	}

	static void Answer(string[] f)
	{
		string cmd = f[1];
		if (cmd == "10")
		{
			State(int.Parse(f[2]), float.Parse(f[3], Inv), float.Parse(f[4], Inv), int.Parse(f[5]));
			SendRmc();
			SendGga();
		}
		else if (cmd == "42")
		{
			int g = int.Parse(f[4]);
			play = (g & 4) != 0;
			sectionsOn = int.Parse(f[3]) & 0x7F;
			speed = float.Parse(f[5], Inv);
			Regulate((g & 8) != 0, (g & 1) != 0, (g & 2) != 0, float.Parse(f[6], Inv));
		}
		else if (cmd == "44")
		{
			sectionsOn = 0;
			for (int i = 0; i < 8; i++)
				if (f[4 + i] != "S0") sectionsOn |= 1 << i;
			Regulate(regMode == RegulatorAuto, false, false, setPoint);
		}
		else if (cmd == "14")
		{
			regMode = int.Parse(f[2]);
			sectMode = int.Parse(f[3]);
			SendRmc();
		}
		else if (cmd.StartsWith("38") || cmd.StartsWith("37") || cmd.StartsWith("36"))
		{
			int value = int.Parse(cmd.Substring(2));
			if (cmd.StartsWith("38")) regMode = value;
			else if (cmd.StartsWith("37")) sectMode = value;
			else tank = value;
			SendRmc();
		}
		else if (cmd == "12" || cmd == "20")
		{
			ha = litres = hours = 0;
			SendGga();
		}
		else if (cmd == "16")
		{
			SendFail();
		}
	}

	// Command 10: while playing, the open sections spray the set point over the ground covered
	// since the previous state line (wall clock, at most 5 s, so a pause adds nothing).
	static void State(int g, float kmh, float lha, int h)
	{
		DateTime now = DateTime.UtcNow;
		double dt = Math.Min(5, Math.Max(0, (now - lastState).TotalHours * 3600)) / 3600;
		lastState = now;
		if (play)
		{
			double area = speed * 1000 * dt * OpenWidth() / 10000;
			ha += area;
			litres += area * AppliedRate();
			hours += dt;
			tank = Math.Max(0, tank - area * AppliedRate());
		}
		play = (g & 1) != 0;
		sectionsOn = h & 0x7F;
		speed = kmh;
		setPoint = lha;
	}

	static float OpenWidth()
	{
		int n = 0;
		for (int i = 0; i < 7; i++)
			if ((sectionsOn & (1 << i)) != 0) n++;
		return n * width;
	}

	static float AppliedRate()
	{
		return play && speed > 0 && sectionsOn != 0 ? setPoint : 0;
	}

	// l/min = l/ha x ha/min, ha/min = km/h x width m / 600
	static float PerMinute(float lha)
	{
		return lha * speed * OpenWidth() / 600;
	}

	// One step of the regulator test: in auto a PI loop on the set point, in manual the keys move
	// the output; the flow follows the output.
	static void Regulate(bool auto, bool up, bool down, float lha)
	{
		setPoint = lha;
		float error = setPoint - flow, termP = 0;
		if (auto)
		{
			termP = 0.5f * error;
			termI += 0.2f * error;
		}
		else
		{
			if (up) termI += 5;
			if (down) termI = Math.Max(0, termI - 5);
		}
		float output = Math.Max(0, termP + termI);
		flow = output;
		Send("SYNCRO", F(flow) + "," + F(error) + "," + F(termP) + "," + F(termI) + "," + F(output) + "," + F(PerMinute(flow)) + "," + Modes().ToString("X2"));
	}

	static int Modes()
	{
		return (play ? 1 : 0) | (regMode == RegulatorAuto ? 2 : 0) | (sectMode == SectionsAuto ? 4 : 0);
	}

	static void SendRmc()
	{
		Send("RMC", Modes().ToString("X2") + "," + F(PerMinute(AppliedRate())) + "," + F(AppliedRate()) + "," + ((int)tank).ToString("X"));
	}

	static void SendGga()
	{
		Send("GGA", ha.ToString("0.######", Inv) + "," + (litres / 1000).ToString("0.######", Inv) + "," + hours.ToString("0.######", Inv));
	}

	static void SendFail()
	{
		Send("FAIL", "00,00,00,00");
	}

	static string F(float v)
	{
		return v.ToString("0.0##", Inv);
	}

	static void Send(string kind, string fields)
	{
		string body = "$PLCTES," + kind + ",PLCTES," + fields + ",";
		DeviceLine.Send(port, body + "*" + DeviceLine.Checksum(body) + "\r\n");
	}
}
