/*
 * Checks the settings stores kept in the registry: factory values come back from an empty key, a
 * changed value is saved and read back, and the seed structure's marshalled byte layout is pinned.
 * Tests empty their Registry.Users subkey first with Empty. xUnit calls Dispose after each test,
 * deleting those keys and resetting the static stores to factory values. BackInfoSeedToSyncro is a
 * struct used through locals, while the other stores are static.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Xunit;
using _BackInfoPilot;
using _BackInfoCanSteer;
using _BackInfoShpApp;
using _BackInfoSeedToSyncro;
using _FuncionesRS232;

// The settings stores: factory values on an empty registry, and a changed value
// saved and read back. The registry is the temporary MONO_REGISTRY_PATH of the run.
public class SettingsStoresTests : IDisposable
{
	static void Empty(string SubKey)
	{
		// With false, DeleteSubKeyTree does not throw for an absent key, so a key never created
		// can be emptied.
		Registry.Users.DeleteSubKeyTree(SubKey, false);
	}

	// Other areas' tests share the registry and the statics: leave both as a first start finds them.
	public void Dispose()
	{
		foreach (string SubKey in new[] { "MEMORY", "CANSTEER", "SEEDED", "Software\\BackInfoShpApp", "Software\\BackInfoSeedToSyncro" })
			Empty(SubKey);
		BackInfoPilot.ValoresFabrica();
		BackInfoCanSteer.ValoresFabrica();
		BackInfoShpApp.ValoresFabrica();
	}

	[Fact]
	public void BackInfoPilotSavesAndLoadsBack()
	{
		// The seed menu edits the working width and saves under "MEMORY"; the other configuration toggles a panel flag.
		Empty("MEMORY");
		// On an emptied key a reset load gives the factory values checked below.
		BackInfoPilot.GetInfoFromRegistry("MEMORY", ToResetValueBackInfoPilotNew: true);
		Assert.Equal(10f, BackInfoPilot.AnchoLabor);
		Assert.Equal(100, BackInfoPilot.Timer.Patron);
		Assert.Equal(BackInfoPilot.Pilot.TypePilot.None, BackInfoPilot.Pilot.TypePilot1);

		BackInfoPilot.AnchoLabor = 12.5f;
		BackInfoPilot.EnableKeyOtherConf = true;
		BackInfoPilot.Pilot.TypePilot1 = BackInfoPilot.Pilot.TypePilot.Gt;
		BackInfoPilot.SectionsLength[3] = 2.25f;
		BackInfoPilot.SaveToRegistry("MEMORY");
		// Resetting the statics between save and load makes the read-back depend on the registry
		// alone.
		BackInfoPilot.ValoresFabrica();
		BackInfoPilot.GetInfoFromRegistry("MEMORY", ToResetValueBackInfoPilotNew: true);

		Assert.Equal(12.5f, BackInfoPilot.AnchoLabor);
		Assert.True(BackInfoPilot.EnableKeyOtherConf);
		// Gt was set, but CanSteerSms is expected after the round trip, so the store does not
		// return Gt unchanged.
		Assert.Equal(BackInfoPilot.Pilot.TypePilot.CanSteerSms, BackInfoPilot.Pilot.TypePilot1);
		Assert.Equal(2.25f, BackInfoPilot.SectionsLength[3]);
	}

	[Fact]
	public void BackInfoPilotKeySeededWithPortOnlyGivesFactoryForTheRest()
	{
		// The start script writes only the port names before the program starts.
		Empty("SEEDED");
		Registry.Users.CreateSubKey("SEEDED").SetValue("PortAntenaNumber", "/tmp/run/gps");
		// Zeroed first, so the 100 below can only come from factory values filled in for the names
		// the key lacks.
		BackInfoPilot.Timer.Patron = 0;
		BackInfoPilot.GetInfoFromRegistry("SEEDED", ToResetValueBackInfoPilotNew: true);
		Assert.Equal("/tmp/run/gps", BackInfoPilot.PortAntenaNumber);
		Assert.Equal(100, BackInfoPilot.Timer.Patron);
	}

	[Fact]
	public void BackInfoPilotWithoutResetKeepsValuesWhenKeyIsMissing()
	{
		Empty("NOKEY");
		BackInfoPilot.AnchoLabor = 7f;
		// Without reset and with no key, the value set before the call stays, and the read creates
		// no key.
		BackInfoPilot.GetInfoFromRegistry("NOKEY", ToResetValueBackInfoPilotNew: false);
		Assert.Equal(7f, BackInfoPilot.AnchoLabor);
		Assert.Null(Registry.Users.OpenSubKey("NOKEY"));
	}

	[Fact]
	public void BackInfoCanSteerSavesAndLoadsBack()
	{
		// The width sent to the CAN steering controller is kept under "CANSTEER".
		Empty("CANSTEER");
		BackInfoCanSteer.GetInfoFromRegistry("CANSTEER", false);
		Assert.Equal((ushort)32000, BackInfoCanSteer.AntennaOffsetFromCenter);
		Assert.Equal(_GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.MotorUno, BackInfoCanSteer.SteeringActuatorType);

		BackInfoCanSteer.LaborWidth = 6500;
		BackInfoCanSteer.RollMountingBiasAngle = -120;
		BackInfoCanSteer.SteeringActuatorType = _GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.DEAD_DUC_STEERING;
		BackInfoCanSteer.SaveToRegistry("CANSTEER");
		BackInfoCanSteer.ValoresFabrica();
		BackInfoCanSteer.GetInfoFromRegistry("CANSTEER", false);

		Assert.Equal((ushort)6500, BackInfoCanSteer.LaborWidth);
		// Read back as a short, -120 keeps its sign.
		Assert.Equal((short)-120, BackInfoCanSteer.RollMountingBiasAngle);
		Assert.Equal(_GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.DEAD_DUC_STEERING, BackInfoCanSteer.SteeringActuatorType);
	}

	[Fact]
	public void BackInfoShpAppSavesAndLoadsBack()
	{
		Empty("Software\\BackInfoShpApp");
		// Set to 9 first, so the 0 after loading from an empty key shows the load replaced it.
		BackInfoShpApp.ColumnaDosis = 9;
		BackInfoShpApp.GetInfoFromRegistry();
		Assert.Equal(0, BackInfoShpApp.ColumnaDosis);

		BackInfoShpApp.ColumnaDosis = 3;
		BackInfoShpApp.SaveToRegistry();
		BackInfoShpApp.ColumnaDosis = 0;
		BackInfoShpApp.GetInfoFromRegistry();
		Assert.Equal(3, BackInfoShpApp.ColumnaDosis);
	}

	[Fact]
	public void BackInfoSeedToSyncroSavesAndLoadsBack()
	{
		Empty("Software\\BackInfoSeedToSyncro");
		BackInfoSeedToSyncro Info = default(BackInfoSeedToSyncro);
		Info.GetInfoFromRegistry();
		Assert.Equal((byte)178, Info.cToleranceFeedBack);
		Assert.Equal((byte)128, Info.cGlobalVoltajeRealimentado);

		// Max10SeedConfMain TecAuto sets a mode bit and saves at once.
		CFuncionesRS232.BitSet(ref Info.ModesJob, 2);
		Info.lSetEnable1 = 0x80000001u;
		Info.SaveToRegistry();
		// A fresh struct loads the values, so nothing comes from Info in memory.
		BackInfoSeedToSyncro Otra = default(BackInfoSeedToSyncro);
		Otra.GetInfoFromRegistry();
		Assert.Equal((byte)4, Otra.ModesJob);
		Assert.Equal(0x80000001u, Otra.lSetEnable1);
	}

	[Fact]
	public void BackInfoSeedToSyncroOutOfRangeValueGivesFactoryValues()
	{
		BackInfoSeedToSyncro Info = default(BackInfoSeedToSyncro);
		Info.ValoresFabrica();
		Info.cPowerUmbral = 7;
		Info.SaveToRegistry();
		// 300 does not fit a byte. The load is expected to fall back to factory values, so
		// cPowerUmbral, saved as 7, reads 128.
		Registry.Users.OpenSubKey("Software\\BackInfoSeedToSyncro\\Data", true).SetValue("cSensibilityLow", "300");
		Info.GetInfoFromRegistry();
		Assert.Equal((byte)128, Info.cPowerUmbral);
	}

	[Fact]
	public void BackInfoSeedToSyncroImageHoldsFieldsInOrder()
	{
		// The bytes Max10SeedConfMain GetArrayOfStruct sends to the module's EEPROM.
		BackInfoSeedToSyncro Info = default(BackInfoSeedToSyncro);
		Info.cAddressForSpeed = 1;
		Info.cUmbralComparador = 6;
		Info.iTimerInterSensor = 0x0807;
		Info.iTimerSweepingSensor = 0x0A09;
		Info.ModesJob = 15;
		Info.cSensibilityHight = 19;
		Info.lSetEnable0 = 0x17161514;
		Info.lSetConection1 = 0x23222120;
		// StructureToPtr gives the unmanaged layout, the image sent to the module, so offsets
		// follow field order and packing.
		int Size = Marshal.SizeOf(Info);
		byte[] Image = new byte[Size];
		IntPtr Ptr = Marshal.AllocHGlobal(Size);
		Marshal.StructureToPtr(Info, Ptr, false);
		Marshal.Copy(Ptr, Image, 0, Size);
		Marshal.FreeHGlobal(Ptr);

		// A four-byte field at odd offset 19 shows there is no alignment padding. Multi-byte
		// fields are little-endian: 0x0807 gives 7 then 8.
		Assert.Equal(35, Size);
		Assert.Equal(1, Image[0]);
		Assert.Equal(6, Image[5]);
		Assert.Equal(new byte[] { 7, 8, 9, 10 }, new[] { Image[6], Image[7], Image[8], Image[9] });
		Assert.Equal(15, Image[14]);
		Assert.Equal(19, Image[18]);
		Assert.Equal(0x14, Image[19]);
		Assert.Equal(0x17, Image[22]);
		Assert.Equal(0x20, Image[31]);
		Assert.Equal(0x23, Image[34]);
	}

	[Fact]
	public void ColorSettingIsOpaqueArgb()
	{
		// Alpha 0xFF, then 10, 20, 30 as 0x0A, 0x14, 0x1E. The value needs unchecked because it
		// exceeds int.MaxValue.
		Assert.Equal(unchecked((int)0xFF0A141E), BackInfoPilot.ConvertStringColorToInt("10,20,30"));
	}

	[Fact]
	public void RegistryHelperReadsValueOrEmpty()
	{
		// MainForm.cs reads the USB drive path this way; LicenseMax the SD card and pen drive paths.
		RegistryKey Key = Registry.LocalMachine.CreateSubKey("Software\\SettingsTest");
		Key.SetValue("Drive", "/tmp");
		Key.Close();
		Assert.Equal("/tmp", _RegistryHelper.RegistryHelper.GetInfoOfKey(Registry.LocalMachine, "Software\\SettingsTest", "Drive"));
		// A missing key gives string.Empty rather than null or an exception.
		Assert.Equal(string.Empty, _RegistryHelper.RegistryHelper.GetInfoOfKey(Registry.LocalMachine, "Software\\NoSuchKey", "Drive"));
	}

	[Fact]
	public void ManualSpeedIsKeptWithSeedSettings()
	{
		// One storage: the manual speed MainForm reads from BackInfoPilot is BackInfoSeed's SeedSpeedManul.
		_BackInfoSeed.BackInfoSeed.GetInfoFromRegistry(false);
		BackInfoPilot.SpeedManualValue = 6.5f;
		_BackInfoSeed.BackInfoSeed.SaveToRegistry();
		// Zeroed on BackInfoPilot before loading BackInfoSeed, so the 6.5 can only come back
		// through BackInfoSeed's store.
		BackInfoPilot.SpeedManualValue = 0f;
		_BackInfoSeed.BackInfoSeed.GetInfoFromRegistry(false);
		Assert.Equal(6.5f, BackInfoPilot.SpeedManualValue);
	}
}
