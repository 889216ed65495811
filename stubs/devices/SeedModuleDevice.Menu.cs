// The seed module stand-in's answers to the seed menu's dialogs (Max10SeedConfMain): the rest of the module is
// SeedModuleDevice.cs. The version (GetVersionModuleGeneral) and the harness scan
// (SeedScanIntegrity) use the requests of SeedModuleDevice.cs; this file adds the EEPROM write:
//   $PNSEE,<block hex2>,<bytes hex>   a block of the EEPROM image (SyncDeviceToModuleEE): kept,
//     answered `$PNSEE,ACK,<block hex2>,<bytes kept hex2>,<XOR of the bytes hex2>,00*HH`
// Menu is reached from the other partial file's request dispatch (Extra); the block is kept and
// answered by Block of SeedModuleDevice.SeedCom.cs, as the configuration array's blocks.
using System;
using System.Collections.Generic;

public static partial class SeedModuleDevice
{
	static readonly Dictionary<int, byte[]> eeBlocks = new Dictionary<int, byte[]>();

	static partial void Menu(string body, string[] f);

	static partial void Menu(string body, string[] f)
	{
		if (f[0] == "$PNSEE" && f.Length == 3) Block(f, eeBlocks);
	}
}
