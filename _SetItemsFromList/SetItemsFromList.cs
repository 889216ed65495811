using System;
using System.Drawing;
using System.Windows.Forms;

namespace _SetItemsFromList
{
	/// <summary>
	/// Switch items of a list on and off. The caller passes, per item, whether it is licensed
	/// (true = allowed). An unlicensed item is locked: it keeps its state, and touching it ends
	/// the list with ResuCreateLicense set so the caller can offer the licence.
	/// </summary>
	public class SetItemsFromList : Form
	{
		public bool[] ResuItemsSelected;
		public bool ResuCreateLicense;

		private bool[] allowed;
		private Button[] buttons;

		public SetItemsFromList(int idioma, string title, string[] items, bool[] selected, bool[] licensed, int itemWidth, int itemHeight, float fontSize)
		{
			allowed = (bool[])licensed.Clone();
			ResuItemsSelected = (bool[])selected.Clone();
			Text = title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			BackColor = Color.Navy;
			buttons = new Button[items.Length];
			for (int i = 0; i < items.Length; i++)
			{
				Button item = new Button();
				item.Text = items[i];
				item.Tag = i;
				item.Font = new Font("Arial", fontSize, FontStyle.Bold);
				item.SetBounds(4, 4 + i * (itemHeight + 4), itemWidth, itemHeight);
				item.Click += ItemClick;
				buttons[i] = item;
				Controls.Add(item);
				ShowItem(i);
			}
			int bottom = 4 + items.Length * (itemHeight + 4);
			Button exit = new Button();
			exit.Text = "OK";
			exit.Font = new Font("Arial", 14f, FontStyle.Bold);
			exit.BackColor = Color.FromArgb(255, 255, 192);
			exit.SetBounds(4, bottom, 70, 60);
			exit.Click += ExitClick;
			Controls.Add(exit);
			ClientSize = new Size(itemWidth + 8, bottom + 64);
		}

		private void ShowItem(int i)
		{
			if (!allowed[i])
			{
				buttons[i].BackColor = Color.Gray;
			}
			else
			{
				buttons[i].BackColor = ResuItemsSelected[i] ? Color.LimeGreen : Color.White;
			}
		}

		private void ItemClick(object sender, EventArgs e)
		{
			int i = (int)((Button)sender).Tag;
			if (!allowed[i])
			{
				ResuCreateLicense = true;
				Close();
				return;
			}
			ResuItemsSelected[i] = !ResuItemsSelected[i];
			ShowItem(i);
		}

		private void ExitClick(object sender, EventArgs e)
		{
			Close();
		}
	}
}
