using System.Collections.Generic;
using System.Drawing;
using TypesPoint;
using _CurvesJr;

namespace _LinePatron
{
    /// <summary>
    /// The A-B guide line, its parallel passes and the headland, as the main window drives them.
    /// The work itself is done by CurvesJr, which keeps the line, the three neighbouring
    /// passes, the pass number (CurvesJr.ParallelGuieAbsolute, shown for the line guide types)
    /// and the headland; this class gives it the names the main window uses. The bool arguments
    /// the main window passes select nothing here.
    /// </summary>
    public static class LinePatron
    {
        public static class Setup
        {
            public static string PathWorks
            {
                get { return CurvesJr.PathWorks; }
                set { CurvesJr.PathWorks = value; }
            }
            public static float AnchoLabor
            {
                get { return CurvesJr.AnchoLabor; }
                set { CurvesJr.AnchoLabor = value; }
            }
            public static float ExtendGuie
            {
                get { return CurvesJr.ExtendGuie; }
                set { CurvesJr.ExtendGuie = value; }
            }
            public static class AspectHead
            {
                public static float Widht { get { return CurvesJr.GuieHeadAnchoLine; } set { CurvesJr.GuieHeadAnchoLine = value; } }
                public static Color Color1 { get { return CurvesJr.GuieHeadColor; } set { CurvesJr.GuieHeadColor = value; } }
                public static double ZoomInfo { get { return CurvesJr.GuieHeadZoomInfo; } set { CurvesJr.GuieHeadZoomInfo = value; } }
            }
            public static class AspectLine
            {
                public static float Widht { get { return CurvesJr.GuieLineAnchoLine; } set { CurvesJr.GuieLineAnchoLine = value; } }
                public static Color Color1 { get { return CurvesJr.GuieLineColor; } set { CurvesJr.GuieLineColor = value; } }
                public static double ZoomInfo { get { return CurvesJr.GuieLineZoomInfo; } set { CurvesJr.GuieLineZoomInfo = value; } }
            }
            public static class AspectParalell
            {
                public static float Widht { get { return CurvesJr.GuieParallelAnchoLine; } set { CurvesJr.GuieParallelAnchoLine = value; } }
                public static Color Color1 { get { return CurvesJr.GuieParallelColor; } set { CurvesJr.GuieParallelColor = value; } }
                public static double ZoomInfo { get { return CurvesJr.GuieParallelZoomInfo; } set { CurvesJr.GuieParallelZoomInfo = value; } }
            }
            // Thresholds of the headland recorder.
            public static class Head
            {
                public static double DistanceToRect { get { return CurvesJr.UmbralHeadDistanceToRect; } set { CurvesJr.UmbralHeadDistanceToRect = value; } }
                public static double DistanceToPointMin { get { return CurvesJr.UmbralHeadDistanceToPointMin; } set { CurvesJr.UmbralHeadDistanceToPointMin = value; } }
                public static double DistanceToPointMax { get { return CurvesJr.UmbralHeadDistanceToPointMax; } set { CurvesJr.UmbralHeadDistanceToPointMax = value; } }
                public static double GradesToRect { get { return CurvesJr.UmbralHeadGradesToRect; } set { CurvesJr.UmbralHeadGradesToRect = value; } }
            }
        }

        public static class Status
        {
            public static bool IsProcessHead { get { return CurvesJr.IsProcessHead; } }
            public static bool IsProcessLine { get { return CurvesJr.IsProcessLine; } }
            // Raised by CurvesJr whenever the machine moves onto another segment or pass.
            public static bool IsChangePass
            {
                get { return CurvesJr.NewChangeOfSegment; }
                set { CurvesJr.NewChangeOfSegment = value; }
            }
            public static bool IsLineABLoad()
            {
                return CurvesJr.IsLineABLoad();
            }
            // Heading of the segment being followed.
            public static class PatronInfo
            {
                public static float SlopeAbGrades { get { return CurvesJr.SegmentTrajectoryG; } }
                public static float SlopeAbRad { get { return CurvesJr.SegmentTrajectoryR; } }
            }
        }

        public static CPointF PointCurrentRelative
        {
            get { return CurvesJr.PointCurrentRelative; }
            set { CurvesJr.PointCurrentRelative = value; }
        }

        public static List<CPointF> ListPointsHead
        {
            get { return CurvesJr.ListPointsHead; }
        }

        public static float Hectareas
        {
            get { return CurvesJr.Hectareas; }
        }

        public static double Perimetro
        {
            get { return CurvesJr.Perimetro; }
        }

        /// <summary>
        /// The main window names the headland steps A (start, with the side chosen) and Head
        /// (finish), and the line steps PointCenter / PointCenterPlus; CurvesJr knows them as
        /// ADDPOINTHEAD / ENDADDPOINTHEAD and NEWADDLINEFORGUIA / ENDADDLINEFORGUIA.
        /// </summary>
        public static void ProcessTypePoint(CPointF point, TypePointCuves type, TypeReferToGenerateCurve refer)
        {
            switch (type)
            {
                case TypePointCuves.A:
                    type = TypePointCuves.ADDPOINTHEAD;
                    break;
                case TypePointCuves.Head:
                    type = TypePointCuves.ENDADDPOINTHEAD;
                    break;
            }
            CurvesJr.ProcessTypePoint(point, type, refer);
        }

        public static void CancelAllProcessOfLoad()
        {
            CurvesJr.CancelAllProcessOfLoad();
        }

        public static void CancelProcessLoadHead()
        {
            CurvesJr.CancelProcessLoadHead();
        }

        /// <summary>
        /// Ends of the recorded line (as extended). With no line there are no ends: the origin is
        /// returned.
        /// </summary>
        public static CPointF GetPointAFromOrg()
        {
            return CurvesJr.IsLineABLoad() ? CurvesJr.GetPointA() : new CPointF();
        }

        public static CPointF GetPointBFromOrg()
        {
            return CurvesJr.IsLineABLoad() ? CurvesJr.GetPointB() : new CPointF();
        }

        // Ends of the segment of the pass being followed.
        public static CPointF GetPointAFromCurrent()
        {
            return CurvesJr.SegmentPointA;
        }

        public static CPointF GetPointBFromCurrent()
        {
            return CurvesJr.SegmentPointB;
        }

        /// <summary>
        /// Per position: finds the pass the machine is on and moves the three passes with it.
        /// </summary>
        public static void UpdateThreeParalell(bool unused)
        {
            CurvesJr.CheckChangeSegemntAndThreeParallel();
        }

        public static void LoadPatronFromTwoPoint(bool unused, CPointF a, CPointF b)
        {
            CurvesJr.LoadLineABFromTwoPoint(a, b);
        }

        /// <summary>
        /// Loads the job's line and headland; a line found becomes the guide with its passes.
        /// </summary>
        public static void LoadPatronFromFile(string job)
        {
            CurvesJr.LoadListsFromFile(job);
            if (CurvesJr.IsLineABLoad())
            {
                CurvesJr.LoadLineGuie(0, 0);
            }
        }

        // CurvesJr writes the line (.pme) and the headland (.gud) together.
        public static void SavePatronToFile(bool unused)
        {
            CurvesJr.SaveListsToFile();
        }

        public static void SaveHeadToFile()
        {
            CurvesJr.SaveListsToFile();
        }

        /// <summary>
        /// Shifts the guide by (east, north) from the recorded line: each call replaces the
        /// previous shift.
        /// </summary>
        public static void UpdateDrift(bool unused, float east, float north)
        {
            CurvesJr.CorrectCurve(east, north);
        }

        public static void ClearAllList()
        {
            CurvesJr.ClearAllList();
        }

        public static void CreateNewWork(string job)
        {
            CurvesJr.CreateNewWork(job);
        }

        public static void DrawCurveInProcess()
        {
            CurvesJr.DrawCurveInProcess();
        }

        public static void DrawThreeParalell()
        {
            CurvesJr.DrawThreeParalell();
        }

        public static void DrawGuieHead()
        {
            CurvesJr.DrawGuieHead();
        }
    }
}
