using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using TypesPoint;
using _OpenGL;

namespace _FlagGl
{
	// Flags the operator drops on the field (a stone, a wet patch...): their points in the job's
	// local frame, kept per job in <job>.flg in the job folder, and drawn on the 3D map as a base,
	// a mast and a banner facing the camera.
	public static class FlagGl
	{
		public static string PathWorks = "";
		public static float FactorScale = 1f;
		public static float AlfaBanderin = 1f;
		public static float AlfaBase = 1f;
		public static float AlfaMastil = 1f;
		public static Color ColorBanderin = Color.Red;
		public static Color ColorMastil = Color.Black;
		public static Color ColorBase = Color.Brown;

		public static List<CPointF> ListBanderas = new List<CPointF>();

		public static void SumarBandera(CPointF point)
		{
			ListBanderas.Add(point);
		}

		public static void ClearListBanderas()
		{
			ListBanderas.Clear();
		}

		private static string FileOf(string job)
		{
			return PathWorks + "\\" + job + ".flg";
		}

		// A new job starts with no flags and an empty flag file.
		public static void CreateNewWork(string job)
		{
			ListBanderas.Clear();
			SaveToFile1(job);
		}

		// The flag count, then X and Y of each flag (little-endian floats).
		public static void SaveToFile1(string job)
		{
			using (BinaryWriter w = new BinaryWriter(File.Create(FileOf(job))))
			{
				w.Write(ListBanderas.Count);
				foreach (CPointF p in ListBanderas)
				{
					w.Write(p.X);
					w.Write(p.Y);
				}
			}
		}

		// Reopening a job (MainForm OpenJob) reads its flags back; a job without a flag file has
		// none.
		public static void LoadFromFile1(string job)
		{
			ListBanderas.Clear();
			string file = FileOf(job);
			if (!File.Exists(file))
			{
				return;
			}
			using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
			{
				int count = r.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					ListBanderas.Add(new CPointF(r.ReadSingle(), r.ReadSingle()));
				}
			}
		}

		// Each flag seen from above: a square base, the mast laid across the heading and the banner
		// at its top, so it reads the same from the camera behind the machine. Sizes are
		// decimetres times FactorScale (0.1: metres).
		public static void DrawFlag(float heading)
		{
			if (ListBanderas.Count == 0)
			{
				return;
			}
			double rad = heading * Math.PI / 180d;
			float ax = (float)Math.Cos(rad) * 10f * FactorScale;		// across the heading
			float ay = -(float)Math.Sin(rad) * 10f * FactorScale;
			OpenGLES.gl.PushMatrix();
			OpenGl.Set2DTo3DMatrix();
			foreach (CPointF p in ListBanderas)
			{
				OpenGl.DrawLineAsPolygone(new CPointF[] { new CPointF(p.X - 3f * FactorScale, p.Y), new CPointF(p.X + 3f * FactorScale, p.Y) }, ColorBase, 6f * FactorScale, AlfaBase);
				OpenGl.DrawLineAsPolygone(new CPointF[] { p, new CPointF(p.X + ax * 2f, p.Y + ay * 2f) }, ColorMastil, 1f * FactorScale, AlfaMastil);
				OpenGl.DrawLineAsPolygone(new CPointF[] { new CPointF(p.X + ax, p.Y + ay), new CPointF(p.X + ax * 2f, p.Y + ay * 2f) }, ColorBanderin, 8f * FactorScale, AlfaBanderin);
			}
			OpenGLES.gl.PopMatrix();
		}
	}
}
