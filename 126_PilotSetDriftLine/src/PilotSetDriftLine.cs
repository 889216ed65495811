using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using _GetStringIdioma;
using _GuruCom;

namespace _PilotSetDriftLine
{
	/// <summary>
	/// Takes the drift of the guide line from the steering controller: asks for it every second
	/// (autoguide command 27) until the controller's drift message arrives or the time given runs
	/// out. The drift comes packed as MainForm.13 OnSteeringMessageReceived unpacks it: high 16 bits
	/// north, low 16 bits east, each count * 0.005 - 160 m.
	/// </summary>
	public class PilotSetDriftLine : Form
	{
		public const byte CommandDriftRequest = 27;

		public bool ResuOk;

		public float ResufDrift_East;

		public float ResufDrift_North;

		public GuruCom guruCom1;

		private IContainer components;

		private Timer updateTimer;

		private Button closeButton;

		private readonly int timeOutMs;

		private int elapsedMs;

		public PilotSetDriftLine(int id, int idioma, int timeOutMs, string fileFilter)
		{
			InitializeComponent();
			Text = GetStringIdioma.GetString(idioma, id);
			this.timeOutMs = timeOutMs;
			guruCom1.EventAgcFFF8P30 += new EventHandler<GuruCom.MyEventArgs>(GuruCom1_EventAgcFFF8P30);
			guruCom1.OpenPort(1, 128, fileFilter);
			updateTimer.Enabled = true;
		}

		private void UpdateTimer_Tick(object sender, EventArgs e)
		{
			if (elapsedMs % 1000 == 0)
			{
				guruCom1.flexCAN.WriteFrame(GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, CommandDriftRequest, 255, 255, uint.MaxValue);
			}
			guruCom1.UpdateEvent();
			elapsedMs += updateTimer.Interval;
			if (elapsedMs >= timeOutMs && !ResuOk) Finish();
		}

		private void GuruCom1_EventAgcFFF8P30(object sender, GuruCom.MyEventArgs e)
		{
			if (e.AGC_MESSAGES_E1 != GuruCom.AgcCommands.AGC_MESSAGES_E.OPENSESAME_CONFIG_MESSAGE) return;
			ResufDrift_East = -160.0f + (e.LongParam & 0xFFFF) * 0.005f;
			ResufDrift_North = -160.0f + ((e.LongParam >> 16) & 0xFFFF) * 0.005f;
			ResuOk = true;
			Finish();
		}

		private void Finish()
		{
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
