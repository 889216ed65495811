using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using _RegistryHelper;

namespace _BackInfoSeedToSyncro
{
	/// <summary>
	/// Parameters of the seed module. Max10SeedConfMain GetArrayOfStruct marshals this struct and sends its bytes
	/// to the module's EEPROM (SyncDeviceToModuleEE), so the field order, the sizes and Pack = 1
	/// are the EEPROM image: 19 bytes, then the four 32-bit sensor masks, 35 bytes in all, little
	/// endian. The order is the one SeedConfModulo shows the fields in.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct BackInfoSeedToSyncro
	{
		public byte cAddressForSpeed;
		public byte cCountSensorForTest;
		public byte cGlobalTimeForFail; // 0.05 s por cuenta
		public byte cGlobalVoltajeRealimentado; // 0..255 = 0..5 V
		public byte cGlobalWidthPulse; // 0.064 ms por cuenta
		public byte cUmbralComparador;
		public ushort iTimerInterSensor; // Cuentas del reloj del modulo
		public ushort iTimerSweepingSensor;
		public byte cOwIntentosReadWork;
		public byte cOwIntentosReadConect;
		public byte cPowerUmbral;
		public byte cPowerCountTestMax;
		public byte ModesJob; // Bit 0 PowerVQ, bit 1 PoliSwitch, bit 2 Tempre (Max10SeedConfMain TecAuto)
		public byte cToleranceFeedBack; // 0..255 = 0..5 V
		public byte cSensibilityMode; // 0 normal, 1 srt, 2 fine
		public byte cSensibilityLow;
		public byte cSensibilityHight;
		// One bit per sensor: bits 0-31 in ...0, 32-63 in ...1.
		public uint lSetEnable0;
		public uint lSetEnable1;
		public uint lSetConection0;
		public uint lSetConection1;

		private const string SubKeyName = "Software\\BackInfoSeedToSyncro\\Data";

		/// <summary>
		/// A missing subkey or a value that does not parse or does not fit its field (for example
		/// 300 for a byte) gives factory values, written back so the next load finds a complete
		/// subkey.
		/// </summary>
		public void GetInfoFromRegistry()
		{
			// The fields are read into a boxed copy holding the factory values, so a value missing
			// from the key keeps its factory value (RegistryHelper). The copy is taken only when the
			// whole load succeeds.
			BackInfoSeedToSyncro Fabrica = new BackInfoSeedToSyncro();
			Fabrica.ValoresFabrica();
			object Copia = Fabrica;
			try
			{
				RegistryKey rk = Registry.Users;
				rk = rk.OpenSubKey(SubKeyName);
				RegistryHelper.LoadFields(rk, typeof(BackInfoSeedToSyncro), Copia, "");
				rk.Close();
				this = (BackInfoSeedToSyncro)Copia;
			}
			catch
			{
				ValoresFabrica();
				SaveToRegistry();
			}
		}

		public void SaveToRegistry()
		{
			RegistryHelper.SaveStore(SubKeyName, typeof(BackInfoSeedToSyncro), this);
		}

		public void ValoresFabrica()
		{
			// The values BackInfoSeed keeps for the same module parameters (SeedctForTestSen,
			// SeedTimeFailSensor, SeedVoltajeAlimentacion, SeedTiempoAnchoPulso) and the feedback
			// tolerance Max10SeedConfMain sends (178).
			cAddressForSpeed = 0;
			cCountSensorForTest = 5;
			cGlobalTimeForFail = 49;
			cGlobalVoltajeRealimentado = 128;
			cGlobalWidthPulse = 23;
			cUmbralComparador = 128;
			iTimerInterSensor = 100;
			iTimerSweepingSensor = 100;
			cOwIntentosReadWork = 3;
			cOwIntentosReadConect = 3;
			cPowerUmbral = 128;
			cPowerCountTestMax = 10;
			ModesJob = 0;
			cToleranceFeedBack = 178;
			cSensibilityMode = 0;
			cSensibilityLow = 10;
			cSensibilityHight = 50;
			lSetEnable0 = 0;
			lSetEnable1 = 0;
			lSetConection0 = 0;
			lSetConection1 = 0;
		}
	}
}
