using System;
using System.Drawing;
using TypesPoint;
using _OpenGL;

namespace _MachineGl
{
	// The machine on the 3D map: the tractor, the heading triangle and the implement bar across
	// the working width, the bar split into its sections (alternating colours A and B) when
	// sections are in use.
	public static class MachineGl
	{
		public static float AnchoLabor = 1f;
		public static Color ColorTractor = Color.Red;
		public static Color ColorTriangle = Color.Yellow;
		public static Color ColorBarA = Color.Gray;
		public static Color ColorBarB = Color.DarkGray;
		public static float AlfaTractor = 1f;
		public static float AlfaTriangle = 1f;
		public static float AlfaBar = 1f;
		public static bool SectionsToUse;

		private static float[] sectionsLength = new float[0];
		private static bool loaded;

		public static void SectionsUpdateLists(int count, float[] lengths)
		{
			sectionsLength = new float[Math.Max(0, Math.Min(count, lengths == null ? 0 : lengths.Length))];
			Array.Copy(lengths ?? new float[0], sectionsLength, sectionsLength.Length);
		}

		// The render thread calls this once before its first frame.
		public static void LoadMachine()
		{
			loaded = true;
		}

		// (x, y): the implement point; headingBar: the implement's heading; heading: the
		// tractor's (they differ when the implement follows on a turn), degrees from north.
		public static void DrawMachine(float x, float y, float headingBar, float heading)
		{
			if (!loaded)
			{
				return;
			}
			CPointF p = new CPointF(x, y);
			CPointF ahead = Along(p, heading, 3f);
			OpenGLES.gl.PushMatrix();
			OpenGl.Set2DTo3DMatrix();
			OpenGl.DrawLineAsPolygone(new CPointF[] { Along(p, heading, 1f), Along(p, heading, 4f) }, ColorTractor, 2f, AlfaTractor);
			OpenGl.DrawLineAsPolygone(new CPointF[] { ahead, Along(p, heading, 5f) }, ColorTriangle, 1f, AlfaTriangle);
			float left = -AnchoLabor / 2f;
			if (SectionsToUse && sectionsLength.Length > 0)
			{
				for (int i = 0; i < sectionsLength.Length; i++)
				{
					DrawBar(p, headingBar, left, left + sectionsLength[i], (i % 2) == 0 ? ColorBarA : ColorBarB);
					left += sectionsLength[i];
				}
			}
			else
			{
				DrawBar(p, headingBar, left, -left, ColorBarA);
			}
			OpenGLES.gl.PopMatrix();
		}

		private static void DrawBar(CPointF p, float heading, float from, float to, Color color)
		{
			OpenGl.DrawLineAsPolygone(new CPointF[] { Along(p, heading + 90f, from), Along(p, heading + 90f, to) }, color, 0.3f, AlfaBar);
		}

		private static CPointF Along(CPointF p, float headingDeg, float d)
		{
			double rad = headingDeg * Math.PI / 180d;
			return new CPointF(p.X + (float)(Math.Sin(rad) * d), p.Y + (float)(Math.Cos(rad) * d));
		}
	}
}
