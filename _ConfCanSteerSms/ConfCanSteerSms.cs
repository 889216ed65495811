using System;
using System.Drawing;
using System.Windows.Forms;
using _BackInfoSteerSms;
using _GuruCom;
using _PilotGetBufferSms;

namespace _ConfCanSteerSms
{
	/// <summary>
	/// Configuration of the SMS steering controller: lists its 17 parameter pages (group 65472)
	/// and reads the selected one back from the controller with PilotGetBufferSms, storing
	/// it in BackInfoSteerSms under the given key. The page layout is the one MainForm.GuideFiles
	/// RunSyncConfigDialog writes.
	/// </summary>
	public class ConfCanSteerSms : Form
	{
		private string iniFile;

		private ListBox pagesList;

		private Button readButton;

		private Button exitButton;

		public ConfCanSteerSms()
		{
			InitializeComponent();
		}

		public void ConfCanSteerSmsUpdate(string iniFile, int idioma)
		{
			this.iniFile = iniFile;
			// Stored values are loaded first, so the save after a read writes the pages not yet
			// read back as they were.
			BackInfoSteerSms.GetInfoFromRegistry(iniFile, false);
			pagesList.Items.Clear();
			// Row i lists page i + 1 as "01" to "17"; ReadButton_Click relies on that mapping.
			for (int page = 1; page <= 17; page++) pagesList.Items.Add(page.ToString("00"));
			// Selecting the first row keeps the index at 0 or above, so the page sent is always 1
			// or more.
			pagesList.SelectedIndex = 0;
		}

		/// <summary>
		/// Asks the controller for one page; null when the dialog was closed without an answer.
		/// PilotGetBufferSms subscribes to no reply itself, so its reply events are joined here,
		/// as MainForm.GuideFiles does for PilotSyncroInfoSms.
		/// </summary>
		public static byte[] ReadPage(byte page, string fileFilter)
		{
			using (PilotGetBufferSms dialog = new PilotGetBufferSms(BackInfoSteerSms.PGN, page, fileFilter))
			{
				// One handler takes the reply for every page.
				EventHandler<GuruCom.MyEventArgsBuffer> reply = new EventHandler<GuruCom.MyEventArgsBuffer>(dialog.pilotCom1_EventCcFFC0P00);
				GuruCom g = dialog.guruCom1;
				// Pages 0x01 to 0x11 are 1 to 17, one reply event per page. They are joined before
				// ShowDialog, which blocks, so no reply that arrives while the dialog is open is
				// missed.
				g.EventCcFFC0P01 += reply; g.EventCcFFC0P02 += reply; g.EventCcFFC0P03 += reply; g.EventCcFFC0P04 += reply;
				g.EventCcFFC0P05 += reply; g.EventCcFFC0P06 += reply; g.EventCcFFC0P07 += reply; g.EventCcFFC0P08 += reply;
				g.EventCcFFC0P09 += reply; g.EventCcFFC0P0A += reply; g.EventCcFFC0P0B += reply; g.EventCcFFC0P0C += reply;
				g.EventCcFFC0P0D += reply; g.EventCcFFC0P0E += reply; g.EventCcFFC0P0F += reply; g.EventCcFFC0P10 += reply;
				g.EventCcFFC0P11 += reply;
				dialog.ShowDialog();
				// Without ResuRedy the buffer is not returned, so callers can treat null as "no
				// answer".
				return dialog.ResuRedy ? dialog.ResuBuff : null;
			}
		}

		private void ReadButton_Click(object sender, EventArgs e)
		{
			int index = pagesList.SelectedIndex;
			byte[] b = ReadPage((byte)(index + 1), iniFile);
			// With no answer, nothing is stored or saved and the row keeps its text.
			if (b == null) return;
			Store(b);
			BackInfoSteerSms.SaveToRegistry(iniFile);
			// The row shows the raw reply as dash-separated hex, e.g. bytes 1 and 30 give "01:
			// 01-1E".
			pagesList.Items[index] = (index + 1).ToString("00") + ": " + BitConverter.ToString(b);
		}

		// The reverse of MainForm.GuideFiles's packing: byte 0 = page, little-endian 16-bit values.
		private static void Store(byte[] b)
		{
			// The page comes from the reply's first byte, not from the page asked for. Any other
			// value stores nothing. Pages that read up to byte 7 need at least 8 bytes, and an
			// empty buffer throws here.
			switch (b[0])
			{
				case 1:
					BackInfoSteerSms.EngageConfig1.MaxAngle_i8 = b[1];
					BackInfoSteerSms.EngageConfig1.MinVelocity_ui8 = b[2];
					BackInfoSteerSms.EngageConfig1.MaxVelocity_ui8 = b[3];
					BackInfoSteerSms.EngageConfig1.MaxDistance_ui16 = U16(b, 4);
					BackInfoSteerSms.EngageConfig1.InterpolationHighVel_ui8 = b[6];
					BackInfoSteerSms.EngageConfig1.InterpolationLowVel_ui8 = b[7];
					break;
				case 2:
					BackInfoSteerSms.EngageConfig2.EngagedMaxAngle_ui8 = b[1];
					BackInfoSteerSms.EngageConfig2.EngagedMaxDistance_ui16 = U16(b, 2);
					BackInfoSteerSms.EngageConfig2.EngagedDistanceGoalPointHighVel_ui16 = U16(b, 4);
					BackInfoSteerSms.EngageConfig2.EngagedDistanceGoalPointLowVel_ui16 = U16(b, 6);
					break;
				case 3:
					BackInfoSteerSms.EngageConfig3.EngagedMaxAngularVelocity_ui8 = b[1];
					break;
				case 4:
					// Byte 1 is not read on this page.
					BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMinHighVel_ui16 = U16(b, 2);
					BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMaxHighVel_ui16 = U16(b, 4);
					BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMinLowVel_ui16 = U16(b, 6);
					break;
				case 5:
					BackInfoSteerSms.EngageConfig5.OnApproachDistanceGoalPointMaxLowVel_ui16 = U16(b, 2);
					break;
				case 6:
					BackInfoSteerSms.SteeringConfig1.MinVelocity_i8 = b[1];
					BackInfoSteerSms.SteeringConfig1.MaxCurrent_i8 = b[2];
					BackInfoSteerSms.SteeringConfig1.TypeSteerControl_ui8 = b[3];
					BackInfoSteerSms.SteeringConfig1.MotorMountingGain_ui16 = U16(b, 4);
					// Byte 6 is skipped; byte 7 holds the type.
					BackInfoSteerSms.SteeringConfig1.TypeOnApproachControl_ui8 = b[7];
					break;
				case 7:
					BackInfoSteerSms.SteeringConfig2.MotorLimitDegree_ui16 = U16(b, 2);
					BackInfoSteerSms.SteeringConfig2.HeadingLimitDegree_ui16 = U16(b, 4);
					BackInfoSteerSms.SteeringConfig2.CoordinatesPosition_ui8 = b[6];
					break;
				case 8:
					BackInfoSteerSms.FilterConfig1.AlphaSpeed_ui16 = U16(b, 2);
					BackInfoSteerSms.FilterConfig1.AlphaHeading_ui16 = U16(b, 4);
					BackInfoSteerSms.FilterConfig1.MinDistanceToGetHeading_ui16 = U16(b, 6);
					break;
				case 9:
					BackInfoSteerSms.PatternConfig1.MinDistanceAB_ui16 = U16(b, 2);
					break;
				case 10:
					BackInfoSteerSms.ToolConfig1.Width_ui16 = U16(b, 2);
					BackInfoSteerSms.ToolConfig1.AntennaHeight_ui16 = U16(b, 4);
					BackInfoSteerSms.ToolConfig1.AntennaDistanceToAxisFix_ui16 = U16(b, 6);
					break;
				case 11:
					BackInfoSteerSms.ToolConfig2.TypeVehicule_i8 = b[1];
					// The cast reinterprets the 16 bits as signed, e.g. bytes FF FF give -1 rather
					// than 65535.
					BackInfoSteerSms.ToolConfig2.AntennaOffsetLeftRight_i16 = (short)U16(b, 2);
					BackInfoSteerSms.ToolConfig2.DistanceBetweeenAxis_ui16 = U16(b, 4);
					BackInfoSteerSms.ToolConfig2.ImplementOffsetLeftRight_i16 = (short)U16(b, 6);
					break;
				case 12:
					BackInfoSteerSms.ToolConfig3.MaxSteerAngle_ui8 = b[1];
					BackInfoSteerSms.ToolConfig3.SteeringPlay_ui8 = b[2];
					break;
				case 13:
					BackInfoSteerSms.MountingConfig1.TypeMounting_ui8 = b[1];
					BackInfoSteerSms.MountingConfig1.RollOffset_i16 = (short)U16(b, 2);
					// Byte 5 is skipped between the roll and pitch offsets.
					BackInfoSteerSms.MountingConfig1.TypeIMUcompensation_ui8 = b[4];
					BackInfoSteerSms.MountingConfig1.PitchOffset_i16 = (short)U16(b, 6);
					break;
				case 14:
					BackInfoSteerSms.StanleyConfig1.DistanceErrorGain_ui16 = U16(b, 2);
					BackInfoSteerSms.StanleyConfig1.HeadingErrorGain_ui16 = U16(b, 4);
					BackInfoSteerSms.StanleyConfig1.IntegralGainAB_ui16 = U16(b, 6);
					break;
				case 15:
					BackInfoSteerSms.CorrHeading2.YawRateLimit_ui8 = b[1];
					BackInfoSteerSms.CorrHeading2.HeadingErrorGain_ui16 = U16(b, 2);
					BackInfoSteerSms.CorrHeading2.DistanceErrorGain_ui16 = U16(b, 4);
					BackInfoSteerSms.CorrHeading2.GainMotor_ui16 = U16(b, 6);
					break;
				case 16:
					BackInfoSteerSms.MotorConfig1.MotorType_ui8 = b[1];
					BackInfoSteerSms.MotorConfig1.MinPwmOut_ui8 = b[2];
					break;
				case 17:
					BackInfoSteerSms.IMUconfig1.EnableTemperatureControl_ui8 = b[1];
					BackInfoSteerSms.IMUconfig1.TemperatureSetPoint_ui8 = b[2];
					break;
			}
		}

		/// <summary>
		/// BitConverter follows the machine's byte order. Where it is little-endian, as on x86,
		/// bytes 0x10 0x27 give 0x2710 = 10000. Needs at + 1 inside b.
		/// </summary>
		private static ushort U16(byte[] b, int at)
		{
			return BitConverter.ToUInt16(b, at);
		}

		private void ExitButton_Click(object sender, EventArgs e)
		{
			// Ends the dialog without disposing it: the main window keeps one instance and shows it again.
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			pagesList = new ListBox();
			readButton = new Button();
			exitButton = new Button();
			SuspendLayout();
			pagesList.Font = new Font("Arial", 12f, FontStyle.Bold);
			pagesList.SetBounds(3, 3, 440, 300);
			readButton.BackColor = Color.FromArgb(255, 255, 192);
			readButton.Font = new Font("Arial", 12f, FontStyle.Bold);
			readButton.SetBounds(450, 3, 70, 70);
			readButton.Text = "<<";
			readButton.Click += new EventHandler(ReadButton_Click);
			exitButton.BackColor = Color.FromArgb(255, 255, 192);
			exitButton.Font = new Font("Arial", 12f, FontStyle.Bold);
			exitButton.SetBounds(450, 233, 70, 70);
			exitButton.Text = "OK";
			exitButton.Click += new EventHandler(ExitButton_Click);
			BackColor = Color.Navy;
			ClientSize = new Size(524, 307);
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Controls.Add(pagesList);
			Controls.Add(readButton);
			Controls.Add(exitButton);
			ResumeLayout(false);
		}
	}
}
