using System;
using System.Drawing;
using System.Windows.Forms;

namespace _SelectColor
{
	/// <summary>
	/// Colour picker: the colour passed in (an ARGB integer) is shown, a swatch replaces it, OK
	/// returns it in ResuColor with ResuIsOk set, ESC leaves without a choice.
	/// </summary>
	public class SelectColor : Form
	{
		public bool ResuIsOk;
		public int ResuColor;

		private static readonly Color[] Palette =
		{
			Color.Red, Color.Orange, Color.Yellow, Color.Lime, Color.Green, Color.Cyan, Color.Blue, Color.Navy,
			Color.Magenta, Color.Purple, Color.Brown, Color.Pink, Color.White, Color.Silver, Color.Gray, Color.Black
		};

		private Panel preview;

		public SelectColor(int argb)
		{
			ResuColor = argb;
			Text = "Color";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			BackColor = Color.Navy;
			for (int i = 0; i < Palette.Length; i++)
			{
				Button swatch = new Button();
				swatch.BackColor = Palette[i];
				swatch.Tag = Palette[i].ToArgb();
				swatch.SetBounds(4 + (i % 8) * 64, 4 + (i / 8) * 64, 60, 60);
				swatch.Click += SwatchClick;
				Controls.Add(swatch);
			}
			preview = new Panel();
			// The stored colours may carry no alpha; the preview shows them opaque.
			preview.BackColor = Color.FromArgb(255, Color.FromArgb(argb));
			preview.SetBounds(4, 136, 372, 60);
			Controls.Add(preview);
			AddKey("OK", 380, 136, OkClick);
			AddKey("ESC", 448, 136, CancelClick);
			ClientSize = new Size(520, 200);
		}

		private void AddKey(string text, int x, int y, EventHandler click)
		{
			Button key = new Button();
			key.Text = text;
			key.Font = new Font("Arial", 14f, FontStyle.Bold);
			key.BackColor = Color.FromArgb(255, 255, 192);
			key.SetBounds(x, y, 64, 60);
			key.Click += click;
			Controls.Add(key);
		}

		private void SwatchClick(object sender, EventArgs e)
		{
			ResuColor = (int)((Button)sender).Tag;
			preview.BackColor = Color.FromArgb(ResuColor);
		}

		private void OkClick(object sender, EventArgs e)
		{
			ResuIsOk = true;
			Close();
		}

		private void CancelClick(object sender, EventArgs e)
		{
			ResuIsOk = false;
			Close();
		}
	}
}
