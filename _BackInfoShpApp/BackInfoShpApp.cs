using System;
using Microsoft.Win32;
using _RegistryHelper;

namespace _BackInfoShpApp
{
	/// <summary>
	/// Settings of the application (prescription) map that MainForm.Configuration hands to ShpAppJr. Callers give
	/// no key, so the subkey is fixed, as in BackInfoSeed.
	/// </summary>
	public static class BackInfoShpApp
	{
		public static int ColumnaDosis; // Columna de la dosis en la tabla del mapa
		public static float DosisNoColor; // Dosis que se dibuja sin color
		public static float MaxDistanceToDrawStop; // m

		private const string SubKeyName = "Software\\BackInfoShpApp\\Data";

		/// <summary>
		/// A missing subkey or a value that does not parse gives factory values, written back so
		/// the next load finds a complete subkey.
		/// </summary>
		public static void GetInfoFromRegistry()
		{
			try
			{
				RegistryKey rk = Registry.Users;
				rk = rk.OpenSubKey(SubKeyName);
				// Values missing from the key keep their factory value (RegistryHelper).
				ValoresFabrica();
				RegistryHelper.LoadFields(rk, typeof(BackInfoShpApp), null, "");
				rk.Close();
			}
			catch
			{
				ValoresFabrica();
				SaveToRegistry();
			}
		}

		public static void SaveToRegistry()
		{
			RegistryHelper.SaveStore(SubKeyName, typeof(BackInfoShpApp), null);
		}

		public static void ValoresFabrica()
		{
			ColumnaDosis = 0;
			DosisNoColor = 0f;
			MaxDistanceToDrawStop = 5000f;
		}
	}
}
