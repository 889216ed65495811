// Stands in for the licence programmer: the vendor's tool on the serial port of LicenseMax's
// service panel, which answers a terminal's request for a licence. This stand-in never issues one:
// it answers every request with a refusal.
// Request (every 500 ms): "*LIC<card ID>*" + "*XX" + "#", XX = XOR of the characters between the
// first two '*'; with the card ID hidden the request is only "*XX#".
// Reply: "$LLI,<access number>,<reason>,Refused*CK\n" with no access number. reason is computed
// from the request: 1 no card ID in it, 2 wrong checksum, 3 a card ID the programmer has no licence
// for (it has none). The terminal loads a licence only on "Unblanking", which never comes.
using System;
using System.IO;
using System.Text;

public static class LicenceProgrammerDevice
{
	public static void Run(Stream port, string[] args)
	{
		var buffer = new byte[256];
		var request = new StringBuilder();
		int n;
		while ((n = ReadOrEnd(port, buffer)) > 0)
		{
			for (int i = 0; i < n; i++)
			{
				char c = (char)buffer[i];
				if (c != '#')
				{
					request.Append(c);
					continue;
				}
				Console.Error.WriteLine("rx " + request);
				string reply = "$LLI,," + Reason(request.ToString()) + ",Refused";
				DeviceLine.Send(port, reply + "*" + DeviceLine.Checksum(reply) + "\n");
				request.Clear();
			}
		}
	}

	static int Reason(string request)
	{
		string[] parts = request.Split('*');
		// "", "LIC<id>", "", "XX" for a request with an ID; "", "XX" without
		if (parts.Length < 4 || !parts[1].StartsWith("LIC") || parts[1].Length == 3)
			return 1;
		byte x = 0;
		foreach (char c in parts[1]) x ^= (byte)c;
		if (parts[3] != x.ToString("X2"))
			return 2;
		return 3;
	}

	static int ReadOrEnd(Stream port, byte[] buffer)
	{
		try { return port.Read(buffer, 0, buffer.Length); }
		catch (IOException) { return 0; }
	}
}
