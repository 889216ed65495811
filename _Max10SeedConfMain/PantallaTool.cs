using System;
using System.Drawing;
using System.Windows.Forms;
using _BackInfoPilot;
using _TeclaConfIbTdLight;

namespace _Max10SeedConfMain
{
	/// <summary>
	/// The tool screen of the seed menu (full screen: Max10SeedConfMain hides its own page meanwhile). It edits
	/// the implement that the job map and the machine drawing are built from (MainForm.Configuration
	/// UpdateSectionsLists): the row spacing (cm), the number of sections (1 to 8) and the length
	/// of each section (m). Only the values in memory change; Max10SeedConfMain saves them on exit.
	/// </summary>
	public class PantallaTool : Form
	{
		private readonly TeclaConfIbTdLight teclaRows;
		private readonly TeclaConfIbTdLight teclaCount;
		private readonly TeclaConfIbTdLight[] teclaLength = new TeclaConfIbTdLight[8];

		public PantallaTool(int idioma)
		{
			BackColor = Color.Navy;
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(1022, 743);
			teclaRows = AddKey(this, "Rows", "cm", 3, 3, Rows_Click);
			teclaCount = AddKey(this, "Sections", "", 196, 3, Count_Click);
			for (int i = 0; i < teclaLength.Length; i++)
			{
				teclaLength[i] = AddKey(this, "S" + (i + 1).ToString(), "m", 3 + (i % 5) * 193, 122 + (i / 5) * 119, Length_Click);
				teclaLength[i].Tag = i;
			}
			AddKey(this, "Exit", "", 829, 624, Exit_Click);
			UpdateTeclas();
		}

		// A 190x116 key of the full-screen pages of the seed menu (this one and OffsetAntenna).
		internal static TeclaConfIbTdLight AddKey(Control screen, string title, string unit, int x, int y, EventHandler click)
		{
			TeclaConfIbTdLight key = new TeclaConfIbTdLight();
			key.BackColor = Color.FromArgb(255, 255, 192);
			key.Title0Text = title;
			key.Title1Enabled = false;
			key.UnitText = unit;
			key.DatoY = 55;
			key.UnitY = 72;
			key.SetBounds(x, y, 190, 116);
			key.Click += click;
			screen.Controls.Add(key);
			return key;
		}

		private void UpdateTeclas()
		{
			teclaRows.Dato = BackInfoPilot.DistanceBetweenNpzzle.ToString("0");
			teclaCount.Dato = BackInfoPilot.SectionsCount.ToString();
			for (int i = 0; i < teclaLength.Length; i++)
			{
				teclaLength[i].Dato = BackInfoPilot.SectionsLength[i].ToString("0.00");
				teclaLength[i].Visible = i < BackInfoPilot.SectionsCount;
			}
		}

		private void Rows_Click(object sender, EventArgs e)
		{
			if (teclaRows.EditNumber("0", teclaRows.Dato))
			{
				BackInfoPilot.DistanceBetweenNpzzle = Convert.ToSingle(teclaRows.Dato);
			}
			UpdateTeclas();
		}

		private void Count_Click(object sender, EventArgs e)
		{
			if (teclaCount.EditNumber("0", teclaCount.Dato))
			{
				// The lists hold 8 sections; a whole number from 1 to 8 is taken, anything else is
				// refused.
				float count = Convert.ToSingle(teclaCount.Dato);
				if (count >= 1 && count <= teclaLength.Length && count == (int)count)
				{
					BackInfoPilot.SectionsCount = (int)count;
				}
			}
			UpdateTeclas();
		}

		private void Length_Click(object sender, EventArgs e)
		{
			TeclaConfIbTdLight key = (TeclaConfIbTdLight)sender;
			if (key.EditNumber("0.00", key.Dato))
			{
				BackInfoPilot.SectionsLength[(int)key.Tag] = Convert.ToSingle(key.Dato);
			}
			UpdateTeclas();
		}

		private void Exit_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
