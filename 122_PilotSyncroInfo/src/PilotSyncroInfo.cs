using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using _GetStringIdioma;
using _GuruCom;

namespace _PilotSyncroInfo
{
	/// <summary>
	/// Writes the configuration frames of the CAN steering controller (configure and autoguide
	/// groups) and reads them back: every round writes the frames not yet confirmed and requests
	/// the groups of ListRequest; a frame is confirmed when the controller answers it unchanged.
	/// </summary>
	public class PilotSyncroInfo : Form
	{
		private const int MaxRounds = 20;

		public bool ResuOk;

		public List<ItemParameter> ListItems = new List<ItemParameter>();

		public List<ItemRequest> ListRequest = new List<ItemRequest>();

		public GuruCom guruCom1;

		private IContainer components;

		private Timer updateTimer;

		private Timer sendTimer;

		private ProgressBar progressBar;

		private Button closeButton;

		private int rounds;

		public PilotSyncroInfo(int id, int idioma, string title)
		{
			InitializeComponent();
			Text = title + " " + GetStringIdioma.GetString(idioma, id);
			guruCom1.EventParameter += new EventHandler<GuruCom.MyEventArgsFrame>(GuruCom1_EventParameter);
			guruCom1.OpenPort(1, 128, title);
			updateTimer.Enabled = true;
			sendTimer.Enabled = true;
		}

		public class ItemParameter
		{
			public uint Pgn;

			public int Page;

			public int SubPage;

			public byte[] Data;

			public bool Confirmed;

			public ItemParameter(uint pgn, int page, byte[] data)
				: this(pgn, page, 0, data)
			{
			}

			// The caller reuses one buffer for every frame, so it is copied here.
			public ItemParameter(uint pgn, int page, int subPage, byte[] data)
			{
				Pgn = pgn;
				Page = page;
				SubPage = subPage;
				Data = (byte[])data.Clone();
			}
		}

		public class ItemRequest
		{
			public uint Pgn;

			public ItemRequest(uint pgn)
			{
				Pgn = pgn;
			}
		}

		private void SendTimer_Tick(object sender, EventArgs e)
		{
			int confirmed = 0;
			foreach (ItemParameter item in ListItems)
			{
				if (item.Confirmed) confirmed++;
			}
			progressBar.Maximum = Math.Max(ListItems.Count, 1);
			progressBar.Value = confirmed;
			if (confirmed == ListItems.Count)
			{
				Finish(true);
				return;
			}
			if (++rounds > MaxRounds)
			{
				Finish(false);
				return;
			}
			foreach (ItemParameter item in ListItems)
			{
				if (!item.Confirmed) guruCom1.flexCAN.WriteFrame(item.Pgn, 8, item.Data);
			}
			foreach (ItemRequest request in ListRequest)
			{
				guruCom1.flexCAN.WriteFrame(request.Pgn, 255);
			}
		}

		private void UpdateTimer_Tick(object sender, EventArgs e)
		{
			guruCom1.UpdateEvent();
		}

		private void GuruCom1_EventParameter(object sender, GuruCom.MyEventArgsFrame e)
		{
			foreach (ItemParameter item in ListItems)
			{
				if (item.Pgn != e.Pgn || item.Data.Length != e.Data.Length) continue;
				bool same = true;
				for (int i = 0; i < item.Data.Length; i++) same &= item.Data[i] == e.Data[i];
				if (same) item.Confirmed = true;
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
