using System;
using System.Drawing;
using System.Windows.Forms;
using _GetID;

// Asks which of the two licence slots (storage cards) to load a licence into; MainForm opens it
// when GetID lists more than one. One key per slot, captioned with its disk and card ID.
public class LicenseSelectForm : Form
{
	public bool UseSecondKey;

	public LicenseSelectForm()
	{
		FormBorderStyle = FormBorderStyle.FixedDialog;
		ControlBox = false;
		StartPosition = FormStartPosition.CenterScreen;
		BackColor = Color.Navy;
		ClientSize = new Size(460, 160);
		for (int i = 0; i < GetID.ListItemLic.Count && i < 2; i++)
		{
			bool second = i == 1;
			Button key = new Button();
			key.Text = GetID.ListItemLic[i].Dsk + "\r\n" + _LicenseLoadSpecial.LicenseLoadSpecial.FormatID(GetID.ListItemLic[i].Key);
			key.Font = new Font("Arial", 11f, FontStyle.Bold);
			key.BackColor = Color.FromArgb(255, 255, 192);
			key.SetBounds(10, 10 + i * 75, 440, 65);
			key.Click += delegate
			{
				UseSecondKey = second;
				Close();
			};
			Controls.Add(key);
		}
	}
}
