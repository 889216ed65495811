using System;
using System.Drawing;
using System.Windows.Forms;
using _BackInfoCanSteer;
using _GetStringIdioma;

namespace _PilotConfCanSteer
{
	/// <summary>
	/// Configuration of the CAN steering controller: loads BackInfoCanSteer from the given key,
	/// lets the operator switch the controller's demo mode and saves on exit. ResuDemoMode tells
	/// the caller that the demo mode changed, so it sends the demo command (MainForm.Steering OnConfigureClick).
	/// </summary>
	public class PilotConfCanSteer : Form
	{
		public bool ResuDemoMode;

		private string iniFile;

		private byte demoModeAtOpen;

		private Button demoButton;

		private Button exitButton;

		public PilotConfCanSteer()
		{
			InitializeComponent();
		}

		public void PilotConfCanSteerUpdate(string iniFile, int idioma)
		{
			this.iniFile = iniFile;
			BackInfoCanSteer.GetInfoFromRegistry(iniFile, false);
			demoModeAtOpen = BackInfoCanSteer.DemoMode;
			ResuDemoMode = false;
			ShowDemoMode();
		}

		private void ShowDemoMode()
		{
			demoButton.Text = "DEMO " + (BackInfoCanSteer.DemoMode == 1 ? "ON" : "OFF");
			demoButton.BackColor = BackInfoCanSteer.DemoMode == 1 ? Color.Orange : Color.FromArgb(255, 255, 192);
		}

		private void DemoButton_Click(object sender, EventArgs e)
		{
			BackInfoCanSteer.DemoMode = (byte)(BackInfoCanSteer.DemoMode == 1 ? 0 : 1);
			ShowDemoMode();
		}

		private void ExitButton_Click(object sender, EventArgs e)
		{
			BackInfoCanSteer.SaveToRegistry(iniFile);
			ResuDemoMode = BackInfoCanSteer.DemoMode != demoModeAtOpen;
			// Ends the dialog without disposing it: the main window keeps one instance and shows it again.
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			demoButton = new Button();
			exitButton = new Button();
			SuspendLayout();
			demoButton.Font = new Font("Arial", 14f, FontStyle.Bold);
			demoButton.SetBounds(3, 3, 200, 70);
			demoButton.Click += new EventHandler(DemoButton_Click);
			exitButton.BackColor = Color.FromArgb(255, 255, 192);
			exitButton.Font = new Font("Arial", 14f, FontStyle.Bold);
			exitButton.SetBounds(296, 3, 70, 70);
			exitButton.Text = "OK";
			exitButton.Click += new EventHandler(ExitButton_Click);
			BackColor = Color.Navy;
			ClientSize = new Size(372, 77);
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Controls.Add(demoButton);
			Controls.Add(exitButton);
			ResumeLayout(false);
		}
	}
}
