using System;
using System.Drawing;

namespace _TeclaConfIbTdCoLight
{
	/// <summary>
	/// Settings key with an icon: ImageIcono0, or ImageIcono1 while ImageIconoSelect is set, is
	/// drawn centred at ImageIconoY when ImageIconoEnabled.
	/// </summary>
	public class TeclaConfIbTdCoLight : _TeclaConfIbTdLight.TeclaConfIbTdLight
	{
		private Image imageIcono0;
		private Image imageIcono1;
		private bool imageIconoEnabled = true;
		private bool imageIconoSelect;
		private int imageIconoY;

		/// <summary>
		/// Each setter repaints, so a change shows without the caller invalidating.
		/// </summary>
		public Image ImageIcono0 { get { return imageIcono0; } set { imageIcono0 = value; Invalidate(); } }
		public Image ImageIcono1 { get { return imageIcono1; } set { imageIcono1 = value; Invalidate(); } }
		public bool ImageIconoEnabled { get { return imageIconoEnabled; } set { imageIconoEnabled = value; Invalidate(); } }
		public bool ImageIconoSelect { get { return imageIconoSelect; } set { imageIconoSelect = value; Invalidate(); } }
		public int ImageIconoY { get { return imageIconoY; } set { imageIconoY = value; Invalidate(); } }

		protected override void DrawExtra(Graphics g)
		{
			// The base is drawn first so the icon lies on top of it.
			base.DrawExtra(g);
			// A null in the chosen slot draws nothing; there is no fallback to the other image.
			Image icon = imageIconoSelect ? imageIcono1 : imageIcono0;
			if (imageIconoEnabled && icon != null)
			{
				// x uses integer division, e.g. width 100 and icon 33 give x 33. The icon is drawn
				// at its own size.
				g.DrawImage(icon, (Width - icon.Width) / 2, imageIconoY, icon.Width, icon.Height);
			}
		}
	}
}
