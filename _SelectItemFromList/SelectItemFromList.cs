using System;
using System.Drawing;
using System.Windows.Forms;

namespace _SelectItemFromList
{
	/// <summary>
	/// Pick one item from a list. Items are numbered from 1; visibleItem lists the numbers shown,
	/// and ResuSelected is the number picked, or the number passed in as selected when the list
	/// is left with the exit key.
	/// </summary>
	public class SelectItemFromList : Form
	{
		public int ResuSelected;

		public SelectItemFromList(string title, string[] items, int itemWidth, int itemHeight, float fontSize)
			: this(title, items, AllNumbers(items.Length), 0, itemWidth, itemHeight, fontSize)
		{
		}

		public SelectItemFromList(string title, string[] items, int[] visibleItem, int selected, int itemWidth, int itemHeight, float fontSize)
		{
			ResuSelected = selected;
			Text = title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			BackColor = Color.Navy;
			Panel list = new Panel();
			list.AutoScroll = true;
			int shown = 0;
			foreach (int number in visibleItem)
			{
				if (number < 1 || number > items.Length)
				{
					continue;
				}
				Button item = new Button();
				item.Text = items[number - 1];
				item.Tag = number;
				item.Font = new Font("Arial", fontSize, FontStyle.Bold);
				// The current choice is marked so the user sees what is set now.
				item.BackColor = number == selected ? Color.LimeGreen : Color.White;
				item.SetBounds(0, shown * (itemHeight + 4), itemWidth, itemHeight);
				item.Click += ItemClick;
				list.Controls.Add(item);
				shown++;
			}
			int listHeight = Math.Min(shown, 6) * (itemHeight + 4);
			list.SetBounds(4, 4, itemWidth + SystemInformation.VerticalScrollBarWidth + 4, listHeight);
			Button exit = new Button();
			exit.Text = "ESC";
			exit.Font = new Font("Arial", 14f, FontStyle.Bold);
			exit.BackColor = Color.FromArgb(255, 255, 192);
			exit.SetBounds(4, listHeight + 8, 70, 60);
			exit.Click += ExitClick;
			Controls.Add(list);
			Controls.Add(exit);
			ClientSize = new Size(list.Width + 8, listHeight + 72);
		}

		private static int[] AllNumbers(int count)
		{
			int[] numbers = new int[count];
			for (int i = 0; i < count; i++)
			{
				numbers[i] = i + 1;
			}
			return numbers;
		}

		private void ItemClick(object sender, EventArgs e)
		{
			ResuSelected = (int)((Button)sender).Tag;
			Close();
		}

		private void ExitClick(object sender, EventArgs e)
		{
			Close();
		}
	}
}
