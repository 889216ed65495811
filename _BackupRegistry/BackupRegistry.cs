using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using _BackInfoPilot;

namespace _BackupRegistry
{
	/// <summary>
	/// Copies the named settings sets (subkeys of HKEY_USERS, e.g. "MEMORY", "CANSTEER") to the
	/// USB drive and restores them from it, so a configuration can be kept or moved to another
	/// terminal. Each set is one file `<DriveUSB>\<product>\<set>.reg`, a line per value:
	/// name, kind and value separated by tabs. Only the sets whose key is checked take part.
	/// Restore replaces the set's values with the file's; a set without a file is left as it is.
	/// A set's key turns green when its copy or restore worked and red when it did not.
	/// </summary>
	public class BackupRegistry : Form
	{
		private readonly string[] keys;
		private readonly string folder;
		private readonly List<CheckBox> checks = new List<CheckBox>();

		public BackupRegistry(int idioma, string[] keys, string[] labels, string title, string product)
		{
			this.keys = keys;
			folder = Path.Combine(BackInfoPilot.DriveUSB, product);
			Text = title;
			BackColor = Color.Navy;
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			for (int i = 0; i < keys.Length; i++)
			{
				CheckBox check = new CheckBox();
				check.Appearance = Appearance.Button;
				check.Checked = true;
				check.Text = labels[i];
				check.Font = new Font("Arial", 14f, FontStyle.Bold);
				check.BackColor = Color.FromArgb(255, 255, 192);
				check.SetBounds(4, 4 + i * 54, 300, 50);
				checks.Add(check);
				Controls.Add(check);
			}
			int top = 4 + keys.Length * 54;
			AddKey("Copy", 4, top, Copy_Click);
			AddKey("Restore", 106, top, Restore_Click);
			AddKey("X", 208, top, Exit_Click);
			ClientSize = new Size(308, top + 54);
		}

		private void AddKey(string text, int x, int y, EventHandler click)
		{
			Button key = new Button();
			key.Text = text;
			key.Font = new Font("Arial", 14f, FontStyle.Bold);
			key.BackColor = Color.FromArgb(255, 255, 192);
			key.SetBounds(x, y, 96, 50);
			key.Click += click;
			Controls.Add(key);
		}

		private string FileOf(int i)
		{
			return Path.Combine(folder, keys[i] + ".reg");
		}

		private void Copy_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < keys.Length; i++)
			{
				if (!checks[i].Checked) continue;
				bool ok;
				try
				{
					Directory.CreateDirectory(folder);
					using (RegistryKey rk = Registry.Users.OpenSubKey(keys[i]))
					using (StreamWriter file = new StreamWriter(FileOf(i)))
					{
						// A set that was never saved has nothing to copy: its file stays empty.
						foreach (string name in rk == null ? new string[0] : rk.GetValueNames())
						{
							file.WriteLine(name + "\t" + rk.GetValueKind(name) + "\t" + Convert.ToString(rk.GetValue(name), System.Globalization.CultureInfo.InvariantCulture));
						}
					}
					ok = true;
				}
				catch
				{
					ok = false;
				}
				Mark(i, ok);
			}
		}

		private void Restore_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < keys.Length; i++)
			{
				if (!checks[i].Checked) continue;
				bool ok;
				try
				{
					string[] lines = File.ReadAllLines(FileOf(i));
					Registry.Users.DeleteSubKey(keys[i], false);
					using (RegistryKey rk = Registry.Users.CreateSubKey(keys[i]))
					{
						foreach (string line in lines)
						{
							string[] parts = line.Split(new[] { '\t' }, 3);
							RegistryValueKind kind = (RegistryValueKind)Enum.Parse(typeof(RegistryValueKind), parts[1]);
							object value = parts[2];
							if (kind == RegistryValueKind.DWord) value = int.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture);
							if (kind == RegistryValueKind.QWord) value = long.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture);
							rk.SetValue(parts[0], value, kind);
						}
					}
					ok = true;
				}
				catch
				{
					ok = false;
				}
				Mark(i, ok);
			}
		}

		private void Mark(int i, bool ok)
		{
			checks[i].BackColor = ok ? Color.LightGreen : Color.Red;
		}

		private void Exit_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
