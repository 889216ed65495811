using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using OpenGLES;
using _OpenGL;
using TypesPoint;
using EvaluationPointCurve;
using _GeometryGuaja;

namespace _CurvesMat
{
    /// <summary>
    /// Curve guidance. A curve is recorded between point A and point B (Curves.Org), becomes the
    /// job pattern (Curves.Job) and is followed by passes offset from it by whole working widths.
    /// The pass the machine is on is the nearest multiple of the width of its sideways distance
    /// from the pattern (Status.Pass: 0 on the pattern, positive to the right of it); that pass
    /// and its two neighbours are the work passes, and the segment of the central pass nearest
    /// the machine is the line the light bar and the pilot follow (ThreePassWork).
    /// Coordinates are local metres, x = east, y = north; files hold (x, y) pairs of doubles.
    /// The bool arguments the main window passes select nothing here.
    /// </summary>
    public static class CurvesMat
    {
        public static string PathWorks = "";

        static readonly GenerateCurve generator = new GenerateCurve();
        static CPointF pointCurrent;
        static float driftEast;
        static float driftNorth;
        static int segmentIndex = -1;
        static bool passesBuilt;
        static readonly List<CPointF> passLeft = new List<CPointF>();
        static readonly List<CPointF> passRight = new List<CPointF>();

        public static class Setup
        {
            public static float AnchoLine = 0.3F;
            public static float AnchoLabor = 20;
            public static class AspectPatron
            {
                public static Color Color1 = Color.FromArgb(7857585);
            }
            public static class AspectParalell
            {
                public static Color Color1 = Color.FromArgb(7857585);
            }
            // Largest sideways departure from a straight run before the recorder starts a vertex.
            public static float LinePointMaxDistance
            {
                get { return (float)generator.UmbralDistanceToRect; }
                set { generator.UmbralDistanceToRect = value; }
            }
            // Longest recorded segment.
            public static float TwoPointMaxDistance
            {
                get { return (float)generator.UmbralDistanceToPointMax; }
                set { generator.UmbralDistanceToPointMax = value; }
            }
        }

        public static class Status
        {
            public static bool IsProcessCurve;
            public static bool ChangeSegment;
            public static int Pass;
            // Sideways distance of the machine from the central pass, positive to its right.
            public static float DistanceCurve;
            public static bool ThereIsCurve
            {
                get { return Curves.Job.Pattern.Count > 1; }
            }
        }

        public static class Curves
        {
            public static class Org
            {
                public static List<CPointF> Pattern = new List<CPointF>();
            }
            public static class Job
            {
                public static List<CPointF> Pattern = new List<CPointF>();
            }
        }

        public static class ThreePassWork
        {
            public static List<CPointF> PassWorkCentral = new List<CPointF>();
            public static CPointF PointA;
            public static CPointF PointB;
            public static float TrajectoryG;
            public static float TrajectoryR;

            /// <summary>
            /// Moves the work passes when the machine has reached another pass.
            /// </summary>
            public static void CheckChangeOfPass()
            {
                if (NearestPass(pointCurrent) != Status.Pass || !passesBuilt)
                {
                    SearchSegmentToGuie.GetPassProximity(pointCurrent);
                    SearchSegmentToGuie.LoadThreePassToWork();
                }
            }
        }

        public static class SearchSegmentToGuie
        {
            public static class StatusSearch
            {
                public static bool PatternActive = true;
                public static bool RightActive;
                public static int RightIndex;
                public static int LeftIndex;
            }

            static int found;

            public static void GetPassProximity(CPointF p)
            {
                pointCurrent = p;
                found = NearestPass(p);
                StatusSearch.PatternActive = found == 0;
                StatusSearch.RightActive = found > 0;
                StatusSearch.RightIndex = found > 0 ? found : 0;
                StatusSearch.LeftIndex = found < 0 ? -found : 0;
            }

            public static void LoadThreePassToWork()
            {
                BuildPasses(found);
                UpdateSegmentToGuie();
            }
        }

        public static class ProcessLoadPatron
        {
            public static void SetPointA()
            {
                generator.ResetList();
                Status.IsProcessCurve = true;
            }

            public static void UpdatePoint(CPointF p)
            {
                if (Status.IsProcessCurve)
                {
                    generator.PointCurrent = p;
                }
            }

            public static void SetPointB()
            {
                Status.IsProcessCurve = false;
                Curves.Org.Pattern = new List<CPointF>(generator.ListPoints);
                generator.ResetList();
            }

            public static void SetCancel()
            {
                Status.IsProcessCurve = false;
                generator.ResetList();
            }
        }

        public static class ProccessFile
        {
            public static void SaveListsOrgToFileCur(string job)
            {
                Save(Curves.Org.Pattern, FilePath(job, ".cur"));
            }

            public static void LoadListsFromFileCur(string job)
            {
                LoadPattern(FilePath(job, ".cur"));
            }

            public static void LoadListsFromFileParalell(string job)
            {
                LoadPattern(FilePath(job, ".cpt"));
            }

            // The pattern is saved without the drift: the drift is kept by the job and applied again.
            public static void SaveListsParalellToFile(bool unused, string job)
            {
                Save(Curves.Job.Pattern, FilePath(job, ".cpt"));
            }
        }

        /// <summary>
        /// Per position while following a curve.
        /// </summary>
        public static CPointF PointCurrent
        {
            get { return pointCurrent; }
            set
            {
                pointCurrent = value;
                ThreePassWork.CheckChangeOfPass();
                UpdateSegmentToGuie();
            }
        }

        /// <summary>
        /// Points the work segment at the segment of the central pass nearest the machine.
        /// </summary>
        public static void UpdateSegmentToGuie()
        {
            List<CPointF> c = ThreePassWork.PassWorkCentral;
            if (c.Count < 2)
            {
                return;
            }
            double lateral;
            int i = NearestSegment(c, pointCurrent, out lateral);
            Status.DistanceCurve = (float)lateral;
            if (i != segmentIndex)
            {
                segmentIndex = i;
                ThreePassWork.PointA = c[i];
                ThreePassWork.PointB = c[i + 1];
                ThreePassWork.TrajectoryG = GeometryGua.GetGradesFromTwoPoint(c[i], c[i + 1]);
                ThreePassWork.TrajectoryR = GeometryGua.GetRadianFromTwoPoint(c[i], c[i + 1]);
                Status.ChangeSegment = true;
            }
        }

        /// <summary>
        /// Shifts every pass by (east, north) from the pattern; each call replaces the previous shift.
        /// </summary>
        public static void UpdateDriftToAllParalell(bool unused, float east, float north)
        {
            driftEast = east;
            driftNorth = north;
            if (passesBuilt)
            {
                BuildPasses(Status.Pass);
                UpdateSegmentToGuie();
            }
        }

        public static void CloseWork()
        {
            Curves.Job.Pattern = new List<CPointF>();
            ThreePassWork.PassWorkCentral = new List<CPointF>();
            passLeft.Clear();
            passRight.Clear();
            passesBuilt = false;
            segmentIndex = -1;
            Status.Pass = 0;
            driftEast = 0;
            driftNorth = 0;
        }

        public static void ClearSystem()
        {
            ProcessLoadPatron.SetCancel();
            Curves.Org.Pattern = new List<CPointF>();
            CloseWork();
        }

        public static void DrawCurveInProcess()
        {
            if (Status.IsProcessCurve)
            {
                Draw(generator.ListPoints, Setup.AspectPatron.Color1);
            }
        }

        public static void DrawAllParallel()
        {
            Draw(passLeft, Setup.AspectParalell.Color1);
            Draw(ThreePassWork.PassWorkCentral, Setup.AspectParalell.Color1);
            Draw(passRight, Setup.AspectParalell.Color1);
        }

        public static void DrawCurveParallel()
        {
            Draw(ThreePassWork.PassWorkCentral, Setup.AspectParalell.Color1);
        }

        static void Draw(List<CPointF> line, Color color)
        {
            gl.PushMatrix();
            OpenGl.Set2DTo3DMatrix();
            OpenGl.DrawLineAsPolygone(line.ToArray(), color, Setup.AnchoLine, 1);
            gl.PopMatrix();
        }

        static void LoadPattern(string file)
        {
            List<CPointF> list = new List<CPointF>();
            if (File.Exists(file))
            {
                using (BinaryReader br = new BinaryReader(File.OpenRead(file)))
                {
                    while (br.BaseStream.Position + 16 <= br.BaseStream.Length)
                    {
                        float x = (float)br.ReadDouble();
                        list.Add(new CPointF(x, (float)br.ReadDouble()));
                    }
                }
            }
            CloseWork();
            Curves.Job.Pattern = list;
        }

        static void Save(List<CPointF> list, string file)
        {
            using (BinaryWriter bw = new BinaryWriter(new FileStream(file, FileMode.Create, FileAccess.Write)))
            {
                foreach (CPointF p in list)
                {
                    bw.Write((double)p.X);
                    bw.Write((double)p.Y);
                }
            }
        }

        static string FilePath(string job, string ext)
        {
            return Path.Combine(PathWorks, job + ext);
        }

        static void BuildPasses(int pass)
        {
            Status.Pass = pass;
            ThreePassWork.PassWorkCentral = Offset(pass);
            passLeft.Clear();
            passLeft.AddRange(Offset(pass - 1));
            passRight.Clear();
            passRight.AddRange(Offset(pass + 1));
            passesBuilt = true;
            segmentIndex = -1;
        }

        /// <summary>
        /// Nearest whole number of widths in the machine's sideways distance from the pattern.
        /// </summary>
        static int NearestPass(CPointF p)
        {
            List<CPointF> pattern = Offset(0);
            if (pattern.Count < 2 || Setup.AnchoLabor <= 0)
            {
                return 0;
            }
            double lateral;
            NearestSegment(pattern, p, out lateral);
            return (int)Math.Round(lateral / Setup.AnchoLabor);
        }

        /// <summary>
        /// Index of the segment of line nearest p, and p's distance from it, positive to the right
        /// of the segment's direction.
        /// </summary>
        static int NearestSegment(List<CPointF> line, CPointF p, out double lateral)
        {
            int best = 0;
            double bestDist = double.MaxValue;
            lateral = 0;
            for (int i = 0; i < line.Count - 1; i++)
            {
                double dx = line[i + 1].X - line[i].X;
                double dy = line[i + 1].Y - line[i].Y;
                double len2 = dx * dx + dy * dy;
                if (len2 == 0)
                {
                    continue;
                }
                double t = ((p.X - line[i].X) * dx + (p.Y - line[i].Y) * dy) / len2;
                t = Math.Max(0, Math.Min(1, t));
                double ex = p.X - (line[i].X + t * dx);
                double ey = p.Y - (line[i].Y + t * dy);
                double d = Math.Sqrt(ex * ex + ey * ey);
                if (d < bestDist)
                {
                    bestDist = d;
                    best = i;
                    // Right of the direction (dx, dy) is (dy, −dx).
                    lateral = ((p.X - line[i].X) * dy - (p.Y - line[i].Y) * dx) / Math.Sqrt(len2);
                }
            }
            return best;
        }

        /// <summary>
        /// The pattern (with the drift) moved pass × width to its right. Each vertex moves along
        /// the bisector of its two segments far enough that both segments end up one offset away;
        /// vertices whose segments turn back after the move (the inside of turns tighter than the
        /// offset) are dropped.
        /// </summary>
        static List<CPointF> Offset(int pass)
        {
            List<CPointF> src = new List<CPointF>(Curves.Job.Pattern);
            List<CPointF> res = new List<CPointF>();
            double d = pass * Setup.AnchoLabor;
            int n = src.Count;
            for (int i = 0; i < n; i++)
            {
                double hIn = GeometryGua.GetRadianFromTwoPoint(src[Math.Max(i - 1, 0)], src[Math.Max(i, 1) < n ? Math.Max(i, 1) : i]);
                double hOut = i < n - 1 ? GeometryGua.GetRadianFromTwoPoint(src[i], src[i + 1]) : hIn;
                // Right of a heading h is (cos h, −sin h); the sum of both is along the bisector
                // and its length is twice the cosine of half the turn.
                double nx = Math.Cos(hIn) + Math.Cos(hOut);
                double ny = -Math.Sin(hIn) - Math.Sin(hOut);
                double len = Math.Sqrt(nx * nx + ny * ny);
                double scale = len > 1e-9 ? d / Math.Max(len / 2, 0.5) / len : 0;
                res.Add(new CPointF((float)(src[i].X + driftEast + nx * scale), (float)(src[i].Y + driftNorth + ny * scale)));
            }
            for (int i = 0; i < res.Count - 1 && res.Count > 2; )
            {
                double ox = src[i + 1].X - src[i].X;
                double oy = src[i + 1].Y - src[i].Y;
                double rx = res[i + 1].X - res[i].X;
                double ry = res[i + 1].Y - res[i].Y;
                if (ox * rx + oy * ry < 0)
                {
                    int r = i + 1 < res.Count - 1 ? i + 1 : i;
                    res.RemoveAt(r);
                    src.RemoveAt(r);
                    i = 0;
                }
                else
                {
                    i++;
                }
            }
            return res;
        }
    }
}
