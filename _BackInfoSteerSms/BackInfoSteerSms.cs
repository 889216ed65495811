/*
 * Holds the steering controller's settings as static fields grouped into nested static classes,
 * and keeps them in the Windows registry. ValoresFabrica fills every field that gets saved with
 * fixed defaults. SaveToRegistry writes each field as a string value under a subkey of HKEY_USERS.
 * GetInfoFromRegistry reads them back by the same value names; when reading fails it shows an
 * optional dialog, restores the defaults and writes them back. All state is these shared static
 * fields, so a load replaces whatever any caller set before, and a round trip works only while the
 * writer and reader use identical value names.
 */
using System;
using Microsoft.Win32;

namespace _BackInfoSteerSms
{
	/// <summary>
	/// There is no instance state: every setting lives in a static field of a nested class, so the
	/// whole process sees one shared configuration, and nothing here locks it.
	/// </summary>
	public static class BackInfoSteerSms
	{
		public const ushort PGN = 65472;  //FE00

		/// <summary>
		/// Assigns a fixed default to every field that SaveToRegistry writes and touches neither
		/// the registry nor the Page constants. GetInfoFromRegistry calls it before saving when a
		/// load fails, so these numbers are what an absent or unreadable subkey ends up holding.
		/// </summary>
		public static void ValoresFabrica()
		{
		    //ESPECIALES
		    Special.PageScreen = 0;
		    //ENGAGE------------------------------------------------
			EngageConfig1.MaxAngle_i8 = 45;
			EngageConfig1.MinVelocity_ui8 = 3;
			EngageConfig1.MaxVelocity_ui8 = 25;
			EngageConfig1.MaxDistance_ui16 = 1000;
			EngageConfig1.InterpolationHighVel_ui8 = 12;
			EngageConfig1.InterpolationLowVel_ui8 = 4;

			EngageConfig2.EngagedMaxAngle_ui8 = 5;
			EngageConfig2.EngagedMaxDistance_ui16 = 20;
			EngageConfig2.EngagedDistanceGoalPointHighVel_ui16 = 500;
			EngageConfig2.EngagedDistanceGoalPointLowVel_ui16 = 500;

			EngageConfig3.EngagedMaxAngularVelocity_ui8 = 7;

			EngageConfig4.OnApproachDistanceGoalPointMinHighVel_ui16 = 1200;
			EngageConfig4.OnApproachDistanceGoalPointMaxHighVel_ui16 = 800;
			EngageConfig4.OnApproachDistanceGoalPointMinLowVel_ui16 = 1000;

			EngageConfig5.OnApproachDistanceGoalPointMaxLowVel_ui16 = 700;

            //STEERING--------------------------------------------------
			SteeringConfig1.MinVelocity_i8 = 3;
			SteeringConfig1.MaxCurrent_i8 = 25;
			SteeringConfig1.TypeSteerControl_ui8 = 0;
			SteeringConfig1.MotorMountingGain_ui16 = 4150;
			SteeringConfig1.TypeOnApproachControl_ui8 = 0;

			SteeringConfig2.MotorLimitDegree_ui16 = 20000;
			SteeringConfig2.HeadingLimitDegree_ui16 = 500;
			SteeringConfig2.CoordinatesPosition_ui8 = 0;

			//TOOLS---------------------------------------------------
			FilterConfig1.AlphaSpeed_ui16 = 7500;
			FilterConfig1.AlphaHeading_ui16 = 8000;
			FilterConfig1.MinDistanceToGetHeading_ui16 = 100;

			PatternConfig1.MinDistanceAB_ui16 = 100;

			ToolConfig1.Width_ui16 = 1000;
			ToolConfig1.AntennaHeight_ui16 = 2970;
			ToolConfig1.AntennaDistanceToAxisFix_ui16 = 1600;

			ToolConfig2.AntennaOffsetLeftRight_i16 = 0;
			ToolConfig2.DistanceBetweeenAxis_ui16 = 2500;
			ToolConfig2.ImplementOffsetLeftRight_i16 = 0;
			ToolConfig2.TypeVehicule_i8 = 0;

			ToolConfig3.MaxSteerAngle_ui8 = 80;
			// The double literal 0.0 is cast to byte and gives 0, the same as writing 0.
			ToolConfig3.SteeringPlay_ui8 = (byte)0.0;

			//MOUNTING-------------------------------------------
			MountingConfig1.TypeMounting_ui8 = 0;
			MountingConfig1.RollOffset_i16 = 308;
			MountingConfig1.TypeIMUcompensation_ui8 = 1;
			MountingConfig1.PitchOffset_i16 = 308;

			//STANLEY-----------------------------------

			StanleyConfig1.DistanceErrorGain_ui16 = 100;
			StanleyConfig1.HeadingErrorGain_ui16 = 100;
			StanleyConfig1.IntegralGainAB_ui16 = 1500;

			//CharacterizationHeading--------------------
			CorrHeading2.YawRateLimit_ui8 = 200;
			CorrHeading2.HeadingErrorGain_ui16 = 50;
			CorrHeading2.DistanceErrorGain_ui16 = 300;
			CorrHeading2.GainMotor_ui16 = 5000;

			//Motor-----------------------------
			MotorConfig1.MotorType_ui8 = 1;
			MotorConfig1.MinPwmOut_ui8 = 20;

			//Imu----------------------------------
			IMUconfig1.EnableTemperatureControl_ui8 = 1;
			IMUconfig1.TemperatureSetPoint_ui8 = 55;
		}

		/// <summary>
		/// SubKeyName is a path relative to HKEY_USERS. CreateSubKey opens the key if it exists and
		/// creates it otherwise. Values with the same names are overwritten, and values under other
		/// names are left in place.
		/// </summary>
		public static void SaveToRegistry(string SubKeyName)
		{
			try
			{
				// Registry.Users is the HKEY_USERS root, so writing here needs access to that hive
				// and not just to the current user's own key.
				RegistryKey rk = Registry.Users;
				rk = rk.CreateSubKey(SubKeyName);

				//SPECIAL---------
				rk.SetValue("PageScreen", Convert.ToString(Special.PageScreen));
				//ENGAGE----------------
				rk.SetValue("MaxAngle_i8", Convert.ToString(EngageConfig1.MaxAngle_i8));
				rk.SetValue("MinVelocity_ui8", Convert.ToString(EngageConfig1.MinVelocity_ui8));
				rk.SetValue("MaxVelocity_ui8", Convert.ToString(EngageConfig1.MaxVelocity_ui8));
				rk.SetValue("MaxDistance_ui16", Convert.ToString(EngageConfig1.MaxDistance_ui16));
				rk.SetValue("InterpolationHighVel_ui8", Convert.ToString(EngageConfig1.InterpolationHighVel_ui8));
				rk.SetValue("InterpolationLowVel_ui8", Convert.ToString(EngageConfig1.InterpolationLowVel_ui8));

				rk.SetValue("EngagedMaxAngle_ui8", Convert.ToString(EngageConfig2.EngagedMaxAngle_ui8));
				rk.SetValue("EngagedMaxDistance_ui16", Convert.ToString(EngageConfig2.EngagedMaxDistance_ui16));
				rk.SetValue("EngagedDistanceGoalPointHighVel_ui16", Convert.ToString(EngageConfig2.EngagedDistanceGoalPointHighVel_ui16));
				rk.SetValue("EngagedDistanceGoalPointLowVel_ui16", Convert.ToString(EngageConfig2.EngagedDistanceGoalPointLowVel_ui16));

				rk.SetValue("EngagedMaxAngularVelocity_ui8", Convert.ToString(EngageConfig3.EngagedMaxAngularVelocity_ui8));

				rk.SetValue("OnApproachDistanceGoalPointMinHighVel_ui16", Convert.ToString(EngageConfig4.OnApproachDistanceGoalPointMinHighVel_ui16));
				rk.SetValue("OnApproachDistanceGoalPointMaxHighVel_ui16", Convert.ToString(EngageConfig4.OnApproachDistanceGoalPointMaxHighVel_ui16));
				rk.SetValue("OnApproachDistanceGoalPointMinLowVel_ui16", Convert.ToString(EngageConfig4.OnApproachDistanceGoalPointMinLowVel_ui16));

				rk.SetValue("OnApproachDistanceGoalPointMaxLowVel_ui16", Convert.ToString(EngageConfig5.OnApproachDistanceGoalPointMaxLowVel_ui16));

				//STEERING------------------
				rk.SetValue("MinVelocity_i8", Convert.ToString(SteeringConfig1.MinVelocity_i8));
				rk.SetValue("MaxCurrent_i8", Convert.ToString(SteeringConfig1.MaxCurrent_i8));
				rk.SetValue("MotorMountingGain_ui16", Convert.ToString(SteeringConfig1.MotorMountingGain_ui16));
				rk.SetValue("TypeSteerControl_ui8", Convert.ToString(SteeringConfig1.TypeSteerControl_ui8));
				rk.SetValue("TypeOnApproachControl_ui8", Convert.ToString(SteeringConfig1.TypeOnApproachControl_ui8));

				rk.SetValue("MotorLimitDegree_ui16", Convert.ToString(SteeringConfig2.MotorLimitDegree_ui16));
				// This value name ends in a comma, and GetInfoFromRegistry reads the same name,
				// comma included. If the name changes on only one side, the reader gets null and
				// loads 0 without raising an error.
				rk.SetValue("HeadingLimitDegree_ui16,", Convert.ToString(SteeringConfig2.HeadingLimitDegree_ui16));
				rk.SetValue("CoordinatesPosition_ui8", Convert.ToString(SteeringConfig2.CoordinatesPosition_ui8));

				//TOOLS--------------------
				rk.SetValue("AlphaSpeed_ui16", Convert.ToString(FilterConfig1.AlphaSpeed_ui16));
				rk.SetValue("AlphaHeading_ui16", Convert.ToString(FilterConfig1.AlphaHeading_ui16));
				rk.SetValue("MinDistanceToGetHeading_ui16", Convert.ToString(FilterConfig1.MinDistanceToGetHeading_ui16));

				rk.SetValue("MinDistanceAB_ui16", Convert.ToString(PatternConfig1.MinDistanceAB_ui16));

				rk.SetValue("Width_ui16", Convert.ToString(ToolConfig1.Width_ui16));
				rk.SetValue("AntennaHeight_ui16", Convert.ToString(ToolConfig1.AntennaHeight_ui16));
				rk.SetValue("AntennaDistanceToAxisFix_ui16", Convert.ToString(ToolConfig1.AntennaDistanceToAxisFix_ui16));

				rk.SetValue("AntennaOffsetLeftRight_i16", Convert.ToString(ToolConfig2.AntennaOffsetLeftRight_i16));
				// Same as HeadingLimitDegree: the comma is part of the value name, and the reader
				// uses the identical spelling.
				rk.SetValue("DistanceBetweeenAxis_ui16,", Convert.ToString(ToolConfig2.DistanceBetweeenAxis_ui16));
				rk.SetValue("ImplementOffsetLeftRight_i16", Convert.ToString(ToolConfig2.ImplementOffsetLeftRight_i16));
				rk.SetValue("TypeVehicule_i8", Convert.ToString(ToolConfig2.TypeVehicule_i8));

				rk.SetValue("MaxSteerAngle_ui8", Convert.ToString(ToolConfig3.MaxSteerAngle_ui8));
				rk.SetValue("SteeringPlay_ui8", Convert.ToString(ToolConfig3.SteeringPlay_ui8));
				//MOUNTING-------------

				rk.SetValue("TypeMounting_ui8", Convert.ToString(MountingConfig1.TypeMounting_ui8));
				rk.SetValue("RollOffset_i16", Convert.ToString(MountingConfig1.RollOffset_i16));
				rk.SetValue("TypeIMUcompensation_ui8", Convert.ToString(MountingConfig1.TypeIMUcompensation_ui8));
				rk.SetValue("PitchOffset_i16", Convert.ToString(MountingConfig1.PitchOffset_i16));


				//STANLEY-----------------

				rk.SetValue("DistanceErrorGain_ui16", Convert.ToString(StanleyConfig1.DistanceErrorGain_ui16));
				rk.SetValue("HeadingErrorGain_ui16", Convert.ToString(StanleyConfig1.HeadingErrorGain_ui16));
				rk.SetValue("IntegralGainAB_ui16", Convert.ToString(StanleyConfig1.IntegralGainAB_ui16));

				//CORRHEADING----------------

				rk.SetValue("YawRateLimit_ui8", Convert.ToString(CorrHeading2.YawRateLimit_ui8));
				// Names of their own: StanleyConfig1 saves the same field names just above.
				rk.SetValue("CorrHeadingErrorGain_ui16", Convert.ToString(CorrHeading2.HeadingErrorGain_ui16));
				rk.SetValue("CorrDistanceErrorGain_ui16", Convert.ToString(CorrHeading2.DistanceErrorGain_ui16));
				rk.SetValue("GainMotor_ui16", Convert.ToString(CorrHeading2.GainMotor_ui16));

				//MOTOR----------------
				rk.SetValue("MotorType_ui8", Convert.ToString(MotorConfig1.MotorType_ui8));
				rk.SetValue("MinPwmOut_ui8", Convert.ToString(MotorConfig1.MinPwmOut_ui8));

				//IMU----------------
				rk.SetValue("EnableTemperatureControl_ui8", Convert.ToString(IMUconfig1.EnableTemperatureControl_ui8));
				rk.SetValue("TemperatureSetPoint_ui8", Convert.ToString(IMUconfig1.TemperatureSetPoint_ui8));

				rk.Close();
			}
			catch
			{
				// Any exception while opening or writing ends the save at the failing call. Values
				// written before it stay in the key, and later ones keep whatever they held
				// before. The user sees a dialog naming the subkey.
				CMensajesFP.CMensajeOK Msg = new CMensajesFP.CMensajeOK("Upgrade to the new parameter version in " + SubKeyName, "Restart Steer AB line following.");
				Msg.ShowDialog();
				Msg.Dispose();
			}
		}


		/// <summary>
		/// Parses each stored string into its static field in the order shown. Any exception
		/// abandons the load and goes to the catch block, which restores and saves the defaults.
		/// TriggerMsn only decides whether that fallback is announced.
		/// </summary>
		public static void GetInfoFromRegistry(string SubKeyName, bool TriggerMsn)
		{
			try
			{
				RegistryKey rk = Registry.Users;
				// OpenSubKey opens the key read-only and returns null when the subkey does not
				// exist. The first GetValue call then throws, and control goes straight to the
				// fallback.
				rk = rk.OpenSubKey(SubKeyName);

				//SPECIAL----------
				Special.PageScreen = Convert.ToInt32((string)rk.GetValue("PageScreen"));
				//ENGAGE-----------------
				EngageConfig1.MaxAngle_i8 = Convert.ToByte((string)rk.GetValue("MaxAngle_i8"));
				EngageConfig1.MinVelocity_ui8 = Convert.ToByte((string)rk.GetValue("MinVelocity_ui8"));
				EngageConfig1.MaxVelocity_ui8 = Convert.ToByte((string)rk.GetValue("MaxVelocity_ui8"));
				EngageConfig1.MaxDistance_ui16 = Convert.ToUInt16((string)rk.GetValue("MaxDistance_ui16"));
				EngageConfig1.InterpolationHighVel_ui8 = Convert.ToByte((string)rk.GetValue("InterpolationHighVel_ui8"));
				EngageConfig1.InterpolationLowVel_ui8 = Convert.ToByte((string)rk.GetValue("InterpolationLowVel_ui8"));

				EngageConfig2.EngagedMaxAngle_ui8 = Convert.ToByte((string)rk.GetValue("EngagedMaxAngle_ui8"));
				EngageConfig2.EngagedMaxDistance_ui16 = Convert.ToUInt16((string)rk.GetValue("EngagedMaxDistance_ui16"));
				EngageConfig2.EngagedDistanceGoalPointHighVel_ui16 = Convert.ToUInt16((string)rk.GetValue("EngagedDistanceGoalPointHighVel_ui16"));
				EngageConfig2.EngagedDistanceGoalPointLowVel_ui16 = Convert.ToUInt16((string)rk.GetValue("EngagedDistanceGoalPointLowVel_ui16"));

				EngageConfig3.EngagedMaxAngularVelocity_ui8 = Convert.ToByte((string)rk.GetValue("EngagedMaxAngularVelocity_ui8"));

				EngageConfig4.OnApproachDistanceGoalPointMinHighVel_ui16 = Convert.ToUInt16((string)rk.GetValue("OnApproachDistanceGoalPointMinHighVel_ui16"));
				EngageConfig4.OnApproachDistanceGoalPointMaxHighVel_ui16 = Convert.ToUInt16((string)rk.GetValue("OnApproachDistanceGoalPointMaxHighVel_ui16"));
				EngageConfig4.OnApproachDistanceGoalPointMinLowVel_ui16 = Convert.ToUInt16((string)rk.GetValue("OnApproachDistanceGoalPointMinLowVel_ui16"));

				EngageConfig5.OnApproachDistanceGoalPointMaxLowVel_ui16 = Convert.ToUInt16((string)rk.GetValue("OnApproachDistanceGoalPointMaxLowVel_ui16"));

				//STEERING----------
				SteeringConfig1.MinVelocity_i8 = Convert.ToByte((string)rk.GetValue("MinVelocity_i8"));
				SteeringConfig1.MaxCurrent_i8 = Convert.ToByte((string)rk.GetValue("MaxCurrent_i8"));
				// The ushort fields accept 0 to 65535. A stored "70000" overflows and resets every
				// setting to its default, not just this one.
				SteeringConfig1.MotorMountingGain_ui16 = Convert.ToUInt16((string)rk.GetValue("MotorMountingGain_ui16"));
				SteeringConfig1.TypeSteerControl_ui8 = Convert.ToByte((string)rk.GetValue("TypeSteerControl_ui8"));
				SteeringConfig1.TypeOnApproachControl_ui8 = Convert.ToByte((string)rk.GetValue("TypeOnApproachControl_ui8"));

				SteeringConfig2.MotorLimitDegree_ui16 = Convert.ToUInt16((string)rk.GetValue("MotorLimitDegree_ui16"));
				SteeringConfig2.HeadingLimitDegree_ui16 = Convert.ToUInt16((string)rk.GetValue("HeadingLimitDegree_ui16,"));
				SteeringConfig2.CoordinatesPosition_ui8 = Convert.ToByte((string)rk.GetValue("CoordinatesPosition_ui8"));

				//TOOLS-------------
				FilterConfig1.AlphaSpeed_ui16 = Convert.ToUInt16((string)rk.GetValue("AlphaSpeed_ui16"));
				FilterConfig1.AlphaHeading_ui16 = Convert.ToUInt16((string)rk.GetValue("AlphaHeading_ui16"));
				FilterConfig1.MinDistanceToGetHeading_ui16 = Convert.ToUInt16((string)rk.GetValue("MinDistanceToGetHeading_ui16"));

				PatternConfig1.MinDistanceAB_ui16 = Convert.ToUInt16((string)rk.GetValue("MinDistanceAB_ui16"));

				ToolConfig1.Width_ui16 = Convert.ToUInt16((string)rk.GetValue("Width_ui16"));
				ToolConfig1.AntennaHeight_ui16 = Convert.ToUInt16((string)rk.GetValue("AntennaHeight_ui16"));
				ToolConfig1.AntennaDistanceToAxisFix_ui16 = Convert.ToUInt16((string)rk.GetValue("AntennaDistanceToAxisFix_ui16"));

				// Convert.ToInt16 accepts -32768 to 32767, so these offsets may hold negative text
				// such as "-150", unlike the ushort and byte fields around them.
				ToolConfig2.AntennaOffsetLeftRight_i16 = Convert.ToInt16((string)rk.GetValue("AntennaOffsetLeftRight_i16"));
				ToolConfig2.DistanceBetweeenAxis_ui16 = Convert.ToUInt16((string)rk.GetValue("DistanceBetweeenAxis_ui16,"));
				ToolConfig2.ImplementOffsetLeftRight_i16 = Convert.ToInt16((string)rk.GetValue("ImplementOffsetLeftRight_i16"));
				ToolConfig2.TypeVehicule_i8 = Convert.ToByte((string)rk.GetValue("TypeVehicule_i8"));

				ToolConfig3.MaxSteerAngle_ui8 = Convert.ToByte((string)rk.GetValue("MaxSteerAngle_ui8"));
				ToolConfig3.SteeringPlay_ui8 = Convert.ToByte((string)rk.GetValue("SteeringPlay_ui8"));

				//MOUNTING
				MountingConfig1.TypeMounting_ui8 = Convert.ToByte((string)rk.GetValue("TypeMounting_ui8"));
				MountingConfig1.RollOffset_i16 = Convert.ToInt16((string)rk.GetValue("RollOffset_i16"));
				MountingConfig1.TypeIMUcompensation_ui8 = Convert.ToByte((string)rk.GetValue("TypeIMUcompensation_ui8"));
				MountingConfig1.PitchOffset_i16 = Convert.ToInt16((string)rk.GetValue("PitchOffset_i16"));

				//STANLEY----------------

				StanleyConfig1.DistanceErrorGain_ui16 = Convert.ToUInt16((string)rk.GetValue("DistanceErrorGain_ui16"));
				StanleyConfig1.HeadingErrorGain_ui16 = Convert.ToUInt16((string)rk.GetValue("HeadingErrorGain_ui16"));
				StanleyConfig1.IntegralGainAB_ui16 = Convert.ToUInt16((string)rk.GetValue("IntegralGainAB_ui16"));

				//CorrheadingVelCompConfigI2-------------------

				CorrHeading2.YawRateLimit_ui8 = Convert.ToByte((string)rk.GetValue("YawRateLimit_ui8"));
				// These two are read under Corr-prefixed names so they stay separate from the
				// StanleyConfig1 gains of the same field names.
				CorrHeading2.HeadingErrorGain_ui16 = Convert.ToUInt16((string)rk.GetValue("CorrHeadingErrorGain_ui16"));
				CorrHeading2.DistanceErrorGain_ui16 = Convert.ToUInt16((string)rk.GetValue("CorrDistanceErrorGain_ui16"));
				CorrHeading2.GainMotor_ui16 = Convert.ToUInt16((string)rk.GetValue("GainMotor_ui16"));

				//Motor------------------------
				MotorConfig1.MotorType_ui8 = Convert.ToByte((string)rk.GetValue("MotorType_ui8"));
				MotorConfig1.MinPwmOut_ui8 = Convert.ToByte((string)rk.GetValue("MinPwmOut_ui8"));

				//Imu-------------------
				IMUconfig1.EnableTemperatureControl_ui8 = Convert.ToByte((string)rk.GetValue("EnableTemperatureControl_ui8"));
				IMUconfig1.TemperatureSetPoint_ui8 = Convert.ToByte((string)rk.GetValue("TemperatureSetPoint_ui8"));

				rk.Close();
			}
			catch
			{
				// When TriggerMsn is false, only the dialog is skipped: the defaults are still
				// loaded and written back.
				if (TriggerMsn == true) //To avoid when you change the program folder
				{
					CMensajesFP.CMensajeOK Msg = new CMensajesFP.CMensajeOK("Config parameters not found in " + SubKeyName, "       Default config loading.");
					Msg.ShowDialog();
					Msg.Dispose();
				}

				// The order matters. ValoresFabrica first overwrites every field, including any
				// that loaded before the failure, and then SaveToRegistry writes those defaults so
				// the next load finds a complete key. Saving first would store the half-loaded
				// mix.
				ValoresFabrica();
				// If this save fails as well, SaveToRegistry shows its own dialog, and the
				// defaults still stay in memory for this run.
				SaveToRegistry(SubKeyName);
			}
		}


		/// <summary>
		/// Its HeadingErrorGain and DistanceErrorGain go to the registry under Corr-prefixed names,
		/// while YawRateLimit and GainMotor keep their plain names.
		/// </summary>
		public static class CorrHeading2
		{
			/// <summary>
			/// Each settings group carries its own Page constant. Across the nested classes the
			/// values run from 1 to 17, and none repeats.
			/// </summary>
			public const byte Page = 15;
			public static byte YawRateLimit_ui8;    //CTE  (0 0.25 0.5 0.75) KGTE PKGTE  (1)
			public static ushort HeadingErrorGain_ui16;
			public static ushort DistanceErrorGain_ui16;
			public static ushort GainMotor_ui16;

		}

		/// <summary>
		/// All six fields are saved and loaded, and MaxAngle_i8 is a byte, so only 0 to 255 can be
		/// stored for it.
		/// </summary>
		public static class EngageConfig1
		{
			public const byte Page = 1;
			public static byte MaxAngle_i8;
			public static byte MinVelocity_ui8;
			public static byte MaxVelocity_ui8;
			public static ushort MaxDistance_ui16;
			public static byte InterpolationHighVel_ui8; //CMTE   (0 0.25 0.5 0.75) PKGTE  KGTE (1)
			public static byte InterpolationLowVel_ui8; //CMTE   (0 0.25 0.5 0.75) PKGTE  KGTE (1)

		}

		public static class EngageConfig2
		{
			public const byte Page = 2;
			public static byte EngagedMaxAngle_ui8;
			public static ushort EngagedMaxDistance_ui16;
			public static ushort EngagedDistanceGoalPointHighVel_ui16;
			public static ushort EngagedDistanceGoalPointLowVel_ui16;

		}
		public static class EngageConfig3
		{
			public const byte Page = 3;
			public static byte EngagedMaxAngularVelocity_ui8;

		}

		/// <summary>
		/// Only the three ushort fields are written to and read from the registry. The byte
		/// declared before them is never set by the defaults, the save or the load.
		/// </summary>
		public static class EngageConfig4
		{
			public const byte Page = 4;
			public static byte Relleno1;
			public static ushort OnApproachDistanceGoalPointMinHighVel_ui16;
			public static ushort OnApproachDistanceGoalPointMaxHighVel_ui16;
			public static ushort OnApproachDistanceGoalPointMinLowVel_ui16;

		}

		/// <summary>
		/// The single ushort setting pairs with EngageConfig4's three on-approach distances. Its
		/// default is 700.
		/// </summary>
		public static class EngageConfig5
		{
			public const byte Page = 5;
			public static byte Relleno1;
			public static ushort OnApproachDistanceGoalPointMaxLowVel_ui16;

		}

		/// <summary>
		/// The defaults set AlphaSpeed_ui16 to 7500, AlphaHeading_ui16 to 8000 and
		/// MinDistanceToGetHeading_ui16 to 100.
		/// </summary>
		public static class FilterConfig1
		{
			public const byte Page = 8;
			public static byte Relleno;
			public static ushort AlphaSpeed_ui16;
			public static ushort AlphaHeading_ui16;
			public static ushort MinDistanceToGetHeading_ui16;

		}

		/// <summary>
		/// Both fields are bytes. TemperatureSetPoint_ui8 defaults to 55 and
		/// EnableTemperatureControl_ui8 to 1.
		/// </summary>
		public static class IMUconfig1
		{
			public const byte Page = 17;
			public static byte EnableTemperatureControl_ui8; //OFF OFF UseImuTemp_ui8 (0 1 2) PKGTE (1)
			public static byte TemperatureSetPoint_ui8;

		}

		/// <summary>
		/// MotorType_ui8 defaults to 1 and MinPwmOut_ui8 to 20, and both load through
		/// Convert.ToByte.
		/// </summary>
		public static class MotorConfig1
		{
			public const byte Page = 16;
			public static byte MotorType_ui8;  // SLOW FAST CAN  (0 1 2) KGTE PKGTE  (1)
			public static byte MinPwmOut_ui8;

		}

		/// <summary>
		/// RollOffset_i16 and PitchOffset_i16 are signed shorts, both defaulting to 308. The two
		/// type fields are bytes.
		/// </summary>
		public static class MountingConfig1
		{
			public const byte Page = 13;
			public static byte TypeMounting_ui8;  // RAETE PKGTE  (0 1)
			public static short RollOffset_i16;
			public static byte TypeIMUcompensation_ui8;// USE NO_USE UP   (0 1 2) PKGTE  (1)
			public static byte Relleno1;
			public static short PitchOffset_i16;

		}

		/// <summary>
		/// MinDistanceAB_ui16 is the only field here that is saved, loaded or given a default
		/// (100).
		/// </summary>
		public static class PatternConfig1
		{
			public const byte Page = 9;
			public static byte Relleno1;
			public static ushort MinDistanceAB_ui16;
			public static ushort Relleno2;
			public static ushort Relleno3;

		}

		/// <summary>
		/// This group has no Page constant. PageScreen is an int, loaded with Convert.ToInt32, so
		/// it accepts any 32-bit value, negatives included, and defaults to 0.
		/// </summary>
		public static class Special
		{
			public static int PageScreen;
		}

		/// <summary>
		/// Its gains are saved under the plain names DistanceErrorGain_ui16 and
		/// HeadingErrorGain_ui16. CorrHeading2 uses Corr-prefixed names for the same fields.
		/// </summary>
		public static class StanleyConfig1
		{
			public const byte Page = 14;
			public static byte Relleno1;
			public static ushort DistanceErrorGain_ui16;
			public static ushort HeadingErrorGain_ui16;
			public static ushort IntegralGainAB_ui16;

		}

		/// <summary>
		/// Five of these fields are saved and loaded. MinVelocity_i8 and MaxCurrent_i8 are bytes
		/// despite their names, so stored text must fall from 0 to 255.
		/// </summary>
		public static class SteeringConfig1
		{
			public const byte Page = 6;
			public static byte MinVelocity_i8;
			public static byte MaxCurrent_i8;
			public static byte TypeSteerControl_ui8;   // AUTOMATIC MANUAL   (0 1)  (1)
			public static ushort MotorMountingGain_ui16;
			public static byte relleno1;
			public static byte TypeOnApproachControl_ui8; // UPWARD DOWNWARD BOTH   (0 1 2) PKGTE (1)
		}

		/// <summary>
		/// HeadingLimitDegree_ui16 is the field saved under the comma-terminated value name. Its
		/// default is 500, and MotorLimitDegree_ui16 defaults to 20000.
		/// </summary>
		public static class SteeringConfig2
		{
			public const byte Page = 7;
			public static byte Relleno1;
			public static ushort MotorLimitDegree_ui16;
			public static ushort HeadingLimitDegree_ui16;
			public static byte CoordinatesPosition_ui8; //CORNER CENTER NORMAL   (0 1 2) MODO DE TRATAR LOS PUNTOS GPS  (1)
			public static byte Relleno2;

		}

		/// <summary>
		/// All three ushort settings round-trip through the registry. Their defaults are 1000, 2970
		/// and 1600.
		/// </summary>
		public static class ToolConfig1
		{
			public const byte Page = 10;
			public static byte Relleno1;
			public static ushort Width_ui16;
			public static ushort AntennaHeight_ui16;
			public static ushort AntennaDistanceToAxisFix_ui16;
		}

		/// <summary>
		/// DistanceBetweeenAxis_ui16 uses the other comma-terminated value name. The two signed
		/// offsets default to 0, and the axis distance defaults to 2500.
		/// </summary>
		public static class ToolConfig2
		{
			public const byte Page = 11;
			public static byte TypeVehicule_i8;   // NORMAL SUPERVIEW  (0 1)  (1)
			public static short AntennaOffsetLeftRight_i16;
			public static ushort DistanceBetweeenAxis_ui16;
			public static short ImplementOffsetLeftRight_i16;

		}

		/// <summary>
		/// MaxSteerAngle_ui8 defaults to 80 and SteeringPlay_ui8 to 0. Only these two fields are
		/// saved and loaded.
		/// </summary>
		public static class ToolConfig3
		{
			public const byte Page = 12;
			public static byte MaxSteerAngle_ui8;
			public static byte SteeringPlay_ui8;
			public static byte Relleno2;
			public static short Relleno3;

		}
	}//Final de la estructura
}//Fin del namespace
