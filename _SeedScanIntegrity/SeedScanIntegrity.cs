using System;
using System.Globalization;
using System.Windows.Forms;
using _GetVersionModuloForm;

namespace _SeedScanIntegrity
{
	/// <summary>
	/// Scans the sensor harness through the seed module with the bar-state poll of SeedCheckStates
	/// (`$PNSRQ,0,2`, answered `$PNSST,STAT,OK,<7 records BBDDEERR>,...`) until each of the 64 bars
	/// has reported once, then ends the poll (`$PNSRQ,0,0`) and closes. The results, read by the
	/// main window after ShowDialog:
	/// ResuComunicacionNodo - the module answered;
	/// ResuArnesConSensores - at least one bar reports a sensor (its emitter is on);
	/// ResuVerificadoBus    - every bar was reported and the sensors sit on the harness one after
	///                        the other from bar 1 (a bar without sensor before a fitted one means
	///                        the bus is broken there).
	/// </summary>
	public class SeedScanIntegrity : ModuloForm
	{
		public bool ResuArnesConSensores;
		public bool ResuVerificadoBus;
		public bool ResuComunicacionNodo;

		private const int Bars = 64;
		// A poll every 200 ms (2 timer ticks); ten polls cover the 64 bars, the rest is margin.
		private const int MaxPolls = 20;

		private Label labelScan;
		private readonly bool[] reported = new bool[Bars];
		private readonly bool[] fitted = new bool[Bars];
		private int ticks;
		private int polls;

		public SeedScanIntegrity(string PortModuleNumber, int PortModuleSpeed)
		{
			labelScan = NewLabel();
			if (!Abrir(labelScan, PortModuleNumber, PortModuleSpeed))
			{
				// Left closed: nothing answers and the scan ends with every result false.
				labelScan.Text = "No Comm";
			}
		}

		// Written by the port's thread, read by the timer.
		protected override void Linea(string[] fields)
		{
			if (fields.Length < 4 || fields[1] != "STAT" || fields[2] != "OK")
			{
				return;
			}
			lock (reported)
			{
				ResuComunicacionNodo = true;
				for (int f = 3; f < fields.Length; f++)
				{
					// A record is 8 hex digits: bar, desired receptor, emitter, receptor.
					if (fields[f].Length != 8)
					{
						continue;
					}
					int bar = int.Parse(fields[f].Substring(0, 2), NumberStyles.HexNumber);
					if (bar >= Bars)
					{
						continue;
					}
					reported[bar] = true;
					fitted[bar] = int.Parse(fields[f].Substring(4, 2), NumberStyles.HexNumber) > 0;
				}
			}
		}

		protected override void TimerModule_Tick(object sender, EventArgs e)
		{
			ticks++;
			int count = 0;
			lock (reported)
			{
				foreach (bool r in reported)
				{
					if (r) count++;
				}
			}
			labelScan.Text = (count * 100 / Bars).ToString() + " %";
			if (count == Bars || polls == MaxPolls)
			{
				Finish();
				return;
			}
			if (ticks % 2 == 1)
			{
				polls++;
				Send("$PNSRQ,0,2");
			}
		}

		private void Finish()
		{
			timerModule.Enabled = false;
			lock (reported)
			{
				int last = -1;
				bool all = true;
				for (int bar = 0; bar < Bars; bar++)
				{
					all &= reported[bar];
					if (fitted[bar]) last = bar;
				}
				ResuArnesConSensores = last >= 0;
				bool together = true;
				for (int bar = 0; bar <= last; bar++)
				{
					together &= fitted[bar];
				}
				ResuVerificadoBus = all && together;
			}
			Send("$PNSRQ,0,0");
			Cerrar();
		}

		protected override void TeclaExit_Click(object sender, EventArgs e)
		{
			Finish();
		}
	}
}
