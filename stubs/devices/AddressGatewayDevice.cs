// Stands in for the gateway of the wireless seed sensors on the module port (SeedConfAddress,
// "Tomar Aire"): the sensor in reach keeps an address 0..63, and the terminal's four held keys step
// it while they are held.
// Arguments (key=value, optional):
//   address=<n>    the sensor's address at start, 0..63 (default 0)
// Requests end in CR LF and carry no '*': the last two hex digits are the checksum of all before
// them (DeviceLine.Checksum). Bad lines are ignored.
//   $GTXCA,0001,<key>,0000,18,<sensor ids>,   sent about every 300 ms: key 0 = none held; keys
//                  1..4 (left to right on the dialog) step the address by -10, -1, +1, +10, kept
//                  within 0..63. Answered `$GTX,TX,TX,<address hex2>,0*HH` (the terminal shows it +1)
//   $GTXDN,0001,   done: the sensor keeps its address (no answer)
using System;
using System.IO;

public static class AddressGatewayDevice
{
	static readonly int[] Step = { 0, -10, -1, 1, 10 };
	static Stream port;
	static int address;

	public static void Run(Stream stream, string[] args)
	{
		port = stream;
		foreach (string a in args)
		{
			string[] kv = a.Split(new[] { '=' }, 2);
			if (kv[0] == "address") address = Math.Max(0, Math.Min(63, int.Parse(kv[1])));
		}
		DeviceLine.ReadLines(port, Request);
	}

	static void Request(string line)
	{
		if (line.Length < 3) return;
		string body = line.Substring(0, line.Length - 2);
		if (DeviceLine.Checksum(body) != line.Substring(line.Length - 2)) return;
		string[] f = body.Split(',');
		if (f[0] != "$GTXCA" || f.Length < 3) return;
		int key;
		if (!int.TryParse(f[2], out key) || key < 0 || key > 4) return;
		address = Math.Max(0, Math.Min(63, address + Step[key]));
		string reply = "$GTX,TX,TX," + address.ToString("X2") + ",0";
		DeviceLine.Send(port, reply + "*" + DeviceLine.Checksum(reply) + "\r\n");
	}
}
