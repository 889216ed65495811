using System;
using System.ComponentModel;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using _FuncionesRS232;

namespace _SwicherRs232Com
{
	/// <summary>
	/// Link to the switch box. The box sends its switches by itself (lines body*HH CR LF):
	///   28,01  $PSWBX,28,01,&lt;master 0/1&gt;,&lt;plus 0/1&gt;,&lt;minus 0/1&gt;,00
	/// The receive handler only keeps the frame; ProcessMsn28_01 decodes it on the main window's
	/// timer and raises ChangeMaster when the master switch changes and ChangePressure when the
	/// plus or minus key changes.
	/// </summary>
	public class SwicherRs232Com : Component
	{
		public static bool EnableModulo;

		public SerialPort serialPort1;

		public event EventHandler ChangeMaster;

		public event EventHandler ChangePressure;

		private IContainer components = null;

		public SwicherRs232Com()
		{
			InitializeComponent();
		}

		public SwicherRs232Com(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public static class Status
		{
			public static bool Master, Plas, Minus;
		}

		public static class Rs232
		{
			public static bool Frame_28_01_New;
			public static string Frame_28_01 = string.Empty;
			public static string FrameBack = string.Empty;
			public static int CountErroresChecksum;
		}

		public void ProcessMsn28_01()
		{
			string[] f = Rs232.Frame_28_01.Split(',');
			bool master = f[3] == "1", plus = f[4] == "1", minus = f[5] == "1";
			bool masterChanged = master != Status.Master;
			bool pressureChanged = plus != Status.Plas || minus != Status.Minus;
			Status.Master = master;
			Status.Plas = plus;
			Status.Minus = minus;
			if (masterChanged && ChangeMaster != null) ChangeMaster(this, EventArgs.Empty);
			if (pressureChanged && ChangePressure != null) ChangePressure(this, EventArgs.Empty);
		}

		private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			try
			{
				byte[] buffer = new byte[serialPort1.BytesToRead];
				serialPort1.Read(buffer, 0, buffer.Length);
				// Bytes may arrive mid-line: the last piece is kept for the next read.
				Rs232.FrameBack += Encoding.UTF8.GetString(buffer);
				string[] lines = Rs232.FrameBack.Split('\n');
				Rs232.FrameBack = lines[lines.Length - 1];
				for (int i = 0; i < lines.Length - 1; i++)
				{
					string line = lines[i].TrimEnd('\r');
					if (line.IndexOf('*') < 0 || CFuncionesRS232.ChecksumNMEAExtract(line) != byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(line), NumberStyles.HexNumber))
					{
						Rs232.CountErroresChecksum++;
						continue;
					}
					string[] f = line.Split('*')[0].Split(',');
					if (f.Length >= 6 && f[1] == "28" && f[2] == "01")
					{
						Rs232.Frame_28_01 = line.Split('*')[0];
						Rs232.Frame_28_01_New = true;
					}
				}
			}
			catch (Exception)
			{
				Rs232.FrameBack = string.Empty;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			serialPort1 = new SerialPort(components);
			serialPort1.BaudRate = 9600;
			serialPort1.DataReceived += new SerialDataReceivedEventHandler(serialPort1_DataReceived);
		}
	}
}
