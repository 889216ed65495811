/*
 * Builds a dialog of ten toggle keys, each flipping one static flag on BackInfoPilot, plus an OK
 * key. Every key's click handler negates its flag and then calls Changed, which refreshes the key
 * captions and saves BackInfoPilot under the key given to the constructor. The constructor stores
 * that key and builds the controls before the first caption refresh, because the captions are
 * written onto buttons that exist only after InitializeComponent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace _OtherConfPilot
{
   /// <summary>
   /// The missing half of the "other settings" dialog: one toggle key per BackInfoPilot flag that
   /// UpdateEnableButtonsText captions. The main window saves BackInfoPilot under the key it passes
   /// before opening this and reloads it after closing (MainForm.Commands OnNewJobClick), so each toggle is
   /// saved under that key at once, or the reload would undo it.
   /// </summary>
   public partial class OtherConfPilot
   {
      /// <summary>
      /// Set once in the constructor and used by every save in Changed.
      /// </summary>
      private string registryKey;
      private Button ec;
      private Button eb;
      private Button ei;
      private Button es;
      private Button gk;
      private Button ea;
      private Button hs;
      private Button hr;
      private Button ht;
      private Button ie;
      private Button exit;

      public OtherConfPilot(string registryKey)
      {
         this.registryKey = registryKey;
         InitializeComponent();
         // Captions can be set only now, after InitializeComponent has created the keys they go
         // on.
         UpdateEnableButtonsText();
      }

      private void InitializeComponent()
      {
         // Each key sits next to a label that names its flag (the language file has no text for
         // them); the flag names are the settings' own names.
         ec = AddToggle(0, "EnableInfoFabricante", ec_Click);
         eb = AddToggle(1, "EnableKeyOtherConf", eb_Click);
         ei = AddToggle(2, "EnableKeyTestSensor", ei_Click);
         es = AddToggle(3, "EnablePanelCorteVirtualInfoTest", es_Click);
         gk = AddToggle(4, "EnableInfoThread", gk_Click);
         ea = AddToggle(5, "EnableInfoSaveFile", ea_Click);
         hs = AddToggle(6, "PanelsEnable.ControlGuie", hs_Click);
         hr = AddToggle(7, "PanelsEnable.LogTest", hr_Click);
         ht = AddToggle(8, "PanelsEnable.SimulatorSteer", ht_Click);
         ie = AddToggle(9, "PanelsEnable.PatronGuiadoCurves", ie_Click);
         exit = new Button();
         exit.Name = "exit";
         exit.Text = "OK";
         exit.Font = new Font("Arial", 14F, FontStyle.Bold);
         exit.BackColor = Color.FromArgb(255, 255, 192);
         exit.SetBounds(330, 410, 140, 50);
         exit.Click += new EventHandler(exit_Click);
         Controls.Add(exit);
         BackColor = Color.Navy;
         ClientSize = new Size(800, 470);
         ControlBox = false;
         FormBorderStyle = FormBorderStyle.FixedDialog;
         StartPosition = FormStartPosition.CenterScreen;
         Name = "OtherConfPilot";
      }

      // Two columns of five: a label with the flag's name and its key.
      private Button AddToggle(int index, string flag, EventHandler click)
      {
         // Indices 0–4 fill the left column and 5–9 the right one. For example, index 7 gives x =
         // 10 + 1*395 = 405 and y = 10 + 2*78 = 166, so its key starts at x = 640.
         int x = 10 + (index / 5) * 395;
         int y = 10 + (index % 5) * 78;
         Label label = new Label();
         label.Text = flag;
         label.ForeColor = Color.White;
         label.Font = new Font("Arial", 10F, FontStyle.Bold);
         label.SetBounds(x, y, 230, 60);
         label.TextAlign = ContentAlignment.MiddleLeft;
         Controls.Add(label);
         Button key = new Button();
         key.Name = flag;
         key.Font = new Font("Arial", 12F, FontStyle.Bold);
         key.BackColor = Color.FromArgb(255, 255, 192);
         key.SetBounds(x + 235, y, 145, 60);
         // The handler passed in decides which flag this key flips, so the flag name and handler
         // must match in the call from InitializeComponent.
         key.Click += click;
         Controls.Add(key);
         return key;
      }

      private void Changed()
      {
         // Every toggle refreshes the captions and then saves under registryKey, so the stored
         // copy matches what the keys show.
         UpdateEnableButtonsText();
         _BackInfoPilot.BackInfoPilot.SaveToRegistry(registryKey);
      }

      /// <summary>
      /// Each handler negates one flag, so a second click restores it, and every handler ends in
      /// Changed.
      /// </summary>
      private void ec_Click(object sender, EventArgs e) { _BackInfoPilot.BackInfoPilot.EnableInfoFabricante = !_BackInfoPilot.BackInfoPilot.EnableInfoFabricante; Changed(); }
      private void eb_Click(object sender, EventArgs e) { _BackInfoPilot.BackInfoPilot.EnableKeyOtherConf = !_BackInfoPilot.BackInfoPilot.EnableKeyOtherConf; Changed(); }
      private void ei_Click(object sender, EventArgs e) { _BackInfoPilot.BackInfoPilot.EnableKeyTestSensor = !_BackInfoPilot.BackInfoPilot.EnableKeyTestSensor; Changed(); }
      private void es_Click(object sender, EventArgs e) { _BackInfoPilot.BackInfoPilot.EnablePanelCorteVirtualInfoTest = !_BackInfoPilot.BackInfoPilot.EnablePanelCorteVirtualInfoTest; Changed(); }
      private void gk_Click(object sender, EventArgs e) { _BackInfoPilot.BackInfoPilot.EnableInfoThread = !_BackInfoPilot.BackInfoPilot.EnableInfoThread; Changed(); }
      private void ea_Click(object sender, EventArgs e) { _BackInfoPilot.BackInfoPilot.EnableInfoSaveFile = !_BackInfoPilot.BackInfoPilot.EnableInfoSaveFile; Changed(); }
      private void hs_Click(object sender, EventArgs e) { _BackInfoPilot.BackInfoPilot.PanelsEnable.ControlGuie = !_BackInfoPilot.BackInfoPilot.PanelsEnable.ControlGuie; Changed(); }
      private void hr_Click(object sender, EventArgs e) { _BackInfoPilot.BackInfoPilot.PanelsEnable.LogTest = !_BackInfoPilot.BackInfoPilot.PanelsEnable.LogTest; Changed(); }
      private void ht_Click(object sender, EventArgs e) { _BackInfoPilot.BackInfoPilot.PanelsEnable.SimulatorSteer = !_BackInfoPilot.BackInfoPilot.PanelsEnable.SimulatorSteer; Changed(); }
      private void ie_Click(object sender, EventArgs e) { _BackInfoPilot.BackInfoPilot.PanelsEnable.PatronGuiadoCurves = !_BackInfoPilot.BackInfoPilot.PanelsEnable.PatronGuiadoCurves; Changed(); }

      private void exit_Click(object sender, EventArgs e)
      {
         // Nothing is saved here, because each flag was already saved when it was toggled.
         Close();
      }
   }
}
