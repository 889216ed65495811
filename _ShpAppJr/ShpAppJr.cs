using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using TypesPoint;
using _GnssUtils;

namespace _ShpAppJr
{
	// The application (prescription) map: an Esri shapefile of polygons in longitude/latitude, each
	// with its dose in the attribute column DosisCol. The polygons are kept in metres (east, north)
	// from a reference: the job's GPS reference when the map is referenced to the GPS, so that it
	// lies under the machine's positions, or else the map's own central point. The minimap
	// (MiniMapGl) draws them and reads the dose under its centre.
	public static class ShpAppJr
	{
		public class PolygonApp
		{
			public CPointF[] Points;
			public float Dosis;
		}

		public static class InfoMap
		{
			public static CPointD PointCentralGrade;	// centre of the map: X longitude, Y latitude
			public static float DosisMin;
			public static float DosisMax;
		}

		public static string PathWorks = "";
		public static Size SizeImage = new Size(247, 222);
		public static int DosisCol;
		public static float ZoomGrf = 1f;
		public static bool ToReferenceToGps;
		public static bool ToReferenceToCentro = true;
		public static float DosisNoColor;
		public static float MaxDistanceToDraw;
		// Zoom that fits the whole map in SizeImage (same pixel factor as the minimap, 0.259512 px/m
		// at zoom 1).
		public static float ZoomAllScreenStd = 1f;

		public static List<PolygonApp> ListPolygons = new List<PolygonApp>();

		private const float FactorUtm = 0.259512f;

		// Loads <PathWorks>\<file>.shp. A missing or unreadable map leaves the list empty.
		public static void LoadListsFromFile(string file, bool toReferenceToGps, CPointD pointRef)
		{
			ListPolygons.Clear();
			ToReferenceToGps = toReferenceToGps;
			ToReferenceToCentro = !toReferenceToGps;
			string shp = PathWorks + "\\" + file;
			if (!shp.EndsWith(".shp", StringComparison.OrdinalIgnoreCase))
			{
				shp += ".shp";
			}
			if (!File.Exists(shp))
			{
				return;
			}
			List<KeyValuePair<Coordinate[], float>> rings = new List<KeyValuePair<Coordinate[], float>>();
			Envelope env = new Envelope();
			try
			{
				foreach (Feature f in Shapefile.ReadAllFeatures(shp))
				{
					object[] values = f.Attributes.GetValues();
					float dosis = DosisCol < values.Length ? Convert.ToSingle(values[DosisCol]) : 0f;
					for (int g = 0; g < f.Geometry.NumGeometries; g++)
					{
						Polygon pol = f.Geometry.GetGeometryN(g) as Polygon;
						if (pol == null)
						{
							continue;
						}
						// Holes are not kept: a prescription zone is drawn and read as its outline.
						rings.Add(new KeyValuePair<Coordinate[], float>(pol.ExteriorRing.Coordinates, dosis));
						env.ExpandToInclude(pol.EnvelopeInternal);
					}
				}
			}
			catch (Exception)
			{
				return;
			}
			if (rings.Count == 0)
			{
				return;
			}
			InfoMap.PointCentralGrade = new CPointD(env.Centre.X, env.Centre.Y);
			CPointD origin = toReferenceToGps ? pointRef : InfoMap.PointCentralGrade;
			GnssUtils.LLApointD reference = new GnssUtils.LLApointD(origin.Y, origin.X, 0d);
			InfoMap.DosisMin = float.MaxValue;
			InfoMap.DosisMax = float.MinValue;
			foreach (KeyValuePair<Coordinate[], float> ring in rings)
			{
				PolygonApp p = new PolygonApp();
				p.Dosis = ring.Value;
				p.Points = new CPointF[ring.Key.Length];
				for (int i = 0; i < ring.Key.Length; i++)
				{
					GnssUtils.pointD ned = GnssUtils.LLAtoNED_LLAref(new GnssUtils.LLApointD(ring.Key[i].Y, ring.Key[i].X, 0d), reference);
					p.Points[i] = new CPointF((float)ned.y, (float)ned.x);
				}
				ListPolygons.Add(p);
				InfoMap.DosisMin = Math.Min(InfoMap.DosisMin, p.Dosis);
				InfoMap.DosisMax = Math.Max(InfoMap.DosisMax, p.Dosis);
			}
			// Extent in metres from the corners of the envelope.
			GnssUtils.pointD c0 = GnssUtils.LLAtoNED_LLAref(new GnssUtils.LLApointD(env.MinY, env.MinX, 0d), reference);
			GnssUtils.pointD c1 = GnssUtils.LLAtoNED_LLAref(new GnssUtils.LLApointD(env.MaxY, env.MaxX, 0d), reference);
			double w = Math.Max(1d, Math.Abs(c1.y - c0.y));
			double h = Math.Max(1d, Math.Abs(c1.x - c0.x));
			ZoomAllScreenStd = (float)Math.Min(SizeImage.Width / (w * FactorUtm), SizeImage.Height / (h * FactorUtm));
		}

		// The dose of the zone under p (metres in the map's frame); NaN off the map.
		public static float GetDosisAt(CPointF p)
		{
			for (int k = ListPolygons.Count - 1; k >= 0; k--)
			{
				CPointF[] q = ListPolygons[k].Points;
				bool inside = false;
				for (int i = 0, j = q.Length - 1; i < q.Length; j = i++)
				{
					if (((q[i].Y > p.Y) != (q[j].Y > p.Y)) &&
						(p.X < (q[j].X - q[i].X) * (p.Y - q[i].Y) / (q[j].Y - q[i].Y) + q[i].X))
					{
						inside = !inside;
					}
				}
				if (inside)
				{
					return ListPolygons[k].Dosis;
				}
			}
			return float.NaN;
		}
	}
}
