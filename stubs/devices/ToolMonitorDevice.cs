// Stands in for the tool monitor on its port (ToolMonitorRunApp): every 500 ms it asks whether
// the terminal's program runs, $PTMON,<n>*HH CR LF (n counts up), and reports on stderr when the
// answer $PTMAK,<n>*HH arrives or stays away for 2 s (the monitor's "program stopped" state).
using System;
using System.IO;
using System.Threading;

public static class ToolMonitorDevice
{
	static int asked, answered;

	public static void Run(Stream port, string[] args)
	{
		var reader = new Thread(() => DeviceLine.ReadLines(port, line =>
		{
			int star = line.IndexOf('*');
			if (star < 0 || line.Length < star + 3 || DeviceLine.Checksum(line) != line.Substring(star + 1, 2)) return;
			string[] f = line.Substring(0, star).Split(',');
			int n;
			if (f[0] == "$PTMAK" && f.Length > 1 && int.TryParse(f[1], out n) && n > answered)
			{
				if (answered + 4 <= asked) Console.Error.WriteLine("toolmonitor: program answers again");
				answered = n;
			}
		})) { IsBackground = true };
		reader.Start();
		while (reader.IsAlive)
		{
			asked++;
			string body = "$PTMON," + asked;
			DeviceLine.Send(port, body + "*" + DeviceLine.Checksum(body) + "\r\n");
			if (asked - answered == 4) Console.Error.WriteLine("toolmonitor: program stopped answering");
			Thread.Sleep(500);
		}
	}
}
