using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using _GetStringIdioma;
using _GuruCom;

namespace _PilotSetParameter
{
	/// <summary>
	/// Sends one setting to the steering controller and waits until the controller gives it back.
	/// The setting is named by `name`: "WORK" is the working width (metres, sent in whole
	/// millimetres in the configure command frame 240, bytes 3-4, as MainForm's full
	/// SyncSteerConfiguration sends it). Every second the frame goes out again together with a
	/// request for the controller's configure frames; the dialog closes with ResuOk when frame 240
	/// comes back holding the value, or after five seconds without.
	/// </summary>
	public class PilotSetParameter : Form
	{
		public bool ResuOk;

		public GuruCom guruCom1;

		private const int TimeOutMs = 5000;

		private IContainer components;

		private Timer updateTimer;

		private Button closeButton;

		private readonly byte[] frame;

		private int elapsedMs;

		public PilotSetParameter(int id, int idioma, float value, string name)
		{
			InitializeComponent();
			Text = GetStringIdioma.GetString(idioma, id);
			if (name == "WORK")
			{
				frame = new byte[] { 240, 255, 255, 0, 0, 255, 255, 255 };
				// Cut toward zero like 001's SetWorkingWidth, so both hold the same millimetres.
				BitConverter.GetBytes((ushort)(value * 1000f)).CopyTo(frame, 3);
			}
			guruCom1.EventParameter += GuruCom1_EventParameter;
			try
			{
				guruCom1.OpenPort(1, 128, "");
			}
			catch
			{
				// No CAN adapter: the first tick ends the dialog without ResuOk.
			}
			updateTimer.Enabled = true;
		}

		private void UpdateTimer_Tick(object sender, EventArgs e)
		{
			// A name with no frame has nothing to send: the dialog ends without ResuOk.
			if (frame == null || !guruCom1.flexCAN.IsOpen)
			{
				Finish();
				return;
			}
			if (elapsedMs % 1000 == 0)
			{
				guruCom1.flexCAN.WriteFrame(GuruCom.CC.PGN_CONFIGURE_COMMAND, 8, frame);
				guruCom1.flexCAN.WriteFrame(GuruCom.CC.PGN_CONFIGURE_COMMAND, 255);
			}
			guruCom1.UpdateEvent();
			elapsedMs += updateTimer.Interval;
			if (elapsedMs >= TimeOutMs && !ResuOk) Finish();
		}

		private void GuruCom1_EventParameter(object sender, GuruCom.MyEventArgsFrame e)
		{
			if (e.Pgn != GuruCom.CC.PGN_CONFIGURE_COMMAND || e.Data.Length < 8 || e.Data[0] != frame[0]) return;
			if (e.Data[3] != frame[3] || e.Data[4] != frame[4]) return;
			ResuOk = true;
			Finish();
		}

		private void Finish()
		{
			if (!updateTimer.Enabled) return;
			updateTimer.Enabled = false;
			guruCom1.ClosePort(1);
			Close();
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Finish();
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
			updateTimer = new Timer(components);
			closeButton = new Button();
			SuspendLayout();
			updateTimer.Interval = 50;
			updateTimer.Tick += new EventHandler(UpdateTimer_Tick);
			closeButton.BackColor = Color.FromArgb(255, 255, 192);
			closeButton.Location = new Point(296, 3);
			closeButton.Size = new Size(70, 70);
			closeButton.Text = "X";
			closeButton.Click += new EventHandler(CloseButton_Click);
			BackColor = Color.Navy;
			ClientSize = new Size(372, 77);
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Controls.Add(closeButton);
			ResumeLayout(false);
		}
	}
}
