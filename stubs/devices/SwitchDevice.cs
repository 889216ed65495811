// Stands in for the switch box on its port (131 SwicherRs232Com). It sends the state of its
// switches every 200 ms, as body*HH CR LF (XOR of the characters after '$' up to '*'):
//   $PSWBX,28,01,<master 0/1>,<plus 0/1>,<minus 0/1>,00*HH
// Arguments (key=value, optional): master=, plus=, minus= the switches (default 0);
// press=<ms> presses the plus key for <ms> ms (then releases it) every 2*<ms> ms,
// toggle=<ms> flips the master switch every <ms> ms. Input from the terminal is ignored.
using System;
using System.IO;
using System.Threading;

public static class SwitchDevice
{
	public static void Run(Stream port, string[] args)
	{
		bool master = false, plus = false, minus = false;
		int press = 0, toggle = 0;
		foreach (string a in args)
		{
			string[] kv = a.Split(new[] { '=' }, 2);
			if (kv[0] == "master") master = kv[1] == "1";
			if (kv[0] == "plus") plus = kv[1] == "1";
			if (kv[0] == "minus") minus = kv[1] == "1";
			if (kv[0] == "press") press = int.Parse(kv[1]);
			if (kv[0] == "toggle") toggle = int.Parse(kv[1]);
		}
		DateTime start = DateTime.UtcNow;
		while (true)
		{
			double ms = (DateTime.UtcNow - start).TotalMilliseconds;
			bool m = toggle > 0 ? master ^ ((int)(ms / toggle) % 2 == 1) : master;
			bool p = press > 0 ? (int)(ms / press) % 2 == 1 : plus;
			string body = "$PSWBX,28,01," + (m ? 1 : 0) + "," + (p ? 1 : 0) + "," + (minus ? 1 : 0) + ",00";
			DeviceLine.Send(port, body + "*" + DeviceLine.Checksum(body) + "\r\n");
			Thread.Sleep(200);
		}
	}
}
