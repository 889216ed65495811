using System;
using _BackInfoPilot;
using _Max10SeedConfFabr;

namespace _Max10SeedConfReventa
{
	/// <summary>
	/// The reseller seed menu, opened by Max10SeedConfMain behind the service password: the seed map colour
	/// ranges (SeedSelectRangeColor) and the module parameters (SeedConfModulo). What the module dialog asks for (sync, check
	/// info, feedback check) is handed back in Resu, which Max10SeedConfMain copies into its own Resu after the
	/// menu closes.
	/// </summary>
	public class Max10SeedConfReventa : ServiceMenu
	{
		/// <summary>The requests of the last showing (cleared by Max10SeedConfReventaUpdate).</summary>
		public static class Resu
		{
			public static bool SeedSyncro;
			public static bool SeedCheckInfo;
			public static bool SeedFeedback;
		}

		public Max10SeedConfReventa()
		{
			AddKey("Colors", Colors_Click);
			AddKey("Module", Module_Click);
			AddKey("Exit", Exit_Click);
		}

		/// <summary>Called by Max10SeedConfMain before each showing; Max10SeedConfMain has just saved the settings.</summary>
		public void Max10SeedConfReventaUpdate()
		{
			Resu.SeedSyncro = false;
			Resu.SeedCheckInfo = false;
			Resu.SeedFeedback = false;
		}

		private void Colors_Click(object sender, EventArgs e)
		{
			_SeedSelectRangeColor.SeedSelectRangeColor dialog = new _SeedSelectRangeColor.SeedSelectRangeColor();
			dialog.ShowDialog();
			dialog.Close();
		}

		private void Module_Click(object sender, EventArgs e)
		{
			_SeedConfModulo.SeedConfModulo dialog = new _SeedConfModulo.SeedConfModulo(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed, BackInfoPilot.Idioma);
			dialog.ShowDialog();
			// The module dialog only ever raises its flags, so they are only raised here too.
			Resu.SeedSyncro |= dialog.ResuSyncro;
			Resu.SeedCheckInfo |= dialog.ResuCheckInfo;
			Resu.SeedFeedback |= dialog.ResuFeedback;
			dialog.Close();
		}
	}
}
