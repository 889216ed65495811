using System;
using Microsoft.Win32;
using _BackInfoPilot;
using _Max10SeedConfFabr;

namespace _Max10SectConfMain
{
	/// <summary>
	/// The sections menu: the inversion of each section output and of the regulator output (SelectModeWorkSect
	/// SelectModeWorkSect). Its result is kept in the settings (Inversion, saved under the same
	/// registry key as BackInfoPilot, the main window's) and read back on the next opening.
	/// </summary>
	public class Max10SectConfMain : ServiceMenu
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
			AddKey("Invert", Invert_Click);
			AddKey("Exit", Exit_Click);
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
	}
}
