/*
 * Shows whether each of nine static flags is on by writing "Habilitado" or "Deshabilitado" into
 * the text of one control per flag. Six flags are read from _BackInfoPilot.BackInfoPilot and three
 * from its PanelsEnable member. The flags are only read here, so the texts match the flags as of
 * the latest call.
 */
using System.Windows.Forms;
namespace _OtherConfPilot
{
   public partial class OtherConfPilot : System.Windows.Forms.Form {

      /// <summary>
      /// Each control is cast to Control only to set Text. A true flag gives "Habilitado" and a
      /// false one "Deshabilitado"; for example, EnableKeyOtherConf false leaves eb reading
      /// "Deshabilitado".
      /// </summary>
      private void UpdateEnableButtonsText()
			{
         if ( _BackInfoPilot.BackInfoPilot.EnableInfoFabricante  )
				{
               ((Control)ec).Text = "Habilitado";
            }
				else
				{
               ((Control)ec).Text = "Deshabilitado";
            }

         if ( _BackInfoPilot.BackInfoPilot.EnableKeyOtherConf  )
				{
               ((Control)eb).Text = "Habilitado";
            }
				else
				{
               ((Control)eb).Text = "Deshabilitado";
            }

         if ( _BackInfoPilot.BackInfoPilot.EnableKeyTestSensor  )
				{
               ((Control)ei).Text = "Habilitado";
            }
				else
				{
               ((Control)ei).Text = "Deshabilitado";
            }

         if ( _BackInfoPilot.BackInfoPilot.EnablePanelCorteVirtualInfoTest  )
				{
               ((Control)es).Text = "Habilitado";
            }
				else
				{
               ((Control)es).Text = "Deshabilitado";
            }

         if ( _BackInfoPilot.BackInfoPilot.EnableInfoThread  )
				{
               ((Control)gk).Text = "Habilitado";
            }
				else
				{
               ((Control)gk).Text = "Deshabilitado";
            }

         if ( _BackInfoPilot.BackInfoPilot.EnableInfoSaveFile  )
				{
               ((Control)ea).Text = "Habilitado";
            }
				else
				{
               ((Control)ea).Text = "Deshabilitado";
            }

         // From here on the flags come from PanelsEnable rather than from BackInfoPilot directly,
         // with the same true/false mapping.
         if ( _BackInfoPilot.BackInfoPilot.PanelsEnable.ControlGuie  )
				{
               ((Control)hs).Text = "Habilitado";
            }
				else
				{
               ((Control)hs).Text = "Deshabilitado";
            }

         if ( _BackInfoPilot.BackInfoPilot.PanelsEnable.LogTest  )
				{
               ((Control)hr).Text = "Habilitado";
            }
				else
				{
               ((Control)hr).Text = "Deshabilitado";
            }

         if ( _BackInfoPilot.BackInfoPilot.PanelsEnable.SimulatorSteer  )
				{
               ((Control)ht).Text = "Habilitado";
            }
				else
				{
               ((Control)ht).Text = "Deshabilitado";
            }
         // Each flag drives exactly one control, so a new flag needs its own block and its own
         // control.
         if ( _BackInfoPilot.BackInfoPilot.PanelsEnable.PatronGuiadoCurves  )
				{
               ((Control)ie).Text = "Habilitado";
            }
				else
				{
               ((Control)ie).Text = "Deshabilitado";
            }

         }

   

	}

}
