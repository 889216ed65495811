using System;
using System.Drawing;
using System.Windows.Forms;
using _TeclaConfIbTdLight;

namespace _Max10SeedConfFabr
{
	/// <summary>
	/// The skeleton the service menus share (Max10SeedConfFabr, Max10SeedConfReventa, Max10SectConfMain): a navy box holding a row of 190x116
	/// keys, each named and titled by its entry, the box as wide as the row; Exit_Click closes it.
	/// </summary>
	public class ServiceMenu : Form
	{
		public ServiceMenu()
		{
			BackColor = Color.Navy;
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
		}

		/// <summary>Adds a key to the right of the others.</summary>
		protected void AddKey(string title, EventHandler click)
		{
			TeclaConfIbTdLight key = new TeclaConfIbTdLight();
			key.Name = title;
			key.BackColor = Color.FromArgb(255, 255, 192);
			key.Title0Text = title;
			key.Title1Enabled = false;
			key.SetBounds(3 + 193 * Controls.Count, 3, 190, 116);
			key.Click += click;
			Controls.Add(key);
			ClientSize = new Size(3 + 193 * Controls.Count, 122);
		}

		protected void Exit_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
