using System;
using System.ComponentModel;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using _FuncionesRS232;

namespace _MasterFlowRs232Com
{
	/// <summary>
	/// Link to the master/flow module (lines body*HH CR LF, fields: header, module 27, frame):
	///   27,01  $PMFST,27,01,&lt;master 0/1&gt;,&lt;inputs hex2&gt;,00   the master switch
	///   27,02  $PMFVC,27,02,&lt;board supply mV hex4&gt;,&lt;flow l/min*10 hex4&gt;,00
	/// TramaVccBoard asks for both ($PMFRQ,27,00) once every PollTicks calls. The receive handler only
	/// keeps the frames; ProcessMsn27_01/02 decode them on the main window's timer, and a change of
	/// the master switch raises ChangeMaster there.
	/// </summary>
	public class MasterFlowRs232Com : Component
	{
		private const int PollTicks = 10;

		public bool EnableModulo;

		public bool EnableUseMaster;

		public SerialPort serialPort1;

		public event EventHandler ChangeMaster;

		private IContainer components = null;

		private int ticks;

		public MasterFlowRs232Com()
		{
			InitializeComponent();
		}

		public MasterFlowRs232Com(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public static class Status
		{
			public static bool Master;
			public static int Inputs;
			public static float VccBoard;
			public static float Flow;
		}

		public static class Rs232
		{
			public static bool Frame_27_01_New, Frame_27_02_New;
			public static string Frame_27_01 = string.Empty, Frame_27_02 = string.Empty;
			public static string FrameBack = string.Empty;
			public static int CountErroresChecksum;
		}

		public void TramaVccBoard()
		{
			if (++ticks < PollTicks) return;
			ticks = 0;
			if (!serialPort1.IsOpen) return;
			string body = "$PMFRQ,27,00";
			serialPort1.Write(body + "*" + CFuncionesRS232.ChecksumNMEAGenerar(body) + "\r\n");
		}

		public void ProcessMsn27_01()
		{
			string[] f = Rs232.Frame_27_01.Split(',');
			bool master = f[3] == "1";
			Status.Inputs = int.Parse(f[4], NumberStyles.HexNumber);
			if (master == Status.Master) return;
			Status.Master = master;
			if (ChangeMaster != null) ChangeMaster(this, EventArgs.Empty);
		}

		public void ProcessMsn27_02()
		{
			string[] f = Rs232.Frame_27_02.Split(',');
			Status.VccBoard = int.Parse(f[3], NumberStyles.HexNumber) / 1000f;
			Status.Flow = int.Parse(f[4], NumberStyles.HexNumber) / 10f;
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
					if (f.Length < 5 || f[1] != "27") continue;
					if (f[2] == "01")
					{
						Rs232.Frame_27_01 = line.Split('*')[0];
						Rs232.Frame_27_01_New = true;
					}
					else if (f[2] == "02")
					{
						Rs232.Frame_27_02 = line.Split('*')[0];
						Rs232.Frame_27_02_New = true;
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
