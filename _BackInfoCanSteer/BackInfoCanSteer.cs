using System;
using Microsoft.Win32;
using _RegistryHelper;

namespace _BackInfoCanSteer
{
	/// <summary>
	/// Settings of the CAN steering controller. MainForm.SteerSettings SyncSteerConfiguration copies them into the
	/// 8-byte frames of PGN_CONFIGURE_COMMAND and PGN_AUTOGUIDE_COMMAND, so the 16-bit fields fill
	/// 2-byte slots and the byte fields 1-byte slots. Lengths are in mm.
	/// </summary>
	public static class BackInfoCanSteer
	{
		// Vehiculo
		public static ushort LaborWidth;
		public static ushort DistanceBetweenAxes;
		public static ushort AntennaToAxes;
		public static ushort AntennaHeight;
		/// <summary>
		/// The two offsets are unsigned and centred on 32000 mm (MainForm.Configuration): 32250 is +0.25 m.
		/// </summary>
		public static ushort AntennaOffsetFromCenter;
		public static ushort ImplementOffsetFromCenter;
		public static byte VehicleSteerType;

		// Direccion
		public static _GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES SteeringActuatorType;
		public static ushort DD_PropLoopPosGain;
		public static ushort DD_PropLoopSpeedGain;
		public static ushort DD_PropErrorSaturation;
		public static byte UserSensitivity;
		public static byte TerrainCompensation;
		public static byte CFG_ApproachAggressiveness;
		public static byte CFG_OnLineAggressivenessLowSpeed;
		public static byte CFG_OnLineAggressivenessHighSpeed;

		// Enganche
		public static byte MotorDisengageSensitivity;
		public static ushort MaxEngageDistance;
		public static ushort MaxEngageAngle;
		public static ushort MaxEngageSpeed;

		// Filtros por velocidad
		public static ushort CFG_SpeedValue0;
		public static ushort CFG_CabinFilterConst0;
		public static ushort CFG_HeadingFilterConst0;
		public static ushort CFG_SpeedValue1;
		public static ushort CFG_CabinFilterConst1;
		public static ushort CFG_HeadingFilterConst1;
		/// <summary>
		/// 1 turns the controller's demo mode on (MainForm.SteerSettings ApplyDemoModeCommand, MainForm.Commands simulator).
		/// </summary>
		public static byte DemoMode;
		public static ushort CFG_MotorSpeedLow;
		public static ushort CFG_MotorSpeedHigh;

		// Montaje
		public static byte MountingPosition;
		public static short RollMountingBiasAngle;
		public static byte HeadingCompMode;
		public static short PitchMountingBiasAngle;
		public static ushort CWFreePlayAngle;
		public static ushort CCWFreePlayAngle;

		/// <summary>
		/// Loads every setting from HKEY_USERS\SubKeyName, as BackInfoSteerSms does. Any failure, a missing
		/// subkey included, gives factory values and writes them back; TriggerMsn only decides
		/// whether the message is shown.
		/// </summary>
		public static void GetInfoFromRegistry(string SubKeyName, bool TriggerMsn)
		{
			try
			{
				RegistryKey rk = Registry.Users;
				rk = rk.OpenSubKey(SubKeyName);
				// Values missing from the key keep their factory value (RegistryHelper).
				ValoresFabrica();
				RegistryHelper.LoadFields(rk, typeof(BackInfoCanSteer), null, "");
				rk.Close();
			}
			catch
			{
				if (TriggerMsn == true)
				{
					CMensajesFP.CMensajeOK Msg = new CMensajesFP.CMensajeOK("Config parameters not found in " + SubKeyName, "       Default config loading.");
					Msg.ShowDialog();
					Msg.Dispose();
				}
				ValoresFabrica();
				SaveToRegistry(SubKeyName);
			}
		}

		public static void SaveToRegistry(string SubKeyName)
		{
			RegistryHelper.SaveStore(SubKeyName, typeof(BackInfoCanSteer), null);
		}

		public static void ValoresFabrica()
		{
			LaborWidth = 10000;
			DistanceBetweenAxes = 2500;
			AntennaToAxes = 1600;
			AntennaHeight = 2970;
			AntennaOffsetFromCenter = 32000; // Centrada
			ImplementOffsetFromCenter = 32000;
			VehicleSteerType = 0;

			SteeringActuatorType = _GuruCom.GuruCom.AGC.AGC_VEHICLE_STEER_ACTUATOR_TYPES.MotorUno;
			DD_PropLoopPosGain = 100;
			DD_PropLoopSpeedGain = 100;
			DD_PropErrorSaturation = 1000;
			UserSensitivity = 50;
			TerrainCompensation = 1;
			CFG_ApproachAggressiveness = 50;
			CFG_OnLineAggressivenessLowSpeed = 50;
			CFG_OnLineAggressivenessHighSpeed = 50;

			MotorDisengageSensitivity = 1;
			MaxEngageDistance = 1000;
			MaxEngageAngle = 45;
			MaxEngageSpeed = 25;

			CFG_SpeedValue0 = 5;
			CFG_CabinFilterConst0 = 7500;
			CFG_HeadingFilterConst0 = 8000;
			CFG_SpeedValue1 = 15;
			CFG_CabinFilterConst1 = 7500;
			CFG_HeadingFilterConst1 = 8000;
			DemoMode = 0;
			CFG_MotorSpeedLow = 20;
			CFG_MotorSpeedHigh = 100;

			MountingPosition = 0;
			RollMountingBiasAngle = 0;
			HeadingCompMode = 1;
			PitchMountingBiasAngle = 0;
			CWFreePlayAngle = 0;
			CCWFreePlayAngle = 0;
		}
	}
}
