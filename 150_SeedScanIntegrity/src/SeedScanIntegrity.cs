using System;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using _FuncionesRS232;

namespace _SeedScanIntegrity
{
	/// <summary>
	/// Scans the sensor harness through the seed module with the bar-state poll of 002
	/// (`$PNSRQ,0,2`, answered `$PNSST,STAT,OK,<7 records BBDDEERR>,...`) until each of the 64 bars
	/// has reported once, then ends the poll (`$PNSRQ,0,0`) and closes. The results, read by the
	/// main window after ShowDialog:
	/// ResuComunicacionNodo - the module answered;
	/// ResuArnesConSensores - at least one bar reports a sensor (its emitter is on);
	/// ResuVerificadoBus    - every bar was reported and the sensors sit on the harness one after
	///                        the other from bar 1 (a bar without sensor before a fitted one means
	///                        the bus is broken there).
	/// </summary>
	public class SeedScanIntegrity : Form
	{
		public bool ResuArnesConSensores;
		public bool ResuVerificadoBus;
		public bool ResuComunicacionNodo;

		private const int Bars = 64;
		// A poll every 200 ms (2 timer ticks); ten polls cover the 64 bars, the rest is margin.
		private const int MaxPolls = 20;

		private System.ComponentModel.IContainer components;
		private SerialPort serialPortModule;
		private Timer timerScan;
		private Label labelScan;
		private _TeclaFPSimple.TeclaFPSimple teclaExit;
		private readonly bool[] reported = new bool[Bars];
		private readonly bool[] fitted = new bool[Bars];
		// Written by the port's thread, read by the timer.
		private string receiveBuffer = string.Empty;
		private int ticks;
		private int polls;

		public SeedScanIntegrity(string PortModuleNumber, int PortModuleSpeed)
		{
			InitializeComponent();
			serialPortModule.PortName = PortModuleNumber;
			serialPortModule.BaudRate = PortModuleSpeed;
			try
			{
				serialPortModule.Open();
				serialPortModule.DiscardInBuffer();
				serialPortModule.DiscardOutBuffer();
			}
			catch
			{
				// Left closed: nothing answers and the scan ends with every result false.
				labelScan.Text = "No Comm";
			}
			timerScan.Enabled = true;
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			serialPortModule = new SerialPort(components);
			timerScan = new Timer(components);
			labelScan = new Label();
			teclaExit = new _TeclaFPSimple.TeclaFPSimple();
			serialPortModule.DataReceived += SerialPortModule_DataReceived;
			timerScan.Interval = 100;
			timerScan.Tick += TimerScan_Tick;
			labelScan.BackColor = Color.White;
			labelScan.Font = new Font("Tahoma", 14f, FontStyle.Bold);
			labelScan.SetBounds(3, 6, 314, 60);
			labelScan.TextAlign = ContentAlignment.MiddleCenter;
			teclaExit.BackColor = Color.FromArgb(255, 255, 192);
			teclaExit.Name = "Exit";
			teclaExit.SetBounds(323, 6, 60, 60);
			teclaExit.Click += TeclaExit_Click;
			BackColor = Color.Navy;
			ClientSize = new Size(386, 72);
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			Controls.Add(labelScan);
			Controls.Add(teclaExit);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void SerialPortModule_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			try
			{
				byte[] data = new byte[serialPortModule.BytesToRead];
				serialPortModule.Read(data, 0, data.Length);
				receiveBuffer += System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
				string[] lines = receiveBuffer.Split('\n');
				receiveBuffer = lines[lines.Length - 1];
				for (int i = 0; i < lines.Length - 1; i++)
				{
					if (CFuncionesRS232.ChecksumNMEAExtract(lines[i]) != byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(lines[i]), NumberStyles.HexNumber))
					{
						continue;
					}
					string[] fields = lines[i].Split(',');
					if (fields.Length < 4 || fields[1] != "STAT" || fields[2] != "OK")
					{
						continue;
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
			}
			catch
			{
				// A broken line is dropped; the next poll brings its bars again.
			}
		}

		private void TimerScan_Tick(object sender, EventArgs e)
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

		private void Send(string body)
		{
			if (serialPortModule.IsOpen)
			{
				serialPortModule.Write(body + CFuncionesRS232.ChecksumNMEAGenerar(body) + "\r\n");
			}
		}

		private void Finish()
		{
			timerScan.Enabled = false;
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
			if (serialPortModule.IsOpen)
			{
				serialPortModule.Close();
			}
			Close();
		}

		private void TeclaExit_Click(object sender, EventArgs e)
		{
			Finish();
		}
	}
}
