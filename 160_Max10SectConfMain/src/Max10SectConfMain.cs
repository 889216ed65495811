using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using _BackInfoPilot;
using _TeclaConfIbTdLight;

namespace _Max10SectConfMain
{
	/// <summary>
	/// The sections menu: the inversion of each section output and of the regulator output (032
	/// SelectModeWorkSect). Its result is kept in the settings (Inversion, saved under the same
	/// registry key as BackInfoPilot, the main window's) and read back on the next opening.
	/// </summary>
	public class Max10SectConfMain : Form
	{
		public static readonly string RegKey = StringTable.Get(-868259438);

		/// <summary>Section inversion: bit i = section i+1 inverted; Regulator = regulator inverted.</summary>
		public static class Inversion
		{
			public static byte Sections;
			public static bool Regulator;

			public static void GetInfoFromRegistry(string SubKeyName)
			{
				using (RegistryKey rk = Registry.Users.OpenSubKey(SubKeyName))
				{
					// Never saved: no section is inverted.
					Sections = Convert.ToByte(rk == null ? "0" : rk.GetValue("InvertSections", "0"));
					Regulator = Convert.ToBoolean(rk == null ? "False" : rk.GetValue("InvertRegulator", "False"));
				}
			}

			public static void SaveToRegistry(string SubKeyName)
			{
				using (RegistryKey rk = Registry.Users.CreateSubKey(SubKeyName))
				{
					rk.SetValue("InvertSections", Convert.ToString(Sections));
					rk.SetValue("InvertRegulator", Convert.ToString(Regulator));
				}
			}
		}

		public Max10SectConfMain()
		{
			BackColor = Color.Navy;
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(389, 122);
			AddKey("Invert", 3, Invert_Click);
			AddKey("Exit", 196, Exit_Click);
		}

		private void AddKey(string title, int x, EventHandler click)
		{
			TeclaConfIbTdLight key = new TeclaConfIbTdLight();
			key.Name = title;
			key.BackColor = Color.FromArgb(255, 255, 192);
			key.Title0Text = title;
			key.Title1Enabled = false;
			key.SetBounds(x, 3, 190, 116);
			key.Click += click;
			Controls.Add(key);
		}

		private void Invert_Click(object sender, EventArgs e)
		{
			Inversion.GetInfoFromRegistry(RegKey);
			_SelectInvertionSect.SelectModeWorkSect dialog = new _SelectInvertionSect.SelectModeWorkSect(BackInfoPilot.Idioma, Inversion.Sections, Inversion.Regulator);
			dialog.ShowDialog();
			// The dialog has no cancel: what it shows on closing is the choice.
			Inversion.Sections = dialog.ResuInvertSections;
			Inversion.Regulator = dialog.ResuInvertRegulator;
			dialog.Close();
			Inversion.SaveToRegistry(RegKey);
		}

		private void Exit_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
