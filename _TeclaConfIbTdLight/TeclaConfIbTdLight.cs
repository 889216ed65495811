using System;
using System.Drawing;

namespace _TeclaConfIbTdLight
{
	/// <summary>
	/// The settings key of the seed configuration menu. Its titles are set by the menu from the
	/// light language texts. ModeEdit marks a key whose value is shown in an edit box.
	/// </summary>
	public class TeclaConfIbTdLight : _TeclaConfIbTd.TeclaConfIbTd
	{
		private bool modeEdit;

		public bool ModeEdit { get { return modeEdit; } set { modeEdit = value; Invalidate(); } }

		protected override void DrawExtra(Graphics g)
		{
			if (modeEdit)
			{
				g.FillRectangle(Brushes.White, 6, DatoY, Width - 12, DatoFont.Height);
			}
		}
	}
}
