using System;
using System.Drawing;
using System.Windows.Forms;
using _BackInfoPilot;
using _TeclaConfIbTdLight;

namespace _Max10SeedConfMain
{
	/// <summary>
	/// The antenna offset screen of the seed menu (full screen: Max10SeedConfMain hides its own page meanwhile).
	/// It edits BackInfoPilot.OffsetAntenaY, the antenna's offset (m) that MainForm hands to the
	/// virtual antenna; values beyond 10 m are refused, as MainForm would cut them to 10. Only the
	/// value in memory changes; Max10SeedConfMain saves it on exit.
	/// </summary>
	public class OffsetAntenna : Form
	{
		private const float MaxOffset = 10f;

		private readonly TeclaConfIbTdLight teclaOffset;

		public OffsetAntenna(int idioma)
		{
			BackColor = Color.Navy;
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(1022, 743);
			teclaOffset = PantallaTool.AddKey(this, "Offset", "m", 3, 3, Offset_Click);
			teclaOffset.Dato = BackInfoPilot.OffsetAntenaY.ToString("0.00");
			PantallaTool.AddKey(this, "Exit", "", 829, 624, Exit_Click);
		}

		private void Offset_Click(object sender, EventArgs e)
		{
			if (teclaOffset.EditNumber("0.00", teclaOffset.Dato))
			{
				float offset = Convert.ToSingle(teclaOffset.Dato);
				if (Math.Abs(offset) <= MaxOffset)
				{
					BackInfoPilot.OffsetAntenaY = offset;
				}
			}
			teclaOffset.Dato = BackInfoPilot.OffsetAntenaY.ToString("0.00");
		}

		private void Exit_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
