using System;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using _FuncionesRS232;

namespace _SyncDeviceToModuloEE
{
	/// <summary>
	/// Writes a byte image (001 GetArrayOfStruct, MainForm SerializeSyncroInfo: the marshalled
	/// BackInfoSeedToSyncro) into the seed module's EEPROM, in blocks of 16 bytes:
	/// `$PNSEE,<block hex2>,<bytes hex>` + checksum, each answered
	/// `$PNSEE,ACK,<block hex2>,<bytes kept hex2>,<XOR of the bytes hex2>,...*HH`. A block whose
	/// answer is missing or does not match is sent again, up to 3 times; ResuOk is true only when
	/// every block was acknowledged.
	/// </summary>
	public class SyncDeviceToModuleEE : Form
	{
		public bool ResuOk;

		private const int BlockSize = 16;
		private const int MaxTries = 3;
		// Timer ticks (100 ms) to wait for a block's answer.
		private const int AnswerTicks = 5;

		private System.ComponentModel.IContainer components;
		private SerialPort serialPortModule;
		private Timer timerSync;
		private ProgressBar progressSync;
		private _TeclaFPSimple.TeclaFPSimple teclaExit;
		private readonly byte[] data;
		private readonly int blocks;
		private int block;
		private int tries;
		private int wait;
		private string receiveBuffer = string.Empty;
		// The last acknowledgement read by the port's thread: block, count, XOR.
		private volatile string lastAck;

		public SyncDeviceToModuleEE(string PortModuleNumber, int PortModuleSpeed, int idioma, byte[] Data)
		{
			InitializeComponent();
			data = Data ?? new byte[0];
			blocks = (data.Length + BlockSize - 1) / BlockSize;
			progressSync.Maximum = Math.Max(1, blocks);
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
				// Left closed: no block is acknowledged and the sync ends as failed.
			}
			timerSync.Enabled = true;
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			serialPortModule = new SerialPort(components);
			timerSync = new Timer(components);
			progressSync = new ProgressBar();
			teclaExit = new _TeclaFPSimple.TeclaFPSimple();
			serialPortModule.DataReceived += SerialPortModule_DataReceived;
			timerSync.Interval = 100;
			timerSync.Tick += TimerSync_Tick;
			progressSync.SetBounds(3, 20, 314, 30);
			teclaExit.BackColor = Color.FromArgb(255, 255, 192);
			teclaExit.Name = "Exit";
			teclaExit.SetBounds(323, 6, 60, 60);
			teclaExit.Click += TeclaExit_Click;
			BackColor = Color.Navy;
			ClientSize = new Size(386, 72);
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			Controls.Add(progressSync);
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
				byte[] read = new byte[serialPortModule.BytesToRead];
				serialPortModule.Read(read, 0, read.Length);
				receiveBuffer += Encoding.UTF8.GetString(read, 0, read.Length);
				string[] lines = receiveBuffer.Split('\n');
				receiveBuffer = lines[lines.Length - 1];
				for (int i = 0; i < lines.Length - 1; i++)
				{
					if (CFuncionesRS232.ChecksumNMEAExtract(lines[i]) != byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(lines[i]), NumberStyles.HexNumber))
					{
						continue;
					}
					string[] fields = lines[i].Split(',');
					if (fields.Length > 5 && fields[0].EndsWith("PNSEE") && fields[1] == "ACK")
					{
						lastAck = fields[2] + "," + fields[3] + "," + fields[4];
					}
				}
			}
			catch
			{
				// A broken line is dropped; the block is sent again.
			}
		}

		private void TimerSync_Tick(object sender, EventArgs e)
		{
			if (block == blocks)
			{
				ResuOk = true;
				Finish();
				return;
			}
			int start = block * BlockSize;
			int count = Math.Min(BlockSize, data.Length - start);
			string ack = lastAck;
			if (ack != null && wait > 0)
			{
				byte x = 0;
				for (int i = 0; i < count; i++) x ^= data[start + i];
				lastAck = null;
				if (ack == block.ToString("X2") + "," + count.ToString("X2") + "," + x.ToString("X2"))
				{
					block++;
					progressSync.Value = block;
					tries = 0;
					wait = 0;
					return;
				}
			}
			if (wait > 0 && --wait > 0)
			{
				return;
			}
			if (tries == MaxTries)
			{
				Finish();
				return;
			}
			tries++;
			wait = AnswerTicks;
			StringBuilder body = new StringBuilder("$PNSEE," + block.ToString("X2") + ",");
			for (int i = 0; i < count; i++) body.Append(data[start + i].ToString("X2"));
			if (serialPortModule.IsOpen)
			{
				serialPortModule.Write(body + CFuncionesRS232.ChecksumNMEAGenerar(body.ToString()) + "\r\n");
			}
		}

		private void Finish()
		{
			timerSync.Enabled = false;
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
