using System;
using System.Drawing;
using System.Windows.Forms;

namespace _CargarNum
{
	/// <summary>
	/// Numeric keypad. The caller reads Resu (true when accepted) and ResuValue (the text typed,
	/// or the value it passed in when nothing was typed). With PasswordEnabled the entry is shown
	/// as '*' and is accepted only when it is the service password.
	/// </summary>
	public class CargarNum : Form
	{
		public bool Resu;
		public string ResuValue = string.Empty;

		// Longest entry the display holds; further keys are ignored.
		protected virtual int MaxLength { get { return 12; } }

		private bool passwordEnabled;
		private string initialValue;
		private string entry = string.Empty;
		// The value passed in is shown until the first key, which replaces it.
		private bool firstKey = true;
		private Label labelTitle;
		private Label labelValue;

		public CargarNum(string title, string value) : this(title, value, "789456123-0.", 3, 70, 60)
		{
		}

		protected CargarNum(string title, string value, string keys, int columns, int keyWidth, int keyHeight)
		{
			initialValue = value ?? string.Empty;
			Text = title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			BackColor = Color.Navy;
			int width = Math.Max(columns, 4) * (keyWidth + 4) + 4;
			labelTitle = new Label();
			labelTitle.Text = title;
			labelTitle.ForeColor = Color.White;
			labelTitle.Font = new Font("Arial", 12f, FontStyle.Bold);
			labelTitle.SetBounds(4, 4, width - 8, 24);
			labelValue = new Label();
			labelValue.BackColor = Color.White;
			labelValue.Font = new Font("Arial", 20f, FontStyle.Bold);
			labelValue.TextAlign = ContentAlignment.MiddleRight;
			labelValue.SetBounds(4, 30, width - 8, 40);
			Controls.Add(labelTitle);
			Controls.Add(labelValue);
			int top = 74;
			for (int i = 0; i < keys.Length; i++)
			{
				AddKey(keys[i].ToString(), 4 + (i % columns) * (keyWidth + 4), top + (i / columns) * (keyHeight + 4), keyWidth, keyHeight, KeyClick);
			}
			top += ((keys.Length + columns - 1) / columns) * (keyHeight + 4);
			AddKey("C", 4, top, keyWidth, keyHeight, ClearClick);
			AddKey("<", 4 + (keyWidth + 4), top, keyWidth, keyHeight, BackClick);
			AddKey("OK", 4 + 2 * (keyWidth + 4), top, keyWidth, keyHeight, OkClick);
			AddKey("ESC", 4 + 3 * (keyWidth + 4), top, keyWidth, keyHeight, CancelClick);
			ClientSize = new Size(width, top + keyHeight + 4);
			ShowEntry();
		}

		public bool PasswordEnabled
		{
			get { return passwordEnabled; }
			set { passwordEnabled = value; ShowEntry(); }
		}

		private void AddKey(string text, int x, int y, int w, int h, EventHandler click)
		{
			Button key = new Button();
			key.Text = text;
			key.Font = new Font("Arial", 16f, FontStyle.Bold);
			key.BackColor = Color.FromArgb(255, 255, 192);
			key.SetBounds(x, y, w, h);
			key.Click += click;
			Controls.Add(key);
		}

		/// <summary>
		/// Whether the key may be added to the entry. On the decimal keypad a sign goes only first
		/// and there is one decimal point.
		/// </summary>
		protected virtual bool Accepts(string entry, char key)
		{
			if (key == '-')
			{
				return entry.Length == 0;
			}
			if (key == '.')
			{
				return entry.IndexOf('.') < 0;
			}
			return true;
		}

		private void KeyClick(object sender, EventArgs e)
		{
			if (firstKey)
			{
				firstKey = false;
				entry = string.Empty;
			}
			char key = ((Button)sender).Text[0];
			if (entry.Length < MaxLength && Accepts(entry, key))
			{
				entry += key;
			}
			ShowEntry();
		}

		private void ClearClick(object sender, EventArgs e)
		{
			firstKey = false;
			entry = string.Empty;
			ShowEntry();
		}

		private void BackClick(object sender, EventArgs e)
		{
			firstKey = false;
			if (entry.Length > 0)
			{
				entry = entry.Substring(0, entry.Length - 1);
			}
			ShowEntry();
		}

		private void OkClick(object sender, EventArgs e)
		{
			// In password mode the value passed in is only a caption, never an entry.
			ResuValue = firstKey && !passwordEnabled ? initialValue : entry;
			Resu = passwordEnabled ? ServicePassword.Check(ResuValue) : true;
			Close();
		}

		private void CancelClick(object sender, EventArgs e)
		{
			Resu = false;
			Close();
		}

		private void ShowEntry()
		{
			if (firstKey)
			{
				labelValue.Text = initialValue;
			}
			else
			{
				labelValue.Text = passwordEnabled ? new string('*', entry.Length) : entry;
			}
		}
	}
}
