using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using TypesPoint;
using _OpenGL;

namespace _MapJobJr
{
	// The worked-area map of the job. While mapping is on (PlayMapeo), every new position of the
	// implement (PointCurrentRelative, metres in the job's local frame) paints one strip step per
	// section that is on: a quadrilateral from the previous position to this one, as wide as the
	// section. Consecutive steps of a section form one polygon; a section that goes off closes it.
	// A step whose centre lies on ground already worked is an overlap: it is drawn but not counted
	// in the area, and with automatic sections (ProcessSects.ModeAuto) it is not painted at all.
	// The lists are saved to and loaded from <job>.map in the job folder.
	public static class MapJobJr
	{
		public enum ModeAddPoint
		{
			Distance = 0,	// a new step once the implement has moved DistanceMinimumTwoPoint
			EachPoint = 1,	// a new step at every position received
		}

		public static class Setup
		{
			public static int AnticipoOnTimerMs;
			public static int AnticipoOffTimerMs;
			public static bool EnableAngularComponent;
			public static bool ToUseVirtualAntenna;
			public static ModeAddPoint ModeAddPoint1 = ModeAddPoint.Distance;
			public static float FactoOverlapNozzle;
			public static float DistanceBetweenNozzle;
			public static bool SectionsToUse;
		}

		public static class MainFileHeader
		{
			public static int TypeGuie;
			public static int OffsetSimulator;
			public static CPointD PointRef;		// job reference: X longitude, Y latitude
		}

		// Section states from the section control: bit i on = section i paints.
		public static class ProcessSects
		{
			public static bool ModeAuto;
			public static int SectionsMask = 255;

			public static void UpdateSectionsPaint(int mask)
			{
				SectionsMask = mask;
			}
		}

		public class PolygonWork
		{
			public int Section;
			public List<CPointF> Left = new List<CPointF>();	// edge points, one pair per position
			public List<CPointF> Right = new List<CPointF>();
			public List<bool> Overlap = new List<bool>();		// one flag per step (pairs - 1)
			public bool Active = true;							// near enough to be drawn
			public float MinX = float.MaxValue, MinY = float.MaxValue, MaxX = float.MinValue, MaxY = float.MinValue;

			public void AddPair(CPointF l, CPointF r)
			{
				Left.Add(l);
				Right.Add(r);
				MinX = Math.Min(MinX, Math.Min(l.X, r.X));
				MinY = Math.Min(MinY, Math.Min(l.Y, r.Y));
				MaxX = Math.Max(MaxX, Math.Max(l.X, r.X));
				MaxY = Math.Max(MaxY, Math.Max(l.Y, r.Y));
			}
		}

		// Beyond this many stored points the map stops growing (MainForm stops the work and
		// warns once).
		public const int MaxPointsMap = 400000;

		public static string PathWorks = "";
		public static float WidthWork = 1f;
		public static float ZoomGeneral;
		public static bool ToReferenceToGps;
		public static float DesDistanceRectToPoint;
		public static float DistanceMinimumTwoPoint = 0.5f;
		public static float DistanceMaximumTwoPoint = 50f;
		public static Color ColorNoOverlap = Color.Green;
		public static Color ColorPolygonInProcess = Color.YellowGreen;
		public static float FactorOverlap;
		public static float FactorAjusteDiscriminacion = 1f;
		public static bool EnableAllScreen = true;
		public static float Alfa = 0.5f;
		public static int TypeOfZolapamiento;
		public static float DesAngular;
		public static bool SectionsEnablePaint;
		public static bool MapJobEnableMarkAnticipo;
		public static int SpAnAverageCount = 1;
		public static int TrajectoryAverageCount;
		public static float FactorAjustmentSpeedAngular = 1f;

		public static bool PlayMapeo;
		public static bool NewDataWasAdded;
		public static bool LimitCapacityReached;
		public static float Hectareas;				// worked area in m2
		public static float SpeedAngularFromMap;
		public static int DiscrPolygonActives;
		public static int DiscrPolygonAll;

		public static List<PolygonWork> ListPolygons = new List<PolygonWork>();
		public static List<CPointF> ListPointsHead = new List<CPointF>();

		private static string jobName;
		private static float[] sectLeft = new float[0];		// lateral span of each section,
		private static float[] sectRight = new float[0];	// metres to the right of the centre
		private static PolygonWork[] inProcess = new PolygonWork[1];
		private static bool havePrev;
		private static CPointF prevPoint;
		private static CPointF pointCurrent;
		private static float driftEast, driftNorth;
		private static readonly Queue<float> angularSamples = new Queue<float>();

		public static CPointF PointCurrentRelative
		{
			get { return pointCurrent; }
			set
			{
				pointCurrent = value;
				AddPoint(value);
			}
		}

		// Sections laid side by side, section 0 on the left, centred on the implement.
		public static void UpdateSectionsLists(int count, float[] lengths)
		{
			count = Math.Max(0, Math.Min(count, lengths == null ? 0 : lengths.Length));
			float total = 0f;
			for (int i = 0; i < count; i++)
			{
				total += lengths[i];
			}
			sectLeft = new float[count];
			sectRight = new float[count];
			float x = -total / 2f;
			for (int i = 0; i < count; i++)
			{
				sectLeft[i] = x;
				x += lengths[i];
				sectRight[i] = x;
			}
			inProcess = new PolygonWork[Math.Max(1, count)];
		}

		public static void UpdateSpeeds(float speedValue, float speedAngular, float azimuth)
		{
			// The strips follow the positions themselves, so the speed and the azimuth are not kept.
			// The angular speed shown in the test panel is the mean of the last SpAnAverageCount
			// values, scaled by the map's adjustment factor.
			angularSamples.Enqueue(speedAngular * FactorAjustmentSpeedAngular);
			while (angularSamples.Count > Math.Max(1, SpAnAverageCount))
			{
				angularSamples.Dequeue();
			}
			float sum = 0f;
			foreach (float v in angularSamples)
			{
				sum += v;
			}
			SpeedAngularFromMap = sum / angularSamples.Count;
		}

		private static void AddPoint(CPointF p)
		{
			if (!PlayMapeo)
			{
				CloseInProcess();
				havePrev = false;
				return;
			}
			if (!havePrev)
			{
				prevPoint = p;
				havePrev = true;
				return;
			}
			float d = Distance(prevPoint, p);
			if (d <= 0f || (Setup.ModeAddPoint1 == ModeAddPoint.Distance && d < DistanceMinimumTwoPoint))
			{
				return;
			}
			// A jump longer than DistanceMaximumTwoPoint is a GPS gap, not worked ground: the
			// polygons end and painting restarts from the new position.
			if (DistanceMaximumTwoPoint > 0f && d > DistanceMaximumTwoPoint)
			{
				CloseInProcess();
				prevPoint = p;
				return;
			}
			if (LimitCapacityReached)
			{
				return;
			}
			AddStep(prevPoint, p);
			prevPoint = p;
			NewDataWasAdded = true;
			LimitCapacityReached = CountPointMap() >= MaxPointsMap;
		}

		private static void AddStep(CPointF a, CPointF b)
		{
			float len = Distance(a, b);
			// Unit vector to the right of the travel direction.
			float nx = (b.Y - a.Y) / len;
			float ny = -(b.X - a.X) / len;
			// Without section control the whole working width paints as one section.
			bool sections = Setup.SectionsToUse && sectLeft.Length > 0;
			float[] left = sections ? sectLeft : new float[] { -WidthWork / 2f };
			float[] right = sections ? sectRight : new float[] { WidthWork / 2f };
			for (int i = 0; i < left.Length; i++)
			{
				if (sections && ((ProcessSects.SectionsMask >> i) & 1) == 0)
				{
					inProcess[i] = null;
					continue;
				}
				CPointF la = Offset(a, nx, ny, left[i]);
				CPointF ra = Offset(a, nx, ny, right[i]);
				CPointF lb = Offset(b, nx, ny, left[i]);
				CPointF rb = Offset(b, nx, ny, right[i]);
				CPointF centre = new CPointF((la.X + rb.X) / 2f, (la.Y + rb.Y) / 2f);
				PolygonWork pol = inProcess[i];
				bool overlap = IsWorked(centre, pol);
				if (overlap && ProcessSects.ModeAuto)
				{
					inProcess[i] = null;
					continue;
				}
				if (pol == null)
				{
					pol = new PolygonWork();
					pol.Section = i;
					pol.AddPair(la, ra);
					ListPolygons.Add(pol);
					inProcess[i] = pol;
				}
				pol.AddPair(lb, rb);
				pol.Overlap.Add(overlap);
			}
		}

		// Whether p lies in a step already painted, leaving out the last step of the polygon that
		// is being extended (the new step always touches it).
		private static bool IsWorked(CPointF p, PolygonWork current)
		{
			foreach (PolygonWork pol in ListPolygons)
			{
				if (p.X < pol.MinX || p.X > pol.MaxX || p.Y < pol.MinY || p.Y > pol.MaxY)
				{
					continue;
				}
				int steps = pol.Left.Count - 1;
				if (pol == current)
				{
					steps--;
				}
				for (int k = 0; k < steps; k++)
				{
					if (InQuad(p, pol.Left[k], pol.Right[k], pol.Right[k + 1], pol.Left[k + 1]))
					{
						return true;
					}
				}
			}
			return false;
		}

		private static bool InQuad(CPointF p, CPointF a, CPointF b, CPointF c, CPointF d)
		{
			CPointF[] q = new CPointF[] { a, b, c, d };
			bool inside = false;
			for (int i = 0, j = 3; i < 4; j = i++)
			{
				if (((q[i].Y > p.Y) != (q[j].Y > p.Y)) &&
					(p.X < (q[j].X - q[i].X) * (p.Y - q[i].Y) / (q[j].Y - q[i].Y) + q[i].X))
				{
					inside = !inside;
				}
			}
			return inside;
		}

		private static CPointF Offset(CPointF p, float nx, float ny, float d)
		{
			return new CPointF(p.X + nx * d, p.Y + ny * d);
		}

		private static float Distance(CPointF a, CPointF b)
		{
			float dx = b.X - a.X;
			float dy = b.Y - a.Y;
			return (float)Math.Sqrt(dx * dx + dy * dy);
		}

		private static void CloseInProcess()
		{
			for (int i = 0; i < inProcess.Length; i++)
			{
				inProcess[i] = null;
			}
		}

		// Area of the steps that are not overlaps, in m2 (MainForm divides by 10000 for hectares).
		public static void UpdateHectares()
		{
			double area = 0d;
			foreach (PolygonWork pol in ListPolygons)
			{
				for (int k = 0; k < pol.Overlap.Count; k++)
				{
					if (!pol.Overlap[k])
					{
						area += QuadArea(pol.Left[k], pol.Right[k], pol.Right[k + 1], pol.Left[k + 1]);
					}
				}
			}
			Hectareas = (float)area;
		}

		private static double QuadArea(CPointF a, CPointF b, CPointF c, CPointF d)
		{
			double s = (a.X * b.Y - b.X * a.Y) + (b.X * c.Y - c.X * b.Y) + (c.X * d.Y - d.X * c.Y) + (d.X * a.Y - a.X * d.Y);
			return Math.Abs(s) / 2d;
		}

		public static void ClearHectares()
		{
			Hectareas = 0f;
		}

		public static int CountPointMap()
		{
			int count = ListPointsHead.Count;
			foreach (PolygonWork pol in ListPolygons)
			{
				count += pol.Left.Count * 2;
			}
			return count;
		}

		// Only polygons near the implement are drawn unless the whole screen is asked for; the
		// radius grows with the camera height.
		public static void UpdateDiscriminate()
		{
			float radius = ZoomGeneral * FactorAjusteDiscriminacion;
			int actives = 0;
			foreach (PolygonWork pol in ListPolygons)
			{
				pol.Active = EnableAllScreen ||
					(pointCurrent.X > pol.MinX - radius && pointCurrent.X < pol.MaxX + radius &&
					 pointCurrent.Y > pol.MinY - radius && pointCurrent.Y < pol.MaxY + radius);
				if (pol.Active)
				{
					actives++;
				}
			}
			DiscrPolygonActives = actives;
			DiscrPolygonAll = ListPolygons.Count;
		}

		// The drift is absolute: moving to a new drift shifts the stored map by the difference, so
		// the worked area stays under the shifted guide.
		public static void UpdateDrift(bool enable, float east, float north, bool reapply)
		{
			if (!enable)
			{
				return;
			}
			float dx = east - driftEast;
			float dy = north - driftNorth;
			driftEast = east;
			driftNorth = north;
			foreach (PolygonWork pol in ListPolygons)
			{
				List<CPointF> l = pol.Left, r = pol.Right;
				pol.Left = new List<CPointF>();
				pol.Right = new List<CPointF>();
				pol.MinX = pol.MinY = float.MaxValue;
				pol.MaxX = pol.MaxY = float.MinValue;
				for (int k = 0; k < l.Count; k++)
				{
					pol.AddPair(new CPointF(l[k].X + dx, l[k].Y + dy), new CPointF(r[k].X + dx, r[k].Y + dy));
				}
			}
			for (int k = 0; k < ListPointsHead.Count; k++)
			{
				ListPointsHead[k] = new CPointF(ListPointsHead[k].X + dx, ListPointsHead[k].Y + dy);
			}
		}

		// A newly loaded guide starts without drift: the map stays where it is.
		public static void ResetDrift()
		{
			driftEast = 0f;
			driftNorth = 0f;
		}

		public static void ClearAllLists()
		{
			ListPolygons.Clear();
			ListPointsHead.Clear();
			CloseInProcess();
			havePrev = false;
			LimitCapacityReached = false;
			DiscrPolygonActives = 0;
			DiscrPolygonAll = 0;
		}

		public static void CreateNewWork(string job, CPointD pointRef)
		{
			jobName = job;
			ClearAllLists();
			MainFileHeader.PointRef = pointRef;
			MainFileHeader.OffsetSimulator = 0;
			Hectareas = 0f;
			ResetDrift();
			SaveListsToFileV1(true);
		}

		// Saves the map and empties it; the job stays the one written to.
		public static void CloseMap()
		{
			if (jobName != null)
			{
				SaveListsToFileV1(true);
			}
			ClearAllLists();
		}

		private static string FileOf(string job)
		{
			return PathWorks + "\\" + job + ".map";
		}

		private const int FileMagic = 0x3156_4A4D;		// "MJV1"

		// Every caller passes true; the map is always written whole.
		public static void SaveListsToFileV1(bool all)
		{
			if (jobName == null)
			{
				return;
			}
			using (BinaryWriter w = new BinaryWriter(File.Create(FileOf(jobName))))
			{
				w.Write(FileMagic);
				w.Write(MainFileHeader.TypeGuie);
				w.Write(MainFileHeader.OffsetSimulator);
				w.Write(MainFileHeader.PointRef.X);
				w.Write(MainFileHeader.PointRef.Y);
				w.Write(driftEast);
				w.Write(driftNorth);
				w.Write(ListPolygons.Count);
				foreach (PolygonWork pol in ListPolygons)
				{
					w.Write(pol.Section);
					w.Write(pol.Left.Count);
					for (int k = 0; k < pol.Left.Count; k++)
					{
						w.Write(pol.Left[k].X);
						w.Write(pol.Left[k].Y);
						w.Write(pol.Right[k].X);
						w.Write(pol.Right[k].Y);
					}
					for (int k = 0; k < pol.Overlap.Count; k++)
					{
						w.Write(pol.Overlap[k]);
					}
				}
				w.Write(ListPointsHead.Count);
				foreach (CPointF p in ListPointsHead)
				{
					w.Write(p.X);
					w.Write(p.Y);
				}
			}
		}

		// Loads <job>.map and makes it the job written to. False when the file is missing or is
		// not a map of this version; the lists are then left empty.
		public static bool LoadListsFromFileV1(string job)
		{
			jobName = job;
			ClearAllLists();
			ResetDrift();
			string file = FileOf(job);
			if (!File.Exists(file))
			{
				return false;
			}
			try
			{
				using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
				{
					if (r.ReadInt32() != FileMagic)
					{
						return false;
					}
					MainFileHeader.TypeGuie = r.ReadInt32();
					MainFileHeader.OffsetSimulator = r.ReadInt32();
					MainFileHeader.PointRef = new CPointD(r.ReadDouble(), r.ReadDouble());
					driftEast = r.ReadSingle();
					driftNorth = r.ReadSingle();
					int count = r.ReadInt32();
					for (int i = 0; i < count; i++)
					{
						PolygonWork pol = new PolygonWork();
						pol.Section = r.ReadInt32();
						int pairs = r.ReadInt32();
						for (int k = 0; k < pairs; k++)
						{
							pol.AddPair(new CPointF(r.ReadSingle(), r.ReadSingle()), new CPointF(r.ReadSingle(), r.ReadSingle()));
						}
						for (int k = 0; k < pairs - 1; k++)
						{
							pol.Overlap.Add(r.ReadBoolean());
						}
						ListPolygons.Add(pol);
					}
					int head = r.ReadInt32();
					for (int k = 0; k < head; k++)
					{
						ListPointsHead.Add(new CPointF(r.ReadSingle(), r.ReadSingle()));
					}
				}
			}
			catch (EndOfStreamException)
			{
				ClearAllLists();
				return false;
			}
			UpdateHectares();
			LimitCapacityReached = CountPointMap() >= MaxPointsMap;
			return true;
		}

		// Each polygon is drawn as its centre line, as wide as its section, translucent (Alfa), so
		// ground painted twice shows darker. Polygons still growing use ColorPolygonInProcess.
		public static void DrawAllPolygones()
		{
			OpenGLES.gl.PushMatrix();
			OpenGl.Set2DTo3DMatrix();
			foreach (PolygonWork pol in ListPolygons)
			{
				if (!pol.Active || pol.Left.Count < 2)
				{
					continue;
				}
				CPointF[] centre = new CPointF[pol.Left.Count];
				for (int k = 0; k < centre.Length; k++)
				{
					centre[k] = new CPointF((pol.Left[k].X + pol.Right[k].X) / 2f, (pol.Left[k].Y + pol.Right[k].Y) / 2f);
				}
				Color color = Array.IndexOf(inProcess, pol) >= 0 ? ColorPolygonInProcess : ColorNoOverlap;
				OpenGl.DrawLineAsPolygone(centre, color, Distance(pol.Left[0], pol.Right[0]), Alfa);
			}
			OpenGLES.gl.PopMatrix();
		}
	}
}
