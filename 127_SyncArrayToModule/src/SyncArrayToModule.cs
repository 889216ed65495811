using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using _FuncionesRS232;

namespace _SyncArrayToModule
{
	/// <summary>
	/// Sends an array of the job (SeriInfo.GetArrayCompuModule) to the seed module in blocks of
	/// 16 bytes, in the module's line protocol (body + checksum + CR LF):
	///   $PNSYA,&lt;block hex2&gt;,&lt;bytes hex&gt;
	/// and waits for each block's acknowledgement, $PNSYA,ACK,&lt;block&gt;,&lt;count hex2&gt;,&lt;XOR hex2&gt;,..
	/// A block is sent again when no good acknowledgement comes in 1 s; after 3 tries the dialog
	/// closes with ResuOk false.
	/// </summary>
	public class SyncArrayToModule : Form
	{
		private const int BlockSize = 16;

		private const int Tries = 3;

		public bool ResuOk;

		private IContainer components;

		private SerialPort serialPort1;

		private Timer sendTimer;

		private ProgressBar progressBar;

		private Label textLabel;

		private readonly byte[] data;

		private int block, tries, ticks;

		private string frameBack = string.Empty;

		private volatile bool acknowledged;

		public SyncArrayToModule(string port, int baud, int idioma, string title, string text, byte[] data)
		{
			InitializeComponent();
			Text = title;
			textLabel.Text = text;
			this.data = data ?? new byte[0];
			progressBar.Maximum = Math.Max(Blocks, 1);
			try
			{
				serialPort1.PortName = port;
				serialPort1.BaudRate = baud;
				serialPort1.Open();
			}
			catch (Exception)
			{
				// No port: the dialog closes on its first tick with ResuOk false.
				tries = Tries;
			}
			sendTimer.Enabled = true;
		}

		private int Blocks
		{
			get { return (data.Length + BlockSize - 1) / BlockSize; }
		}

		private byte[] Block(int index)
		{
			byte[] b = new byte[Math.Min(BlockSize, data.Length - index * BlockSize)];
			Array.Copy(data, index * BlockSize, b, 0, b.Length);
			return b;
		}

		private void SendTimer_Tick(object sender, EventArgs e)
		{
			Receive();
			if (acknowledged)
			{
				acknowledged = false;
				block++;
				tries = 0;
				ticks = 0;
				progressBar.Value = Math.Min(block, progressBar.Maximum);
			}
			if (block >= Blocks)
			{
				Finish(true);
				return;
			}
			if (ticks-- > 0) return;
			if (tries++ >= Tries)
			{
				Finish(false);
				return;
			}
			StringBuilder body = new StringBuilder("$PNSYA," + block.ToString("X2") + ",");
			foreach (byte b in Block(block)) body.Append(b.ToString("X2"));
			serialPort1.Write(body + CFuncionesRS232.ChecksumNMEAGenerar(body.ToString()) + "\r\n");
			ticks = 1000 / sendTimer.Interval;
		}

		// Polled from the timer: the answer is awaited only between the blocks this dialog sends.
		private void Receive()
		{
			if (!serialPort1.IsOpen || serialPort1.BytesToRead == 0) return;
			byte[] buffer = new byte[serialPort1.BytesToRead];
			serialPort1.Read(buffer, 0, buffer.Length);
			frameBack += Encoding.UTF8.GetString(buffer);
			string[] lines = frameBack.Split('\n');
			frameBack = lines[lines.Length - 1];
			for (int i = 0; i < lines.Length - 1; i++)
			{
				string line = lines[i].TrimEnd('\r');
				if (line.IndexOf('*') < 0 || CFuncionesRS232.ChecksumNMEAExtract(line) != byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(line), NumberStyles.HexNumber)) continue;
				string[] f = line.Split(',');
				if (f.Length < 6 || f[0] != "$PNSYA" || f[1] != "ACK" || block >= Blocks) continue;
				byte[] sent = Block(block);
				byte x = 0;
				foreach (byte b in sent) x ^= b;
				if (int.Parse(f[2], NumberStyles.HexNumber) == block && int.Parse(f[3], NumberStyles.HexNumber) == sent.Length && byte.Parse(f[4], NumberStyles.HexNumber) == x)
				{
					acknowledged = true;
				}
			}
		}

		private void Finish(bool ok)
		{
			sendTimer.Enabled = false;
			ResuOk = ok;
			if (serialPort1.IsOpen) serialPort1.Close();
			Close();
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
			sendTimer = new Timer(components);
			progressBar = new ProgressBar();
			textLabel = new Label();
			SuspendLayout();
			sendTimer.Interval = 50;
			sendTimer.Tick += new EventHandler(SendTimer_Tick);
			textLabel.ForeColor = Color.White;
			textLabel.SetBounds(3, 3, 366, 30);
			progressBar.SetBounds(3, 36, 366, 38);
			BackColor = Color.Navy;
			ClientSize = new Size(372, 77);
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Controls.Add(textLabel);
			Controls.Add(progressBar);
			ResumeLayout(false);
		}
	}
}
