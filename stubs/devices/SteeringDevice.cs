// Stands in for the CAN steering controller behind the CAN adapter (GuruCom, stubs/can): frames in
// the adapter's text form, 'T' + 8 hex id + length digit + data hex + CR; id = priority << 26 |
// group << 8 | source (for groups below 0xF000 the low byte of the group is the destination).
// Its address is 0x1C. Arguments (key=value, optional): demo=1 starts in demo mode,
// speed=<km/h> demo speed (default 8).
// It understands:
//   0xFFF8 commands (byte 0): 0 point A (byte 2 = 48: heading line, complete at once), 1 point B
//     (the guide line is complete), 2 and 22 guide off (disengages), 19 engage: only with a guide
//     line, else it answers steering message 1 (message frame [0x30, kind 0, number 1, 0 (4)]) and
//     stays disengaged, 20 disengage, 17 demo on, 18 demo off, 26 guide offset ((value*0.005)-100
//     m, also the demo wheel angle: 10 deg per m, at most 30), 27 drift request (answered with
//     message kind 4 carrying the offset as east, packed as the terminal unpacks it); bytes 0 =
//     31..64 are parameter frames, kept per (byte 0, byte 1 for 33)
//   0xFFFA parameter frames (byte 0 = 240..245), kept
//   0xFFC0 parameter pages (byte 0 = page 1..17), kept; pages never written read as page + 0xFF
//   0xEA00 requests: 0xFFC0 -> every page, 0xFFF8 / 0xFFFA -> the frames kept for that group
//   0xEC00 BAM + 0xEB00 data (transport protocol): on the last packet it answers 0xEC00 with
//     [19, size (2), packets, XOR of the bytes received, group (3)] (end-of-message acknowledgement);
//     a guide record received is a guide line
//   0xFFF0 periodic configuration, kept
// Every 100 ms it sends 0xFFF6 page 0 (engage state), page 1 (speed km/h*100 at 2, set point at 6),
// and in demo mode page 9 (demo speed and wheel angle, hundredths).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

public static class SteeringDevice
{
	const byte Address = 0x1C;
	static Stream port;
	static readonly object sync = new object();
	static byte engage;           // AGS_STEERING_ENGAGE_STATE_E: 0 disengaged, 2 engaged
	static bool demo, guide;
	static float demoSpeed = 8f, offset;
	static readonly Dictionary<int, byte[]> pages = new Dictionary<int, byte[]>();
	static readonly Dictionary<uint, SortedDictionary<int, byte[]>> parameters = new Dictionary<uint, SortedDictionary<int, byte[]>>();
	static byte[] tpData;
	static uint tpPgn;
	static int tpPackets, tpReceived;

	public static void Run(Stream stream, string[] args)
	{
		port = stream;
		foreach (string a in args)
		{
			string[] kv = a.Split(new[] { '=' }, 2);
			if (kv[0] == "demo") demo = kv[1] == "1";
			if (kv[0] == "speed") demoSpeed = float.Parse(kv[1], CultureInfo.InvariantCulture);
		}
		var status = new Thread(Status) { IsBackground = true };
		status.Start();
		DeviceLine.ReadLines(port, Frame);
	}

	static void Status()
	{
		while (true)
		{
			Thread.Sleep(100);
			lock (sync)
			{
				Send(0xFFF6, new byte[] { 0, engage, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF });
				byte[] p1 = { 1, 0xFF, 0, 0, 0xFF, 0xFF, 0, 0 };
				float speed = demo ? demoSpeed : 0f;
				BitConverter.GetBytes((ushort)(speed * 100)).CopyTo(p1, 2);
				BitConverter.GetBytes((ushort)(demoSpeed * 100)).CopyTo(p1, 6);
				Send(0xFFF6, p1);
				if (demo)
				{
					byte[] p9 = { 9, 0, 0, 0, 0, 0xFF, 0xFF, 0xFF };
					BitConverter.GetBytes((short)(demoSpeed * 100)).CopyTo(p9, 1);
					BitConverter.GetBytes((short)(WheelAngle() * 100)).CopyTo(p9, 3);
					Send(0xFFF6, p9);
				}
			}
		}
	}

	static float WheelAngle()
	{
		return Math.Max(-30f, Math.Min(30f, offset * 10f));
	}

	static void Frame(string text)
	{
		if (text.Length < 10 || text[0] != 'T') return;
		uint id = uint.Parse(text.Substring(1, 8), NumberStyles.HexNumber);
		int length = text[9] - '0';
		var data = new byte[length];
		for (int i = 0; i < length; i++) data[i] = byte.Parse(text.Substring(10 + 2 * i, 2), NumberStyles.HexNumber);
		uint pgn = (id >> 8) & 0x3FFFF;
		byte source = (byte)id;
		if (((pgn >> 8) & 0xFF) < 240)
		{
			byte dest = (byte)pgn;
			if (dest != Address && dest != 0xFF) return;
			pgn &= 0x3FF00;
		}
		lock (sync)
		{
			switch (pgn)
			{
				case 0xFFF8: Command(data); break;
				case 0xFFFA: Keep(pgn, data); break;
				case 0xFFF0: Keep(pgn, data); break;
				case 0xFFC0: if (data.Length == 8 && data[0] >= 1 && data[0] <= 17) pages[data[0]] = data; break;
				case 0xEA00: Request((uint)(data[0] | data[1] << 8 | data[2] << 16)); break;
				case 0xEC00: if (data[0] == 32) StartTransfer(data); break;
				case 0xEB00: Packet(source, data); break;
			}
		}
	}

	static void Command(byte[] d)
	{
		uint value = BitConverter.ToUInt32(d, 3);
		switch (d[0])
		{
			case 0: guide = d[2] == 48; break;
			case 1: guide = true; break;
			case 2:
			case 22: guide = false; engage = 0; break;
			case 19:
				if (guide) engage = 2;
				else Send(0xFFF8, new byte[] { 0x30, 0, 1, 0, 0, 0, 0, 0xFF });
				break;
			case 20: engage = 0; break;
			case 17: demo = true; break;
			case 18: demo = false; break;
			case 26: offset = value * 0.005f - 100f; break;
			case 27:
				// drift: east = the guide offset, north = 0, each (m + 160) / 0.005
				uint east = (uint)Math.Round((offset + 160f) / 0.005f), north = (uint)Math.Round(160f / 0.005f);
				byte[] m = { 0x30, 4, 0, 0, 0, 0, 0, 0xFF };
				BitConverter.GetBytes(north << 16 | east).CopyTo(m, 3);
				Send(0xFFF8, m);
				break;
			default:
				if (d[0] >= 31 && d[0] <= 64 && d[0] != 0x30) Keep(0xFFF8, d);
				break;
		}
	}

	static void Keep(uint pgn, byte[] d)
	{
		SortedDictionary<int, byte[]> kept;
		if (!parameters.TryGetValue(pgn, out kept)) parameters[pgn] = kept = new SortedDictionary<int, byte[]>();
		kept[d[0] * 256 + (d[0] == 33 ? d[1] : 0)] = d;
	}

	static void Request(uint pgn)
	{
		if (pgn == 0xFFC0)
		{
			for (int p = 1; p <= 17; p++)
			{
				byte[] page;
				if (!pages.TryGetValue(p, out page)) page = new byte[] { (byte)p, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
				Send(0xFFC0, page);
			}
			return;
		}
		SortedDictionary<int, byte[]> kept;
		if (parameters.TryGetValue(pgn, out kept))
			foreach (byte[] d in kept.Values) Send(pgn, d);
	}

	static void StartTransfer(byte[] d)
	{
		tpData = new byte[BitConverter.ToUInt16(d, 1)];
		tpPackets = d[3];
		tpPgn = (uint)(d[5] | d[6] << 8 | d[7] << 16);
		tpReceived = 0;
	}

	static void Packet(byte source, byte[] d)
	{
		if (tpData == null) return;
		// packets must come in order; a gap drops the transfer (no acknowledgement)
		if (d[0] != tpReceived + 1) { tpData = null; return; }
		for (int i = 1; i < 8; i++)
		{
			int k = tpReceived * 7 + i - 1;
			if (k < tpData.Length) tpData[k] = d[i];
		}
		tpReceived++;
		if (tpReceived < tpPackets) return;
		byte x = 0;
		foreach (byte b in tpData) x ^= b;
		byte[] ack = { 19, (byte)tpData.Length, (byte)(tpData.Length >> 8), (byte)tpPackets, x, (byte)tpPgn, (byte)(tpPgn >> 8), (byte)(tpPgn >> 16) };
		guide = true;
		Send(0xEC00 | (uint)source, ack);
		tpData = null;
	}

	static void Send(uint pgn, byte[] data)
	{
		uint id = (6u << 26) | (pgn << 8) | Address;
		var text = new StringBuilder("T");
		text.Append(id.ToString("X8")).Append(data.Length);
		foreach (byte b in data) text.Append(b.ToString("X2"));
		text.Append('\r');
		DeviceLine.Send(port, text.ToString());
	}
}
