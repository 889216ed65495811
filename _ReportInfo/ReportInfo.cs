using System;
using System.Drawing;
using System.Windows.Forms;

namespace _ReportInfo
{
	/// <summary>
	/// Report list: the caller sets Text as the title, fills ListReport one line per item and
	/// shows it modally; the exit key closes it.
	/// </summary>
	public class ReportInfo : Form
	{
		public ListView ListReport;
		protected Button ButtonExit;

		public ReportInfo()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			BackColor = Color.Navy;
			ClientSize = new Size(600, 400);
			ListReport = new ListView();
			ListReport.View = View.Details;
			ListReport.HeaderStyle = ColumnHeaderStyle.None;
			ListReport.Columns.Add(string.Empty, 570);
			ListReport.Font = new Font("Arial", 14f, FontStyle.Bold);
			ListReport.SetBounds(4, 4, 592, 324);
			ButtonExit = new Button();
			ButtonExit.Text = "OK";
			ButtonExit.Font = new Font("Arial", 14f, FontStyle.Bold);
			ButtonExit.BackColor = Color.FromArgb(255, 255, 192);
			ButtonExit.SetBounds(526, 332, 70, 64);
			ButtonExit.Click += ButtonExitClick;
			Controls.Add(ListReport);
			Controls.Add(ButtonExit);
		}

		private void ButtonExitClick(object sender, EventArgs e)
		{
			Close();
		}
	}
}
