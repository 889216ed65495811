using System;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using _FuncionesRS232;

namespace _GetVersionModuloForm
{
	/// <summary>
	/// Reads the seed module's version. It sends `$PNSVR*HH` every 500 ms, up to six times, and
	/// takes the answer `...,VER,<number>,<clock>,...*HH`. ResuOK and ResuVersion hold the result.
	/// With ShowVersion the window stays open on the result until its key is pressed; otherwise
	/// it closes as soon as the answer or the timeout comes.
	/// </summary>
	public class GetVersionModuloForm : Form
	{
		public bool ResuOK;
		public _MicroSoport.Version ResuVersion = new _MicroSoport.Version();

		private const int MaxRequests = 6;

		private System.ComponentModel.IContainer components;
		private SerialPort serialPortModule;
		private Timer timerVersion;
		private Label labelVersion;
		private _TeclaFPSimple.TeclaFPSimple teclaExit;
		private bool showVersion;
		private string textTimeOut;
		private int ticks;
		private int requests;
		private bool finished;
		// Written by the port's thread, read by the timer.
		private string receiveBuffer = string.Empty;
		private volatile string lastVersionLine;

		public GetVersionModuloForm(string PortModuleNumber, int PortModuleSpeed, int idioma, bool ShowVersion)
		{
			InitializeComponent();
			showVersion = ShowVersion;
			textTimeOut = _GetStringIdioma.GetStringIdioma.GetString(idioma, 316);
			Text = _GetStringIdioma.GetStringIdioma.GetString(idioma, 317);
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
				// Left closed: no request goes out and the read ends by timeout.
				labelVersion.Text = "No Comm";
			}
			timerVersion.Enabled = true;
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			serialPortModule = new SerialPort(components);
			timerVersion = new Timer(components);
			labelVersion = new Label();
			teclaExit = new _TeclaFPSimple.TeclaFPSimple();
			serialPortModule.DataReceived += SerialPortModule_DataReceived;
			timerVersion.Interval = 100;
			timerVersion.Tick += TimerVersion_Tick;
			labelVersion.BackColor = Color.White;
			labelVersion.Font = new Font("Tahoma", 14f, FontStyle.Bold);
			labelVersion.SetBounds(3, 6, 314, 60);
			labelVersion.TextAlign = ContentAlignment.MiddleCenter;
			teclaExit.BackColor = Color.FromArgb(255, 255, 192);
			teclaExit.Name = "Exit";
			teclaExit.SetBounds(323, 6, 60, 60);
			teclaExit.Click += TeclaExit_Click;
			BackColor = Color.Navy;
			ClientSize = new Size(386, 72);
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			Controls.Add(labelVersion);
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
					if (fields.Length > 4 && fields[1] == "VER")
					{
						lastVersionLine = lines[i];
					}
				}
			}
			catch
			{
				// A broken line is dropped; the next request asks again.
			}
		}

		private void TimerVersion_Tick(object sender, EventArgs e)
		{
			if (finished)
			{
				return;
			}
			string line = lastVersionLine;
			if (line != null)
			{
				try
				{
					string[] fields = line.Split(',');
					ResuVersion.Number = fields[2];
					ResuVersion.Clock = (_MicroSoport.TClock)int.Parse(fields[3]);
					ResuOK = true;
					labelVersion.Text = ResuVersion.Number;
					End();
					return;
				}
				catch
				{
					lastVersionLine = null;
				}
			}
			ticks++;
			if (ticks % 5 != 1)
			{
				return;
			}
			if (requests == MaxRequests)
			{
				labelVersion.Text = textTimeOut;
				End();
				return;
			}
			requests++;
			if (serialPortModule.IsOpen)
			{
				string frame = "$PNSVR*";
				serialPortModule.Write(frame + CFuncionesRS232.ChecksumNMEAGenerar(frame) + "\r\n");
			}
		}

		/// <summary>Stops reading; the window closes now unless it is to show the result.</summary>
		private void End()
		{
			finished = true;
			if (serialPortModule.IsOpen)
			{
				serialPortModule.Close();
			}
			if (!showVersion)
			{
				timerVersion.Enabled = false;
				Close();
			}
		}

		private void TeclaExit_Click(object sender, EventArgs e)
		{
			timerVersion.Enabled = false;
			if (serialPortModule.IsOpen)
			{
				serialPortModule.Close();
			}
			Close();
		}
	}
}
