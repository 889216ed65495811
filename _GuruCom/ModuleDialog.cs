using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace _GuruCom
{
	/// <summary>
	/// What the small dialogs that hand a job to a module share: the CAN ones (PilotSyncroInfoSms, PilotSyncroInfo, PilotSendTpFromBuff, PilotSetDriftLine,
	/// PilotSetParameter, through guruCom1) and the seed module's serial one (SyncArrayToModule). A navy 372x77 box with an
	/// optional progress bar and, on the CAN ones, the key "X" that gives up; sendTimer drives the
	/// job (SendTick), updateTimer (where asked for) only drains the bus. The three ways the jobs
	/// go are here: rounds of writes read back (NextRound), a transfer in acknowledged blocks
	/// (NextBlock) and a request repeated every second (Ask). The dialog ends once, in Finish.
	/// </summary>
	public abstract class ModuleDialog : Form
	{
		public bool ResuOk;

		public GuruCom guruCom1;

		protected IContainer components = new Container();

		protected Timer sendTimer;

		protected Timer updateTimer;

		protected ProgressBar progressBar;

		// The transfer in blocks: the block being sent, its tries, the ticks left before it goes again.
		// A block goes again after 20 ticks (1 s at 50 ms) without its acknowledgement, Tries times at most.
		protected int block, tries, ticks;

		protected bool acknowledged;

		protected const int Tries = 3;

		private const int TicksPerTry = 20;

		// Rounds of writes before giving up (one every sendTimer tick).
		private const int MaxRounds = 20;

		private int rounds;

		private int elapsedMs;

		private bool finished;

		/// <param name="updateMs">0: no timer of its own drains the bus.</param>
		/// <param name="can">guruCom1 and the close key.</param>
		protected ModuleDialog(int sendMs, int updateMs, bool can, bool progress)
		{
			if (can) guruCom1 = new GuruCom(components);
			if (updateMs > 0)
			{
				updateTimer = new Timer(components);
				updateTimer.Interval = updateMs;
				updateTimer.Tick += delegate { guruCom1.UpdateEvent(); };
			}
			sendTimer = new Timer(components);
			sendTimer.Interval = sendMs;
			sendTimer.Tick += delegate { SendTick(); };
			BackColor = Color.Navy;
			ClientSize = new Size(372, 77);
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			if (progress)
			{
				progressBar = new ProgressBar();
				progressBar.SetBounds(3, 3, 287, 69);
				Controls.Add(progressBar);
			}
			if (can)
			{
				Button closeButton = new Button();
				closeButton.BackColor = Color.FromArgb(255, 255, 192);
				closeButton.SetBounds(296, 3, 70, 70);
				closeButton.Text = "X";
				closeButton.Click += delegate { Finish(false); };
				Controls.Add(closeButton);
			}
		}

		protected abstract void SendTick();

		/// <summary>Called last by the constructor, once the port is open.</summary>
		protected void Start()
		{
			if (updateTimer != null) updateTimer.Enabled = true;
			sendTimer.Enabled = true;
		}

		/// <summary>
		/// A round: shows how many of the frames written are confirmed; ends with ResuOk when all
		/// are, without after MaxRounds rounds, else writes (the frames not confirmed yet).
		/// </summary>
		protected void NextRound(int total, int confirmed, Action write)
		{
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
			write();
		}

		/// <summary>A frame read back confirms the one written when it holds the same bytes.</summary>
		protected static bool SameBytes(byte[] written, byte[] read)
		{
			if (written.Length != read.Length) return false;
			bool same = true;
			for (int i = 0; i < written.Length; i++) same &= written[i] == read[i];
			return same;
		}

		/// <summary>
		/// A tick of the transfer: moves on when the block sent was acknowledged; ends with ResuOk
		/// after the last block, without when a block went Tries times unacknowledged.
		/// </summary>
		protected void NextBlock(int blocks, Action send)
		{
			if (acknowledged)
			{
				acknowledged = false;
				block++;
				tries = 0;
				ticks = 0;
				progressBar.Value = Math.Min(block, progressBar.Maximum);
			}
			if (block >= blocks)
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
			send();
			ticks = TicksPerTry;
		}

		/// <summary>A tick of a request: it goes every second; ends without ResuOk after timeOutMs.</summary>
		protected void Ask(int timeOutMs, Action ask)
		{
			if (elapsedMs % 1000 == 0) ask();
			guruCom1.UpdateEvent();
			elapsedMs += sendTimer.Interval;
			if (elapsedMs >= timeOutMs && !ResuOk) Finish(false);
		}

		protected virtual void Finish(bool ok)
		{
			if (finished) return;
			finished = true;
			if (updateTimer != null) updateTimer.Enabled = false;
			sendTimer.Enabled = false;
			ResuOk = ok;
			if (guruCom1 != null) guruCom1.ClosePort(1);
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
	}
}
