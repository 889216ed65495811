using System;
using System.ComponentModel;
using System.Globalization;
using _FuncionesRS232;
using _SeedHelperClass.SeedHelperClass;

namespace _SeedCom
{
	/// <summary>
	/// The main window's link to the seed module on the module port, in the module's line protocol
	/// (body + 2 hex digits of checksum + CR LF; replies body*HH). SendMsnJob sends the job:
	///   $PNSJB,&lt;speed km/h*10&gt;,&lt;set point*10&gt;,&lt;enabled sensors 1-32 hex8&gt;,&lt;33-64 hex8&gt;
	/// and the module answers with the state of its sensors:
	///   $PNSMN,JOB,&lt;set point applied*10 hex4&gt;,&lt;status hex2&gt;,&lt;n hex2&gt;,&lt;d1&gt;..&lt;dn&gt;,00*HH
	/// d = seeds per metre*100 in hex4, or NC for a sensor that does not answer. Status bits: 0 harness
	/// without connection, 1 one-wire bus fault, 2 supply voltage, 3 supply switch, 4 temperature,
	/// 5 speed input, 6 seed test, 7 fertiliser test. Sensors are numbered 1..64: below
	/// Setup.FertiOneNumStart they count seed, from it fertiliser 1, from FertiTwoNumStart fertiliser 2.
	/// </summary>
	public class SeedCom : ComponenteRS232
	{
		public const int MaxSensors = 64;

		public static bool EnableModulo;

		public static float Speed;

		// The bars of the top panel, in the order of the seed sensors in use.
		public static CBar[] BarsPanelTop = NewBars();

		// Sensor numbers (0-based) of the seed sensors in use, bar by bar.
		private static int[] usedSeed = new int[0];

		private static readonly float[] density = new float[MaxSensors];

		private static readonly bool[] noComm = new bool[MaxSensors];

		private static byte moduleStatus;

		private static float rangeUp, rangeDown;

		public SeedCom(IContainer container) : base(container, 19200)
		{
		}

		public static class Setup
		{
			public static int BaudRate = 19200;
			public static string PortNumber;
			public static byte CountSensorForTest;
			public static byte FertiOneNumStart = 100;
			public static byte FertiTwoNumStart = 100;
			public static int[] SensorEnable = new int[2];
			public static int[] SensorConect = new int[2];
			public static float Tolerancia;
			public static float SetPoint;
			public static int PanelTopCountBarMax;
			public static bool SimuSeedAverageEnable;
		}

		public static class MachineInfo
		{
			public static uint[] ArrayUsedSeed = new uint[2];
			public static int CountUsedSeed;
			public static float DensityAverage, DensityAverageSxHa, DensityAverageCm;
			public static float SetPointApplied;
			public static bool IsSeeding, FailSpeed, FailSeed, FailFertil1, FailFertil2, FailSeedFertil;
			public static bool FailDensityUp, FailDensityDown, FailCommSensor, TestSeed, TestFertil;
			public static bool IsArnesWithoutConection, IsBusOWFail, IsPowerVQFail, IsPowerPoliSwitchFail, IsPowerTempreFail;
		}

		public static class Rs232
		{
			public static bool FrameNew, IsDeviceConected, IsDeviceConectedAux;
			public static string FrameString = string.Empty;
		}

		public static class Status
		{
			public static bool Rs232Fail;
		}

		public void PortOpen()
		{
			try
			{
				if (!serialPort1.IsOpen)
				{
					serialPort1.PortName = Setup.PortNumber;
					serialPort1.BaudRate = Setup.BaudRate;
					serialPort1.Open();
				}
				Status.Rs232Fail = false;
				EnableModulo = true;
			}
			catch
			{
				Status.Rs232Fail = true;
				throw;
			}
		}

		public void PortClose()
		{
			EnableModulo = false;
			if (serialPort1.IsOpen) serialPort1.Close();
		}

		/// <summary>Sends the job (speed, set point, sensors enabled); the module answers its state.</summary>
		public void SendMsnJob()
		{
			if (!serialPort1.IsOpen) return;
			string body = string.Format(CultureInfo.InvariantCulture, "$PNSJB,{0},{1},{2:X8},{3:X8}",
				(int)Math.Round(Speed * 10f), (int)Math.Round(Setup.SetPoint * 10f), Setup.SensorEnable[0], Setup.SensorEnable[1]);
			serialPort1.Write(body + CFuncionesRS232.ChecksumNMEAGenerar(body) + "\r\n");
		}

		protected override void Linea(string line)
		{
			string[] f = line.Split(',');
			if (f.Length > 2 && f[0] == "$PNSMN" && f[1] == "JOB")
			{
				Rs232.FrameString = line;
				Rs232.FrameNew = true;
				Rs232.IsDeviceConectedAux = true;
			}
		}

		/// <summary>Reads the last module frame into the sensor densities and the module status.</summary>
		public static void ProcessMsn()
		{
			try
			{
				string[] f = Rs232.FrameString.Split('*')[0].Split(',');
				MachineInfo.SetPointApplied = int.Parse(f[2], NumberStyles.HexNumber) / 10f;
				moduleStatus = byte.Parse(f[3], NumberStyles.HexNumber);
				int n = Math.Min(int.Parse(f[4], NumberStyles.HexNumber), MaxSensors);
				for (int i = 0; i < MaxSensors; i++)
				{
					bool present = i < n && 5 + i < f.Length;
					noComm[i] = !present || f[5 + i] == "NC";
					density[i] = noComm[i] ? 0f : int.Parse(f[5 + i], NumberStyles.HexNumber) / 100f;
				}
				MachineInfo.IsArnesWithoutConection = (moduleStatus & 1) != 0;
				MachineInfo.IsBusOWFail = (moduleStatus & 2) != 0;
				MachineInfo.IsPowerVQFail = (moduleStatus & 4) != 0;
				MachineInfo.IsPowerPoliSwitchFail = (moduleStatus & 8) != 0;
				MachineInfo.IsPowerTempreFail = (moduleStatus & 16) != 0;
				MachineInfo.FailSpeed = (moduleStatus & 32) != 0;
				MachineInfo.TestSeed = (moduleStatus & 64) != 0;
				MachineInfo.TestFertil = (moduleStatus & 128) != 0;
			}
			catch (FormatException) { }
			catch (IndexOutOfRangeException) { }
		}

		/// <summary>
		/// Seeding state, density average and alarms from the last densities, the speed and the set
		/// point range; fills the bars of the top panel.
		/// </summary>
		public static void ProcessStatusMain()
		{
			float sum = 0f;
			int counted = 0;
			bool anySeed = false;
			foreach (int s in usedSeed)
			{
				if (noComm[s]) continue;
				sum += density[s];
				counted++;
				anySeed |= density[s] > 0f;
			}
			MachineInfo.DensityAverage = counted > 0 ? sum / counted : 0f;
			MachineInfo.IsSeeding = Speed >= 1f && anySeed;
			if (Setup.SimuSeedAverageEnable)
			{
				// Without sensors the average follows the set point while the machine moves.
				MachineInfo.IsSeeding = Speed >= 1f;
				MachineInfo.DensityAverage = MachineInfo.IsSeeding ? Setup.SetPoint : 0f;
			}
			bool seeding = MachineInfo.IsSeeding;
			MachineInfo.FailCommSensor = false;
			MachineInfo.FailSeed = false;
			for (int k = 0; k < BarsPanelTop.Length; k++)
			{
				CBar bar = BarsPanelTop[k];
				if (k >= usedSeed.Length)
				{
					bar.Seed.Disable = true;
					continue;
				}
				int s = usedSeed[k];
				bar.Number = s;
				bar.Seed.Disable = false;
				bar.Seed.NoComm = noComm[s];
				bar.Density.Value = density[s];
				bar.Seed.Fail = seeding && !noComm[s] && density[s] <= 0f;
				bar.Density.FailUp = seeding && !noComm[s] && density[s] > rangeUp;
				bar.Density.FailDown = seeding && !noComm[s] && density[s] > 0f && density[s] < rangeDown;
				bar.Ok = !(bar.Seed.NoComm || bar.Seed.Fail || bar.Density.FailUp || bar.Density.FailDown);
				MachineInfo.FailCommSensor |= bar.Seed.NoComm;
				MachineInfo.FailSeed |= bar.Seed.Fail;
			}
			MachineInfo.FailDensityUp = seeding && MachineInfo.DensityAverage > rangeUp;
			MachineInfo.FailDensityDown = seeding && MachineInfo.DensityAverage < rangeDown;
			MachineInfo.FailFertil1 = seeding && FertilFails(Setup.FertiOneNumStart, Setup.FertiTwoNumStart);
			MachineInfo.FailFertil2 = seeding && FertilFails(Setup.FertiTwoNumStart, MaxSensors + 1);
			MachineInfo.FailSeedFertil = MachineInfo.FailSeed || MachineInfo.FailFertil1 || MachineInfo.FailFertil2;
		}

		// A fertiliser sensor (numbers first..last-1) in use that drops nothing.
		private static bool FertilFails(int first, int last)
		{
			for (int number = Math.Max(first, 1); number < last && number <= MaxSensors; number++)
			{
				int s = number - 1;
				if (IsUsed(s) && (noComm[s] || density[s] <= 0f)) return true;
			}
			return false;
		}

		private static bool IsUsed(int s)
		{
			return CFuncionesRS232.IsBitSet(Setup.SensorEnable[s / 32] & Setup.SensorConect[s / 32], s % 32);
		}

		/// <summary>The density alarm range: the set point plus or minus Tolerancia percent.</summary>
		public static void UpdateRangePorcentage()
		{
			rangeUp = Setup.SetPoint * (1f + Setup.Tolerancia / 100f);
			rangeDown = Setup.SetPoint * (1f - Setup.Tolerancia / 100f);
		}

		/// <summary>New bars for the top panel, the fertiliser channels marked as in use or not.</summary>
		public static void UpdateInfoExtra()
		{
			BarsPanelTop = NewBars();
			foreach (CBar bar in BarsPanelTop)
			{
				bar.FertilOne.ToUse = Setup.FertiOneNumStart <= MaxSensors;
				bar.FertilTwo.ToUse = Setup.FertiTwoNumStart <= MaxSensors;
			}
		}

		/// <summary>The seed sensors in use: enabled, connected and numbered below the fertilisers.</summary>
		public static void UpdateNumberSensor()
		{
			MachineInfo.ArrayUsedSeed = new uint[2];
			var used = new System.Collections.Generic.List<int>();
			for (int s = 0; s < MaxSensors && s + 1 < Setup.FertiOneNumStart; s++)
			{
				if (!IsUsed(s)) continue;
				MachineInfo.ArrayUsedSeed[s / 32] |= 1u << (s % 32);
				used.Add(s);
			}
			usedSeed = used.ToArray();
			MachineInfo.CountUsedSeed = usedSeed.Length;
		}

		public static int GetCountBitsActives(uint[] bits)
		{
			int count = 0;
			foreach (uint word in bits)
			{
				for (uint w = word; w != 0; w &= w - 1) count++;
			}
			return count;
		}

		private static CBar[] NewBars()
		{
			CBar[] bars = new CBar[MaxSensors];
			for (int i = 0; i < bars.Length; i++) bars[i] = new CBar(i);
			return bars;
		}
	}
}
