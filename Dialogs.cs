using System;
using System.Drawing;
using System.Windows.Forms;

// The headland summary (MainForm.KeyHandlers ProcessHeadWithSummary): a title and two lines (area and
// perimeter), closed with its key.
public class InfoDialog : Form
{
	public InfoDialog(string title, string line1, string line2)
	{
		FormBorderStyle = FormBorderStyle.FixedDialog;
		ControlBox = false;
		StartPosition = FormStartPosition.CenterScreen;
		BackColor = Color.Navy;
		ForeColor = Color.White;
		ClientSize = new Size(460, 200);
		Text = title;
		string[] lines = new string[] { title, line1, line2 };
		for (int i = 0; i < lines.Length; i++)
		{
			Label label = new Label();
			label.Text = lines[i];
			label.Font = new Font("Arial", 14f, i == 0 ? FontStyle.Bold : FontStyle.Regular);
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.SetBounds(10, 10 + i * 40, 440, 36);
			Controls.Add(label);
		}
		Button ok = new Button();
		ok.Text = "OK";
		ok.Font = new Font("Arial", 12f, FontStyle.Bold);
		ok.BackColor = Color.FromArgb(255, 255, 192);
		ok.ForeColor = Color.Black;
		ok.SetBounds(170, 140, 120, 50);
		ok.Click += delegate { Close(); };
		Controls.Add(ok);
	}
}

// Asked by MainForm.GuideFiles LoadJobFiles when the job has both device files, the line's and the
// curve's: which one guides. fb is true for the line. Each key is captioned with its file.
public class o : Form
{
	public bool fb;

	public o()
	{
		FormBorderStyle = FormBorderStyle.FixedDialog;
		ControlBox = false;
		StartPosition = FormStartPosition.CenterScreen;
		BackColor = Color.Navy;
		ClientSize = new Size(460, 160);
		string job = _BackInfoPilot.BackInfoPilot.FileToJob;
		AddKey(job + StringTable.Get(-868257983), 0, true);
		AddKey(job + StringTable.Get(-868257971), 1, false);
	}

	private void AddKey(string caption, int row, bool line)
	{
		Button key = new Button();
		key.Text = caption;
		key.Font = new Font("Arial", 11f, FontStyle.Bold);
		key.BackColor = Color.FromArgb(255, 255, 192);
		key.SetBounds(10, 10 + row * 75, 440, 65);
		key.Click += delegate
		{
			fb = line;
			Close();
		};
		Controls.Add(key);
	}
}
