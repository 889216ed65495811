using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using _GetStringIdioma;
using _GuruCom;

namespace _PilotSyncroInfoSms
{
	/// <summary>
	/// Writes the parameter pages of the SMS steering controller and reads them back: every round
	/// writes the pages not yet confirmed and requests the group; a page is confirmed when the
	/// controller answers it with the same 8 bytes. The caller wires guruCom1.EventCcFFC0Pxx to
	/// pilotCom1_EventCcFFC0P00 and reads ResuOk after the dialog closes.
	/// </summary>
	public class PilotSyncroInfoSms : Form
	{
		// Rounds before giving up (one every 300 ms).
		private const int MaxRounds = 20;

		public bool ResuOk;

		public List<ItemPgn> ListPgns = new List<ItemPgn>();

		public GuruCom guruCom1;

		private IContainer components;

		private Timer updateTimer;

		private Timer sendTimer;

		private ProgressBar progressBar;

		private Button closeButton;

		private int rounds;

		public PilotSyncroInfoSms(int id, int idioma, string FileFilter)
		{
			InitializeComponent();
			Text = GetStringIdioma.GetString(idioma, id);
			GuruCom.Setup.AdaptToSms = true;
			guruCom1.OpenPort(1, 128, FileFilter);
			updateTimer.Enabled = true;
			sendTimer.Enabled = true;
		}

		public class ItemPgn
		{
			public uint Pgn;

			public List<ItemPage> ListPages = new List<ItemPage>();

			public ItemPgn(uint pgn)
			{
				Pgn = pgn;
			}
		}

		public class ItemPage
		{
			public int Page;

			public byte[] Data;

			public bool Confirmed;

			// The caller reuses one buffer for every page, so it is copied here.
			public ItemPage(int page, byte[] data)
			{
				Page = page;
				Data = (byte[])data.Clone();
			}
		}

		private void SendTimer_Tick(object sender, EventArgs e)
		{
			int total = 0, confirmed = 0;
			foreach (ItemPgn pgn in ListPgns)
			{
				foreach (ItemPage page in pgn.ListPages)
				{
					total++;
					if (page.Confirmed) confirmed++;
				}
			}
			progressBar.Maximum = Math.Max(total, 1);
			progressBar.Value = confirmed;
			if (confirmed == total)
			{
				Finish(true);
				return;
			}
			if (++rounds > MaxRounds)
			{
				Finish(false);
				return;
			}
			foreach (ItemPgn pgn in ListPgns)
			{
				foreach (ItemPage page in pgn.ListPages)
				{
					if (!page.Confirmed) guruCom1.flexCAN.WriteFrame(pgn.Pgn, 8, page.Data);
				}
				guruCom1.flexCAN.WriteFrame(pgn.Pgn, 255);
			}
		}

		private void UpdateTimer_Tick(object sender, EventArgs e)
		{
			guruCom1.UpdateEvent();
		}

		/// <summary>A page read back: confirmed when it equals the page written.</summary>
		public void pilotCom1_EventCcFFC0P00(object sender, GuruCom.MyEventArgsBuffer e)
		{
			foreach (ItemPgn pgn in ListPgns)
			{
				if (pgn.Pgn != GuruCom.PGN_SMS_CONFIG) continue;
				foreach (ItemPage page in pgn.ListPages)
				{
					if (page.Page != e.Buffer[0] || e.Buffer.Length != page.Data.Length) continue;
					bool same = true;
					for (int i = 0; i < page.Data.Length; i++) same &= page.Data[i] == e.Buffer[i];
					if (same) page.Confirmed = true;
				}
			}
		}

		private void Finish(bool ok)
		{
			updateTimer.Enabled = false;
			sendTimer.Enabled = false;
			ResuOk = ok;
			guruCom1.ClosePort(1);
			Close();
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Finish(false);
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
			sendTimer = new Timer(components);
			progressBar = new ProgressBar();
			closeButton = new Button();
			SuspendLayout();
			updateTimer.Interval = 10;
			updateTimer.Tick += new EventHandler(UpdateTimer_Tick);
			sendTimer.Interval = 300;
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
