using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using _GetStringIdioma;
using _GuruCom;

namespace _PilotSendTpFromBuff
{
	/// <summary>
	/// Sends a buffer of 69-byte guide records to the steering controller, one transport-protocol
	/// transfer per record. A record counts as delivered when the controller acknowledges its
	/// size and the XOR of its bytes; a record not acknowledged after 3 tries sets ResuError.
	/// A trailing part shorter than a record is not sent.
	/// </summary>
	public class PilotSendTpFromBuff : Form
	{
		private const int RecordSize = 69;

		private const int TicksPerTry = 20;

		private const int Tries = 3;

		public bool ResuError;

		public GuruCom guruCom1;

		private IContainer components;

		private Timer sendTimer;

		private ProgressBar progressBar;

		private Button closeButton;

		private readonly uint pgn;

		private readonly byte[] data;

		private int record;

		private int ticks;

		private int tries;

		private bool acknowledged;

		public PilotSendTpFromBuff(int id, int idioma, uint pgn, byte[] data, string name)
		{
			InitializeComponent();
			Text = GetStringIdioma.GetString(idioma, id);
			this.pgn = pgn;
			this.data = data ?? new byte[0];
			progressBar.Maximum = Math.Max(this.data.Length / RecordSize, 1);
			guruCom1.EventTpAck += new EventHandler<GuruCom.MyEventArgsFrame>(GuruCom1_EventTpAck);
			guruCom1.OpenPort(1, 128, name);
			sendTimer.Enabled = true;
		}

		private void SendTimer_Tick(object sender, EventArgs e)
		{
			guruCom1.UpdateEvent();
			if (acknowledged)
			{
				acknowledged = false;
				record++;
				tries = 0;
				ticks = 0;
				progressBar.Value = Math.Min(record, progressBar.Maximum);
			}
			if (record >= data.Length / RecordSize)
			{
				Finish(false);
				return;
			}
			if (ticks-- > 0) return;
			if (tries++ >= Tries)
			{
				Finish(true);
				return;
			}
			guruCom1.TpSend(pgn, 255, Record(record));
			ticks = TicksPerTry;
		}

		private byte[] Record(int index)
		{
			byte[] r = new byte[RecordSize];
			Array.Copy(data, index * RecordSize, r, 0, RecordSize);
			return r;
		}

		// [19, size (2), packets, XOR of the bytes received, group (3)]
		private void GuruCom1_EventTpAck(object sender, GuruCom.MyEventArgsFrame e)
		{
			if (record >= data.Length / RecordSize) return;
			uint ackPgn = (uint)(e.Data[5] | e.Data[6] << 8 | e.Data[7] << 16);
			byte x = 0;
			foreach (byte b in Record(record)) x ^= b;
			if (BitConverter.ToUInt16(e.Data, 1) == RecordSize && e.Data[4] == x && ackPgn == pgn)
			{
				acknowledged = true;
			}
		}

		private void Finish(bool error)
		{
			sendTimer.Enabled = false;
			ResuError = error;
			guruCom1.ClosePort(1);
			Close();
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Finish(true);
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
			guruCom1 = new GuruCom(components);
			sendTimer = new Timer(components);
			progressBar = new ProgressBar();
			closeButton = new Button();
			SuspendLayout();
			sendTimer.Interval = 50;
			sendTimer.Tick += new EventHandler(SendTimer_Tick);
			progressBar.Location = new Point(3, 3);
			progressBar.Size = new Size(287, 69);
			closeButton.BackColor = Color.FromArgb(255, 255, 192);
			closeButton.Location = new Point(296, 3);
			closeButton.Size = new Size(70, 70);
			closeButton.Text = "X";
			closeButton.Click += new EventHandler(CloseButton_Click);
			BackColor = Color.Navy;
			ClientSize = new Size(372, 77);
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Controls.Add(progressBar);
			Controls.Add(closeButton);
			ResumeLayout(false);
		}
	}
}
