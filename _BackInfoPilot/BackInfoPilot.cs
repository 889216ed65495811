using System;
using System.Drawing;
using Microsoft.Win32;
using _RegistryHelper;

namespace _BackInfoPilot
{
	// The parts were renamed one by one, so several enums are known under several names. Each
	// family keeps one value, and the aliases below name it (gaps/mainform-merge-and-jobs.md §5).

	/// <summary>
	/// Set point (dose) mode. Manual takes the dose of the job (MainForm.RefreshTimer), Auto reads it from the
	/// application map under the mini-map centre (MainForm.KeyHandlers). MainForm.Commands NoAutomatic, MainForm.KeyHandlers NoConsigna and
	/// MainForm.Panels Volume are the manual mode.
	/// </summary>
	public enum ModeConsigna
	{
		Manual = 0,
		NoAutomatic = Manual,
		NoConsigna = Manual,
		Volume = Manual,
		Auto = 1,
	}

	/// <summary>
	/// Day is item 0 of the lighting key (MainForm.KeyHandlers ToggleLightingMode), and MainForm.Panels maps NightMap to the
	/// same item 0, so NightMap is the day map; otherwise Day could never be shown again.
	/// </summary>
	public enum ModeLighting
	{
		Day = 0,
		NightMap = Day,
		Night = 1,
	}

	// 0 leaves the module off (MainForm.Configuration enables it only for these values).
	public enum ModuleMFRMode
	{
		Master = 1,
		MasterPlus = 2,
	}

	public enum ModuleSwichera
	{
		UseType1 = 1,
	}

	public static class BackInfoPilot
	{
		/// <summary>
		/// GPS input: the serial NMEA receiver (RMC/GGA) or the NMEA 2000 data of the CAN link.
		/// The simulator feeds the serial path, so UseSimulator is that value (MainForm.Steering SendGpsFrames).
		/// </summary>
		public enum ModeReadInfoGps
		{
			Nmea_ublox_com_anteline = 0,
			GpsAloneWithHeading = Nmea_ublox_com_anteline,
			PinV = Nmea_ublox_com_anteline,
			GPRMC = Nmea_ublox_com_anteline,
			UseSimulator = Nmea_ublox_com_anteline,
			AgFast = 1,
			GpsAndImu = AgFast,
			Rmc = AgFast,
			GNRMC = AgFast,
			Custom = AgFast,
			OnlyPilot = 2,
		}

		/// <summary>
		/// Heading source: from the GPS course (MainForm.cs CalcInSignVel) or from the steering
		/// controller (MainForm.cs AntBasic, MainForm.Steering Compass); MultiAny asks the controller for a faster
		/// period (MainForm.Steering SendHeadingConfig).
		/// </summary>
		public enum SourceHeading
		{
			Gps = 0,
			CalcInSignVel = Gps,
			CanSteer = 1,
			AntBasic = CanSteer,
			Compass = CanSteer,
			MultiAny = 2,
		}

		// 0 leaves section control off (MainForm.Commands turns it on only for OnlyPilot).
		public enum ModeWorkSections
		{
			OnlyPilot = 1,
		}

		public enum ModesPlayStopSpeedZero
		{
			Eac,
			Eic,
		}

		public enum DrifType
		{
			Manual,
			Auto,
		}

		//----------------------------------------------
		public static uint VersionAppMain;
		public static int Idioma;
		public static string FileToJob;
		public static string MapAppFile;
		public static string DriveUSB;
		public static string DriveSD;
		public static bool ToRunGpsCar;

		// Puertos
		public static string PortAntenaNumber;
		public static int PortAntenaSpeed;
		public static string PortModuleNumber;
		public static int PortModuleSpeed;
		public static string PortModuleMFRNumber;
		public static int PortModuleMFRSpeed;
		public static string PortModuleSwicheraNumber;
		public static int PortModuleSwicheraSpeed;
		public static int TypeAntena;
		public static ModeReadInfoGps ModeReadInfoGps1;
		public static SourceHeading SourceHeading1;
		public static ModeWorkSections ModeWorkSections1;
		public static ModuleMFRMode ModuleMFRMode1;
		public static ModuleSwichera ModuleSwichera1;
		public static DrifType DrifType1;
		public static bool ToolMonitorRunAppEnable;

		// Maquina y trabajo
		public static float AnchoLabor;
		public static int SectionsCount;
		/// <summary>
		/// The section bits are one byte (SelectModeWorkSect), so there are at most 8 sections. The loops in
		/// MainForm.RefreshTimer and MapJobJr run up to SectionsCount.
		/// </summary>
		public static float[] SectionsLength = new float[8];
		public static bool SectionsEnablePaint;
		public static float SectionsOverPorcent;
		public static int SectAnticipoOnTimerMs;
		public static int SectAnticipoOffTimerMs;
		public static float DistanceBetweenNpzzle; // cm
		public static TypesPoint.TypeCuves TypeOfGuie;
		public static float ExtendRectaAB;
		public static int iApertura;
		public static bool BarLightWithAntReal;
		public static int ModoTrabajoBarra;
		public static float OffsetAntenaY;

		// Vista 3D
		public static float Zoom;
		public static float ZoomMax; // Altura minima de la camara (el maximo acercamiento)
		public static float ZoomMin; // Altura maxima de la camara
		public static float ZoomMulti;
		public static ModeLighting ModeLightingMap;
		public static string ColorBackgroundDay;
		public static string ColorBackgroundNight;

		// Lineas de guia
		public static float GuiaHeadAnchoLinea;
		public static string GuiaHeadColorLinea;
		public static float GuiaHeadZoomInfo;
		public static float GuiaLineaAnchoLinea;
		public static string GuiaLineaColorLinea;
		public static float GuiaLineaZoomInfo;
		public static float GuiaParallelAnchoLinea;
		public static string GuiaParallelColorLinea;
		public static float GuiaParallelZoomInfo;
		public static float GuiaCurvaAnchoLinea;
		public static string GuiaCurvaColorLinea;
		public static float UmbralHeadDistanceToRect;
		public static float UmbralHeadDistanceToPointMin;
		public static float UmbralHeadDistanceToPointMax;
		public static float UmbralHeadGradesToRect;

		// Mapa de trabajo
		public static bool ShpJobToReferenceToGps;
		public static float DesDistanceRectToPoint;
		public static float DistanceMinimumTwoPoint;
		public static float DistanceMaximumTwoPoint;
		public static string ColorNoZolapado;
		public static string ColorPalygonInProcess;
		public static float FactorSolapamiento;
		public static float FactorAjusteDiscriminacion;
		public static bool DiscriminationEnable;
		public static float MapShpAlfa;
		public static int TypeOfZolapamiento;
		public static float DesAngular;
		public static bool MapJobEnableMarkAnticipo;
		public static bool CorVirProEnableAngularComponent;
		public static int CuMaSpAnAverageCount;
		public static int CuMaTrayectoryAverageCount;
		public static float CuMaFactorAjustmentSpeedAngular;
		public static float MapJobFactorAjustmentSpeedAngular;
		public static float MapAppZoomGrf;

		// Maquina dibujada
		public static string MachineColorTractor;
		public static string MachineColorTriangle;
		public static string MachineColorBar;
		public static string MachineColorBarB;
		public static float MachineAlfaTractor;
		public static float MachineAlfaTriangle;
		public static float MachineAlfaBar;

		// Rumbo
		public static bool GradeEnableWithSpeed;
		public static float GradeSpeedMin;
		public static int GradesAverageCount;
		public static int GradesAverageCountPilot;

		// Dosis
		public static ModeConsigna VariModeConsigna;
		public static float VariDosisManual;
		public static float VariDosisManual1;
		public static float VariDosisManual2;
		public static int VariDosisManualKeySelected;
		public static short RegLevelMinimumTank;

		// Velocidad manual: the seed settings (BackInfoSeed) already hold these three values under
		// SeedEnableManulaSpeed, SeedSpeedModoManual and SeedSpeedManul, so they are kept there only.
		public static bool SpeedManualEnableFuntion
		{
			get { return _BackInfoSeed.BackInfoSeed.Seed.EnableFuntionSpeedManual; }
			set { _BackInfoSeed.BackInfoSeed.Seed.EnableFuntionSpeedManual = value; }
		}
		public static bool SpeedManualMode
		{
			get { return _BackInfoSeed.BackInfoSeed.Seed.SpeedModoManual; }
			set { _BackInfoSeed.BackInfoSeed.Seed.SpeedModoManual = value; }
		}
		public static float SpeedManualValue
		{
			get { return _BackInfoSeed.BackInfoSeed.Seed.SpeedManual; }
			set { _BackInfoSeed.BackInfoSeed.Seed.SpeedManual = value; }
		}

		// Hora
		public static float HoraAjusteGPS;
		public static float HoraAjusteDevice;
		public static bool HoraToUpdateDevice;

		// Simulador y play/stop
		public static bool SimulatorContinue;
		public static bool SimulatorAutoRef;
		public static bool PlayStopAutoEnable;
		public static bool PlayStopExternEnable;

		// Paneles y teclas (OtherConfPilot)
		public static bool EnableInfoFabricante;
		public static bool EnableKeyOtherConf;
		public static bool EnableKeyTestSensor;
		public static bool EnablePanelCorteVirtualInfoTest;
		public static bool EnableInfoThread;
		public static bool EnableInfoSaveFile;
		public static bool ShowBigMsnEnable;

		public static class PanelsEnable
		{
			public static bool ControlGuie;
			public static bool LogTest;
			public static bool SimulatorSteer;
			public static bool PatronGuiadoCurves;
		}

		public static class Menu
		{
			public static int ConfMainPage;
			public static int PanelInfoMatu_Left;
			public static int PanelInfoMatu_Top;
			public static int panelInfoFabricante_Left;
			public static int panelInfoFabricante_Top;
			public static int panelTestDriftLine_Left;
			public static int panelTestDriftLine_Top;
			public static bool ShowBarLightErrorModulePilot;
		}

		public static class ModesWorkSystem
		{
			public static bool Pilot;
			public static bool MonitorSeed;
			public static bool ControlSeed;
			public static bool SectionSeed;
			public static bool PulveControlFlow;
		}

		public static class ModesPlayStop
		{
			public static ModesPlayStopSpeedZero SpeedToZero;
			public static bool WithHookPilot;
			public static bool WithDisHookPilot;
		}

		// Marcha atras
		public static class MarchaR
		{
			public static float SpeedToActive;
			public static float SpeedToNoActive;
		}

		public static class Pilot
		{
			/// <summary>
			/// Max10SeedConfMain picks the type from a list whose items carry the values 1 (Lightbar) and
			/// 2 (Optional pilot 2) and casts the result through byte. Lightbar sends its width to
			/// the CAN steer settings (Max10SeedConfMain SetWorkingWidth), so value 1 is the CAN steer family
			/// (MainForm.cs PilotUsa, MainForm.RefreshTimer CanBus, MainForm.Steering CANSteer, MainForm.Configuration CanSteer, MainForm.GuideFiles SteerCanConf, MainForm.ModuleEvents
			/// SMS) and value 2 the SMS controller family, whose settings are BackInfoSteerSms
			/// (MainForm.cs PilotIso, MainForm.RefreshTimer SerialBus, MainForm.Steering SMSSteer, MainForm.Configuration CanSteerSms, MainForm.ModuleEvents Gt).
			/// </summary>
			public enum TypePilot : byte
			{
				None = 0,
				PilotLightBar = 1,
				PilotUsa = PilotLightBar,
				CanBus = PilotLightBar,
				CANSteer = PilotLightBar,
				CanSteer = PilotLightBar,
				SteerCanConf = PilotLightBar,
				SMS = PilotLightBar,
				PilotAutoSteer = 2,
				PilotIso = PilotAutoSteer,
				SerialBus = PilotAutoSteer,
				SMSSteer = PilotAutoSteer,
				CanSteerSms = PilotAutoSteer,
				Gt = PilotAutoSteer,
			}

			public static TypePilot TypePilot1;
			public static float AjusteLineaGuia;
			public static bool EnableCode1;
			public static bool EnableCode2;
			public static bool EnableCode3;
			public static bool EnableInfoDriftLine;
			public static bool EnableInfoFactory;
			public static bool EnableLogMsnFFF8P30;
			public static bool EnableNumberInMsn;

			public static class PatronGuie
			{
				/// <summary>
				/// What the guide pattern does with the points: MainForm.GuideFiles names the sends to the pilot,
				/// MainForm.GuidePoints the guidance it feeds, MainForm.Configuration how the AB line is extended. Each switch keeps
				/// the first value apart and treats the other two alike.
				/// </summary>
				public enum TypeProcess
				{
					SendUab = 0,
					AutoSteering = SendUab,
					RecArriba = SendUab,
					SendAb = 1,
					GuideInLightBar = SendAb,
					AB_Mitad = SendAb,
					SendNothing = 2,
					GuideInDisplayBar = SendNothing,
					AB_Prolongar = SendNothing,
				}

				public static TypeProcess TypeProcess1;
			}
		}

		public static class Timer
		{
			// Every value but Patron is a period in ms that MainForm.Configuration divides by Patron, the refresh
			// timer interval, so Patron must not be 0.
			public static int Patron;
			public static int BarMs;
			public static int ShpJobMs;
			public static int RMCandVTG;
			public static int SimUpdate;
			public static int UpdateCorteAllMs;
			public static int SaveMapJobSeg;
			public static int SendMsnNmea2KFastMs;
			public static int SendMsnNmea2KGpdMs;
			public static int MsnWithoutOkTimeCountMsMax;
		}

		public static class MyThreads
		{
			public static bool MultiCoreEnable;
			public static int RenderCoresNumber;
			public static int AuxCoresNumber;
			public static int RenderSleep1;
			public static int RenderSleep2;
			public static int AuxSleep1; // Also a divisor in MainForm.Configuration: never 0.
			public static int AuxSleep2;
		}

		public static class Rendering
		{
			public static float CameraVertAngleConst;
			public static float ZalratixMain2FontSize;
		}

		public static class CurvesMat
		{
			public static float LinePointMaxDistance;
			public static float TwoPointMaxDistance;
			public static bool panelCruveMat;
		}

		public static class CurvesCreate
		{
			public static float EdgeRoundingMinAngle;
			public static float EdgeRoundingRadius;
			public static float TwoPointMaxDistance;
			public static float LinePointMaxDistance;
			public static int ActionFirst;
			public static int ActionSecond;
			public static int ActionThird;
			public static int PassCountMax;
			public static bool UsePrevAsRef;
		}

		public static class MapShp
		{
			public static int ModeAddPoint; // MainForm.Configuration casts it to MapJobJr.ModeAddPoint
		}

		//----------------------------------------------
		/// <summary>
		/// A colour setting is kept as "R,G,B" in decimal. The result is an opaque ARGB value for
		/// Color.FromArgb; the transparency of each layer is a setting of its own (the Alfa fields).
		/// </summary>
		public static int ConvertStringColorToInt(string Dato)
		{
			string[] Partes = Dato.Split(',');
			return Color.FromArgb(255, Convert.ToInt32(Partes[0]), Convert.ToInt32(Partes[1]), Convert.ToInt32(Partes[2])).ToArgb();
		}

		/// <summary>
		/// Loads every setting from HKEY_USERS\SubKeyName, like 005. A missing subkey or a value that
		/// does not parse ends in the catch: with ToResetValueBackInfoPilotNew the factory values are
		/// taken and written back, so the next load finds a complete subkey; without it the values
		/// already in memory stay (Max10SeedConfMain reloads that way right after saving).
		/// </summary>
		public static void GetInfoFromRegistry(string SubKeyName, bool ToResetValueBackInfoPilotNew)
		{
			try
			{
				RegistryKey rk = Registry.Users;
				rk = rk.OpenSubKey(SubKeyName);
				// Values missing from an existing key keep their factory value (RegistryHelper).
				if (rk != null) ValoresFabrica();
				RegistryHelper.LoadFields(rk, typeof(BackInfoPilot), null, "");
				rk.Close();
			}
			catch
			{
				if (ToResetValueBackInfoPilotNew == true)
				{
					ValoresFabrica();
					SaveToRegistry(SubKeyName);
				}
			}
		}

		public static void SaveToRegistry(string SubKeyName)
		{
			RegistryHelper.SaveStore(SubKeyName, typeof(BackInfoPilot), null);
		}

		//--------------------------------------------------
		public static void ValoresFabrica()
		{
			VersionAppMain = 0;
			Idioma = 0;
			FileToJob = string.Empty;
			MapAppFile = string.Empty;
			DriveUSB = "\\Hard Disk";
			DriveSD = "\\SD Card";
			ToRunGpsCar = false;

			PortAntenaNumber = "COM1";
			PortAntenaSpeed = 38400;
			PortModuleNumber = "COM3";
			PortModuleSpeed = 19200;
			PortModuleMFRNumber = "COM4";
			PortModuleMFRSpeed = 9600;
			PortModuleSwicheraNumber = "COM5";
			PortModuleSwicheraSpeed = 9600;
			TypeAntena = 0;
			ModeReadInfoGps1 = ModeReadInfoGps.Nmea_ublox_com_anteline;
			SourceHeading1 = SourceHeading.Gps;
			ModeWorkSections1 = 0; // Sin control de secciones
			ModuleMFRMode1 = 0; // Sin modulo
			ModuleSwichera1 = 0; // Sin modulo
			DrifType1 = DrifType.Manual;
			ToolMonitorRunAppEnable = false;

			AnchoLabor = 10f; // m, the 10.00 m of BackInfoSteerSms ToolConfig1.Width_ui16
			SectionsCount = 1;
			for (int Indice = 0; Indice < SectionsLength.Length; Indice++)
				SectionsLength[Indice] = 0f;
			SectionsLength[0] = AnchoLabor;
			SectionsEnablePaint = false;
			SectionsOverPorcent = 0f;
			SectAnticipoOnTimerMs = 0;
			SectAnticipoOffTimerMs = 0;
			DistanceBetweenNpzzle = 50f;
			TypeOfGuie = TypesPoint.TypeCuves.CurvContinues;
			ExtendRectaAB = 1000f;
			iApertura = 0;
			BarLightWithAntReal = false;
			ModoTrabajoBarra = 0;
			OffsetAntenaY = 0f;

			Zoom = 100f;
			ZoomMax = 20.1f;
			ZoomMin = 320f;
			ZoomMulti = 1.2f;
			ModeLightingMap = ModeLighting.Day;
			ColorBackgroundDay = "135,206,235";
			ColorBackgroundNight = "0,0,40";

			GuiaHeadAnchoLinea = 2f;
			GuiaHeadColorLinea = "255,0,0";
			GuiaHeadZoomInfo = 100f;
			GuiaLineaAnchoLinea = 2f;
			GuiaLineaColorLinea = "255,255,0";
			GuiaLineaZoomInfo = 100f;
			GuiaParallelAnchoLinea = 1f;
			GuiaParallelColorLinea = "255,255,255";
			GuiaParallelZoomInfo = 100f;
			GuiaCurvaAnchoLinea = 2f;
			GuiaCurvaColorLinea = "255,128,0";
			UmbralHeadDistanceToRect = 5f;
			UmbralHeadDistanceToPointMin = 1f;
			UmbralHeadDistanceToPointMax = 20f;
			UmbralHeadGradesToRect = 10f;

			ShpJobToReferenceToGps = false;
			DesDistanceRectToPoint = 0.1f;
			DistanceMinimumTwoPoint = 0.5f;
			DistanceMaximumTwoPoint = 20f;
			ColorNoZolapado = "0,160,0";
			ColorPalygonInProcess = "0,200,0";
			FactorSolapamiento = 1f;
			FactorAjusteDiscriminacion = 1f;
			DiscriminationEnable = false;
			MapShpAlfa = 1f;
			TypeOfZolapamiento = 0;
			DesAngular = 0f;
			MapJobEnableMarkAnticipo = false;
			CorVirProEnableAngularComponent = false;
			CuMaSpAnAverageCount = 5;
			CuMaTrayectoryAverageCount = 5;
			CuMaFactorAjustmentSpeedAngular = 1f;
			MapJobFactorAjustmentSpeedAngular = 1f;
			MapAppZoomGrf = 1f;

			MachineColorTractor = "0,128,0";
			MachineColorTriangle = "255,255,0";
			MachineColorBar = "0,0,255";
			MachineColorBarB = "128,128,128";
			MachineAlfaTractor = 1f;
			MachineAlfaTriangle = 1f;
			MachineAlfaBar = 1f;

			GradeEnableWithSpeed = true;
			GradeSpeedMin = 1f;
			GradesAverageCount = 5;
			GradesAverageCountPilot = 5;

			VariModeConsigna = ModeConsigna.Manual;
			VariDosisManual = 0f;
			VariDosisManual1 = 0f;
			VariDosisManual2 = 0f;
			VariDosisManualKeySelected = 1;
			RegLevelMinimumTank = 0;

			HoraAjusteGPS = 0f;
			HoraAjusteDevice = 0f;
			HoraToUpdateDevice = false;

			SimulatorContinue = false;
			SimulatorAutoRef = false;
			PlayStopAutoEnable = false;
			PlayStopExternEnable = false;

			EnableInfoFabricante = false;
			// The key that opens the other settings shows until that dialog's own toggle hides it.
			EnableKeyOtherConf = true;
			EnableKeyTestSensor = false;
			EnablePanelCorteVirtualInfoTest = false;
			EnableInfoThread = false;
			EnableInfoSaveFile = false;
			ShowBigMsnEnable = false;

			PanelsEnable.ControlGuie = false;
			PanelsEnable.LogTest = false;
			PanelsEnable.SimulatorSteer = false;
			PanelsEnable.PatronGuiadoCurves = false;

			Menu.ConfMainPage = 0;
			Menu.PanelInfoMatu_Left = 0;
			Menu.PanelInfoMatu_Top = 0;
			Menu.panelInfoFabricante_Left = 0;
			Menu.panelInfoFabricante_Top = 0;
			Menu.panelTestDriftLine_Left = 0;
			Menu.panelTestDriftLine_Top = 0;
			Menu.ShowBarLightErrorModulePilot = false;

			ModesWorkSystem.Pilot = false;
			ModesWorkSystem.MonitorSeed = true;
			ModesWorkSystem.ControlSeed = false;
			ModesWorkSystem.SectionSeed = false;
			ModesWorkSystem.PulveControlFlow = false;

			ModesPlayStop.SpeedToZero = ModesPlayStopSpeedZero.Eac;
			ModesPlayStop.WithHookPilot = false;
			ModesPlayStop.WithDisHookPilot = false;

			MarchaR.SpeedToActive = 1f;
			MarchaR.SpeedToNoActive = 0.5f;

			Pilot.TypePilot1 = Pilot.TypePilot.None;
			Pilot.AjusteLineaGuia = 0f;
			// The aux thread polls the steering controller (1) and sends it the fast GPS frames (2)
			// and the position data (3) only with these on.
			Pilot.EnableCode1 = true;
			Pilot.EnableCode2 = true;
			Pilot.EnableCode3 = true;
			Pilot.EnableInfoDriftLine = false;
			Pilot.EnableInfoFactory = false;
			Pilot.EnableLogMsnFFF8P30 = false;
			Pilot.EnableNumberInMsn = false;
			Pilot.PatronGuie.TypeProcess1 = Pilot.PatronGuie.TypeProcess.SendUab;

			Timer.Patron = 100;
			Timer.BarMs = 200;
			Timer.ShpJobMs = 1000;
			Timer.RMCandVTG = 200;
			Timer.SimUpdate = 200;
			Timer.UpdateCorteAllMs = 500;
			Timer.SaveMapJobSeg = 60;
			Timer.SendMsnNmea2KFastMs = 100;
			Timer.SendMsnNmea2KGpdMs = 1000;
			Timer.MsnWithoutOkTimeCountMsMax = 3000;

			MyThreads.MultiCoreEnable = false;
			MyThreads.RenderCoresNumber = 1;
			MyThreads.AuxCoresNumber = 2;
			MyThreads.RenderSleep1 = 20;
			MyThreads.RenderSleep2 = 100;
			MyThreads.AuxSleep1 = 10;
			MyThreads.AuxSleep2 = 50;

			Rendering.CameraVertAngleConst = 60f;
			Rendering.ZalratixMain2FontSize = 14f;

			CurvesMat.LinePointMaxDistance = 0.5f;
			CurvesMat.TwoPointMaxDistance = 2f;
			CurvesMat.panelCruveMat = false;

			CurvesCreate.EdgeRoundingMinAngle = 30f;
			CurvesCreate.EdgeRoundingRadius = 5f;
			CurvesCreate.TwoPointMaxDistance = 2f;
			CurvesCreate.LinePointMaxDistance = 0.5f;
			CurvesCreate.ActionFirst = 0;
			CurvesCreate.ActionSecond = 0;
			CurvesCreate.ActionThird = 0;
			CurvesCreate.PassCountMax = 50;
			CurvesCreate.UsePrevAsRef = false;

			MapShp.ModeAddPoint = 0;
		}
	}
}
