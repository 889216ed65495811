// Stands in for the switch box on its port (SwicherRs232Com). It sends the state of its
// switches every 200 ms, as body*HH CR LF (XOR of the characters after '$' up to '*'):
//   $PSWBX,28,01,<master 0/1>,<plus 0/1>,<minus 0/1>,00*HH
// Arguments (key=value, optional): master=, minus= the switches (default 0); the plus key is not
// pressed. Input from the terminal is ignored.
using System.IO;
using System.Threading;

public static class SwitchDevice
{
	public static void Run(Stream port, string[] args)
	{
		bool master = false, minus = false;
		foreach (string a in args)
		{
			string[] kv = a.Split(new[] { '=' }, 2);
			if (kv[0] == "master") master = kv[1] == "1";
			if (kv[0] == "minus") minus = kv[1] == "1";
		}
		while (true)
		{
			string body = "$PSWBX,28,01," + (master ? 1 : 0) + ",0," + (minus ? 1 : 0) + ",00";
			DeviceLine.Send(port, body + "*" + DeviceLine.Checksum(body) + "\r\n");
			Thread.Sleep(200);
		}
	}
}
