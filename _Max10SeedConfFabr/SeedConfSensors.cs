using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using _BackInfoSeedToSyncro;
using _BarSeedConfConect;

namespace _Max10SeedConfFabr
{
	/// <summary>
	/// The sensor enable/connection grid of the factory menu: one BarSeedConfConect tile per sensor (64),
	/// showing whether the sensor is enabled (lSetEnable0/1 of the module settings) and whether it
	/// is to be connected (lSetConection0/1); bit i of mask j is sensor j*32+i+1. Touching a tile
	/// toggles its enable bit, or its connection bit while the "Conect" key is down. Exit saves the
	/// settings (MainForm and Max10SeedConfMain read the masks from there).
	/// </summary>
	public class SeedConfSensors : Form
	{
		private const int Sensors = 64;

		private BackInfoSeedToSyncro backInfo;
		private readonly List<BarSeedConfConect> tiles = new List<BarSeedConfConect>();
		private readonly CheckBox checkConect;
		private readonly Image imageOn = Plain(Color.LimeGreen);
		private readonly Image imageOff = Plain(Color.Gray);

		public SeedConfSensors()
		{
			backInfo.GetInfoFromRegistry();
			BackColor = Color.Navy;
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(8 * 98 + 4, 8 * 88 + 64);
			for (int i = 0; i < Sensors; i++)
			{
				BarSeedConfConect tile = new BarSeedConfConect();
				tile.SetBounds(4 + (i % 8) * 98, 4 + (i / 8) * 88, 94, 84);
				tile.Number = (i + 1).ToString();
				tile.Tag = i;
				tile.ConexionSiImage = imageOn;
				tile.ConexionNoImage = imageOff;
				tile.ConexionBadImage = imageOff;
				tile.Click += Tile_Click;
				tiles.Add(tile);
				Controls.Add(tile);
			}
			checkConect = new CheckBox();
			checkConect.Appearance = Appearance.Button;
			checkConect.Text = "Conect";
			checkConect.BackColor = Color.FromArgb(255, 255, 192);
			checkConect.SetBounds(4, 8 * 88 + 8, 150, 50);
			Controls.Add(checkConect);
			Button exit = new Button();
			exit.Text = "Exit";
			exit.BackColor = Color.FromArgb(255, 255, 192);
			exit.SetBounds(ClientSize.Width - 154, 8 * 88 + 8, 150, 50);
			exit.Click += Exit_Click;
			Controls.Add(exit);
			UpdateTiles();
		}

		private static Image Plain(Color color)
		{
			Bitmap image = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(image))
			{
				g.Clear(color);
			}
			return image;
		}

		private static bool IsSet(uint mask0, uint mask1, int sensor)
		{
			uint mask = sensor < 32 ? mask0 : mask1;
			return (mask & (1u << (sensor % 32))) != 0;
		}

		private void UpdateTiles()
		{
			for (int i = 0; i < Sensors; i++)
			{
				BarSeedConfConect tile = tiles[i];
				bool enabled = IsSet(backInfo.lSetEnable0, backInfo.lSetEnable1, i);
				// The tile draws EnableImage whatever EnableState holds, so the picture carries it.
				tile.EnableState = enabled;
				tile.EnableImage = enabled ? imageOn : imageOff;
				tile.ConexionState = IsSet(backInfo.lSetConection0, backInfo.lSetConection1, i);
				tile.ThereIsComunication = enabled;
				tile.DrawInfo();
			}
		}

		private void Tile_Click(object sender, EventArgs e)
		{
			int sensor = (int)((Control)sender).Tag;
			uint bit = 1u << (sensor % 32);
			if (checkConect.Checked)
			{
				if (sensor < 32) backInfo.lSetConection0 ^= bit;
				else backInfo.lSetConection1 ^= bit;
			}
			else
			{
				if (sensor < 32) backInfo.lSetEnable0 ^= bit;
				else backInfo.lSetEnable1 ^= bit;
			}
			UpdateTiles();
		}

		private void Exit_Click(object sender, EventArgs e)
		{
			backInfo.SaveToRegistry();
			Close();
		}
	}
}
