/*
 * Shows a small window that repeatedly requests one CAN parameter group over a GuruCom port and
 * waits for the reply. Each constructor opens port 1, stores the requested values and starts two
 * timers: one resends the request every 500 ms, and the other calls guruCom1.UpdateEvent so
 * incoming frames are processed. When a matching reply reaches pilotCom1_EventCcFFC0P00, the form
 * copies it into ResuBuff, sets ResuRedy, closes the port and closes itself. The close button ends
 * the wait with ResuRedy left false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using _GuruCom;
using _TeclaConfIbTd;
using _TeclaFPSimple;

namespace _PilotGetBufferSms
{
	public class PilotGetBufferSms : Form
	{
		/// <summary>
		/// Set true only after ResuBuff holds a reply; callers check it once the form has closed.
		/// </summary>
		public bool ResuRedy;

		public byte[] ResuBuff;

		private uint requestedPgn;

		private byte requestedPage;

		private byte requestedPageEx;

		private bool usesPageEx;

		private IContainer components;

		private TeclaFPSimple closeButton;

		private Timer updateTimer;

		private ProgressBar progressBar;

		private Timer requestTimer;

		private Button requestButton;

		public GuruCom guruCom1;

		public PilotGetBufferSms(uint pgn, string FileFilter)
		{
			ResuBuff = new byte[8];
			InitializeComponent();
			// Centres the form on the primary screen: with a 1024-pixel-wide screen and a
			// 384-pixel form, X = (1024 - 384) / 2 = 320.
			base.Location = new Point((Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);
			requestedPgn = pgn;
			guruCom1.OpenPort(1, 128, FileFilter);
			GuruCom.Setup.AdaptToSms = true;
			requestTimer.Enabled = true;
			updateTimer.Enabled = true;
		}

		public PilotGetBufferSms(uint pgn, byte page, string FileFilter)
		{
			ResuBuff = new byte[8];
			InitializeComponent();
			base.Location = new Point((Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);
			requestedPgn = pgn;
			requestedPage = page;
			Text = StringLookup.GetString(-1086562556) + string.Format(StringLookup.GetString(-1086562527), requestedPgn) + StringLookup.GetString(-1086562514) + requestedPage;
			guruCom1.OpenPort(1, 128, FileFilter);
			GuruCom.Setup.AdaptToSms = true;
			requestTimer.Enabled = true;
			updateTimer.Enabled = true;
		}

		/// <summary>
		/// Unlike the other two constructors, this one leaves GuruCom.Setup.AdaptToSms as it is.
		/// </summary>
		public PilotGetBufferSms(uint pgn, byte page, byte pageEx, string FileFilter)
		{
			ResuBuff = new byte[8];
			InitializeComponent();
			base.Location = new Point((Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);
			requestedPgn = pgn;
			requestedPage = page;
			requestedPageEx = pageEx;
			usesPageEx = true;
			guruCom1.OpenPort(1, 128, FileFilter);
			requestTimer.Enabled = true;
			updateTimer.Enabled = true;
		}

		private void MarkConfigFieldsRed()
		{
			foreach (Control control in base.Controls)
			{
				if (!(control is TeclaConfIbTd))
				{
					continue;
				}
				TeclaConfIbTd teclaConfIbTd = (TeclaConfIbTd)control;
				teclaConfIbTd.DatoColor = Color.Red;
			}
			foreach (Control control2 in base.Controls)
			{
				if (control2 is TeclaConfIbTd)
				{
					TeclaConfIbTd teclaConfIbTd2 = (TeclaConfIbTd)control2;
					teclaConfIbTd2.DatoColor = Color.Red;
				}
			}
		}

		private void SetControlsVisible(bool valor)
		{
			foreach (Control control in base.Controls)
			{
				control.Visible = valor;
			}
		}

		private void UpdateTimer_Tick(object sender, EventArgs e)
		{
			guruCom1.UpdateEvent();
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			// The timers stop before the port closes, so no later tick calls WriteFrame or
			// UpdateEvent on a closed port.
			updateTimer.Enabled = false;
			requestTimer.Enabled = false;
			guruCom1.ClosePort(1);
			Close();
		}

		private void CloseForm()
		{
			updateTimer.Enabled = false;
			requestTimer.Enabled = false;
			guruCom1.ClosePort(1);
			Close();
		}

		private void RequestTimer_Tick(object sender, EventArgs e)
		{
			guruCom1.flexCAN.WriteFrame(requestedPgn, 255);
		}

		private void RequestButton_Click(object sender, EventArgs e)
		{
			guruCom1.flexCAN.WriteFrame(requestedPgn, 255);
		}

		public void pilotCom1_EventCcFFC0P00(object sender, GuruCom.MyEventArgsBuffer e)
		{
			// Acts only when the requested group is 65472 (0xFFC0) and the reply's first byte
			// equals requestedPage; every other frame is ignored, and the request keeps repeating.
			if (requestedPgn != 65472 || requestedPage != e.Buffer[0])
			{
				return;
			}
			updateTimer.Enabled = false;
			requestTimer.Enabled = false;
			// ResuBuff is filled before ResuRedy is set, so a reader that sees the flag finds the
			// data already in place.
			e.Buffer.CopyTo(ResuBuff, 0);
			ResuRedy = true;
			guruCom1.ClosePort(1);
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PilotGetBufferSms));
			this.closeButton = new TeclaFPSimple();
			this.updateTimer = new Timer();
			this.progressBar = new ProgressBar();
			this.requestTimer = new Timer();
			this.requestButton = new Button();
			this.guruCom1 = new GuruCom(this.components);
			base.SuspendLayout();
			this.closeButton.BackColor = Color.FromArgb(255, 255, 192);
			this.closeButton.ImageBack0 = (Image)resources.GetObject(StringLookup.GetString(-1086562500));
			this.closeButton.ImageBack1 = (Image)resources.GetObject(StringLookup.GetString(-1086562477));
			this.closeButton.Location = new Point(296, 3);
			this.closeButton.Name = StringLookup.GetString(-1086562454);
			this.closeButton.Size = new Size(70, 70);
			this.closeButton.TabIndex = 112;
			this.closeButton.Click += new EventHandler(CloseButton_Click);
			this.updateTimer.Interval = 1;
			this.updateTimer.Tick += new EventHandler(UpdateTimer_Tick);
			this.progressBar.Location = new Point(3, 3);
			this.progressBar.Maximum = 40;
			this.progressBar.Name = StringLookup.GetString(-1086562442);
			this.progressBar.Size = new Size(287, 69);
			this.requestTimer.Interval = 500;
			this.requestTimer.Tick += new EventHandler(RequestTimer_Tick);
			this.requestButton.Location = new Point(185, 3);
			this.requestButton.Name = StringLookup.GetString(-1086562423);
			this.requestButton.Size = new Size(72, 69);
			this.requestButton.TabIndex = 113;
			this.requestButton.Text = StringLookup.GetString(-1086562423);
			this.requestButton.Visible = false;
			this.requestButton.Click += new EventHandler(RequestButton_Click);
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.AutoScroll = true;
			BackColor = Color.Navy;
			base.ClientSize = new Size(372, 77);
			base.ControlBox = false;
			base.Controls.Add(requestButton);
			base.Controls.Add(progressBar);
			base.Controls.Add(closeButton);
			base.Name = StringLookup.GetString(-1086562409);
			Text = StringLookup.GetString(-1086562385);
			base.ResumeLayout(false);
		}
	}
}
