// The seed module stand-in's answers to the main window's seed link (SeedCom) and to the
// array sync dialog (SyncArrayToModule); the rest of the module is SeedModuleDevice.cs.
//   $PNSJB,<speed km/h*10>,<set point*10>,<enabled 1-32 hex8>,<enabled 33-64 hex8>   the job:
//     answered `$PNSMN,JOB,<set point applied*10 hex4>,<status hex2>,<n hex2>,<d1>..<dn>,00*HH`,
//     n = the highest enabled sensor; d = seeds per metre*100 (hex4): the set point for a fitted
//     sensor while the machine moves (1 km/h or more), 0 for a sensor in fault or standing still or
//     not enabled, NC for an enabled sensor that is not fitted. Status 00 (no module fault).
//   $PNSYA,<block hex2>,<bytes hex>   a block of the configuration array: kept, answered
//     `$PNSYA,ACK,<block hex2>,<bytes kept hex2>,<XOR of the bytes hex2>,00*HH`
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public static partial class SeedModuleDevice
{
	static readonly Dictionary<int, byte[]> syncBlocks = new Dictionary<int, byte[]>();

	static partial void Extra(string body, string[] f)
	{
		if (f[0] == "$PNSJB" && f.Length == 5) Job(f);
		else if (f[0] == "$PNSYA" && f.Length == 3) Block(f, syncBlocks);
		else Menu(body, f);
	}

	static void Job(string[] f)
	{
		float speed = int.Parse(f[1], CultureInfo.InvariantCulture) / 10f;
		int setPoint10 = int.Parse(f[2], CultureInfo.InvariantCulture);
		uint[] enabled = { uint.Parse(f[3], NumberStyles.HexNumber), uint.Parse(f[4], NumberStyles.HexNumber) };
		int n = 0;
		for (int i = 0; i < 64; i++) if ((enabled[i / 32] & (1u << (i % 32))) != 0) n = i + 1;
		var text = new StringBuilder("$PNSMN,JOB," + setPoint10.ToString("X4") + ",00," + n.ToString("X2"));
		for (int i = 0; i < n; i++)
		{
			bool on = (enabled[i / 32] & (1u << (i % 32))) != 0;
			if (on && i >= count) { text.Append(",NC"); continue; }
			int d = on && !fault[i] && speed >= 1f ? setPoint10 * 10 : 0;
			text.Append(",").Append(d.ToString("X4"));
		}
		Send(text + ",00");
	}

	// A block of one of the module's memories ($PNSYA here, $PNSEE in the .Menu file): kept, and
	// answered with its head, ACK, its number, its length and the XOR of its bytes.
	static void Block(string[] f, Dictionary<int, byte[]> blocks)
	{
		int block = int.Parse(f[1], NumberStyles.HexNumber);
		var bytes = new byte[f[2].Length / 2];
		byte x = 0;
		for (int i = 0; i < bytes.Length; i++)
		{
			bytes[i] = byte.Parse(f[2].Substring(2 * i, 2), NumberStyles.HexNumber);
			x ^= bytes[i];
		}
		blocks[block] = bytes;
		Send(f[0] + ",ACK," + block.ToString("X2") + "," + bytes.Length.ToString("X2") + "," + x.ToString("X2") + ",00");
	}
}
