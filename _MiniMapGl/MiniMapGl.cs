using System;
using System.Drawing;
using System.Windows.Forms;
using TypesPoint;
using _OpenGLControl;
using _ShpAppJr;

namespace _MiniMapGl
{
	// The prescription minimap: the application map's zones coloured by dose, around the machine
	// when the map is referenced to the GPS (the view follows GpsX, GpsY at ShpAppJr.ZoomGrf) or
	// the whole map centred otherwise (at ShpAppJr.ZoomAllScreenStd). The machine mark sits at
	// PositionMachine; the keys and labels over it are its children.
	public class MiniMapGl : OpenGLControl
	{
		public float GpsX;
		public float GpsY;
		public float Angle;
		public float FactorUtm = 0.259512f;		// pixels per metre at zoom 1
		public Point PositionMachine;
		public bool ToReferenceToGps;

		public MiniMapGl()
		{
			_RenderingEngine.RenderingEngine.MiniMapCenterDosis = GetCenterDosis;
		}

		public float ZoomAllScreenStd
		{
			get { return ShpAppJr.ZoomAllScreenStd; }
			set { ShpAppJr.ZoomAllScreenStd = value; }
		}

		// The point of the map under PositionMachine, in the map's metres.
		public CPointF CenterPoint
		{
			get { return ToReferenceToGps ? new CPointF(GpsX, GpsY) : new CPointF(0f, 0f); }
		}

		// The dose under the minimap's centre (the set point in automatic dose mode); NaN off the
		// map.
		public float GetCenterDosis()
		{
			return ShpAppJr.GetDosisAt(CenterPoint);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			CPointF c = CenterPoint;
			float scale = FactorUtm * (ToReferenceToGps ? ShpAppJr.ZoomGrf : ShpAppJr.ZoomAllScreenStd);
			float min = ShpAppJr.InfoMap.DosisMin;
			float span = ShpAppJr.InfoMap.DosisMax - min;
			foreach (ShpAppJr.PolygonApp pol in ShpAppJr.ListPolygons)
			{
				if (pol.Points.Length < 3 || pol.Dosis == ShpAppJr.DosisNoColor)
				{
					continue;
				}
				PointF[] pts = new PointF[pol.Points.Length];
				for (int i = 0; i < pts.Length; i++)
				{
					// Screen Y grows downward, north upward (as CurvesJr Draw*Grf).
					pts[i] = new PointF((pol.Points[i].X - c.X) * scale + PositionMachine.X, (c.Y - pol.Points[i].Y) * scale + PositionMachine.Y);
				}
				// Low doses green, high doses red.
				float t = span > 0f ? (pol.Dosis - min) / span : 0.5f;
				using (Brush b = new SolidBrush(Color.FromArgb(200, (int)(255 * t), (int)(255 * (1f - t)), 0)))
				{
					e.Graphics.FillPolygon(b, pts);
				}
			}
			// The machine: a triangle at PositionMachine pointing along Angle (degrees from north).
			double a = Angle * Math.PI / 180d;
			PointF tip = new PointF(PositionMachine.X + (float)(Math.Sin(a) * 8d), PositionMachine.Y - (float)(Math.Cos(a) * 8d));
			PointF l = new PointF(PositionMachine.X + (float)(Math.Sin(a - 2.5d) * 6d), PositionMachine.Y - (float)(Math.Cos(a - 2.5d) * 6d));
			PointF r = new PointF(PositionMachine.X + (float)(Math.Sin(a + 2.5d) * 6d), PositionMachine.Y - (float)(Math.Cos(a + 2.5d) * 6d));
			e.Graphics.FillPolygon(Brushes.White, new PointF[] { tip, l, r });
		}
	}
}
