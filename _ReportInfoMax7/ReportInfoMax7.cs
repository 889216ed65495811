using System;
using System.Drawing;
using System.Windows.Forms;
using _ReportInfo;

namespace _ReportInfoMax7
{
	/// <summary>
	/// The report list of the steering messages: ReportInfo plus a key that asks the caller to
	/// remove the listed items (ResuRemoveItems, MainForm.Steering OnReportClick).
	/// </summary>
	public class ReportInfoMax7 : ReportInfo
	{
		public bool ResuRemoveItems;

		private Button removeButton;

		public ReportInfoMax7()
		{
			removeButton = new Button();
			removeButton.Text = "DEL";
			removeButton.Font = new Font("Arial", 14f, FontStyle.Bold);
			removeButton.BackColor = Color.FromArgb(255, 255, 192);
			removeButton.SetBounds(4, 332, 70, 64);
			removeButton.Click += new EventHandler(RemoveButton_Click);
			Controls.Add(removeButton);
		}

		private void RemoveButton_Click(object sender, EventArgs e)
		{
			ResuRemoveItems = true;
			ListReport.Items.Clear();
			Close();
		}
	}
}
