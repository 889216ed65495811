// The seed module stand-in's answers to the seed menu's dialogs (001): the rest of the module is
// SeedModuleDevice.cs. The version (GetVersionModuleGeneral) and the harness scan
// (SeedScanIntegrity) use the requests of SeedModuleDevice.cs; this file adds the EEPROM write:
//   $PNSEE,<block hex2>,<bytes hex>   a block of the EEPROM image (SyncDeviceToModuleEE): kept,
//     answered `$PNSEE,ACK,<block hex2>,<bytes kept hex2>,<XOR of the bytes hex2>,00*HH`
// Menu is reached from the other partial file's request dispatch (Extra).
using System;
using System.Collections.Generic;
using System.Globalization;

public static partial class SeedModuleDevice
{
	static readonly Dictionary<int, byte[]> eeBlocks = new Dictionary<int, byte[]>();

	static partial void Menu(string body, string[] f);

	static partial void Menu(string body, string[] f)
	{
		if (f[0] == "$PNSEE" && f.Length == 3) EeBlock(f);
	}

	static void EeBlock(string[] f)
	{
		int block = int.Parse(f[1], NumberStyles.HexNumber);
		var bytes = new byte[f[2].Length / 2];
		byte x = 0;
		for (int i = 0; i < bytes.Length; i++)
		{
			bytes[i] = byte.Parse(f[2].Substring(2 * i, 2), NumberStyles.HexNumber);
			x ^= bytes[i];
		}
		eeBlocks[block] = bytes;
		Send("$PNSEE,ACK," + block.ToString("X2") + "," + bytes.Length.ToString("X2") + "," + x.ToString("X2") + ",00");
	}
}
