using System;
using TypesPoint;
using _GeometryGuaja;

namespace _PatronGuieLine
{
    /// <summary>
    /// The segment the light bar measures against: the main window loads the segment of the pass
    /// being followed (line or curve) and asks for the machine's distance to it.
    /// </summary>
    public static class PatronGuieLine
    {
        public static float AnchoLabor;
        public static float Apertura;
        public static CPointF GuiePointA;
        public static CPointF GuiePointB;

        /// <summary>
        /// Distance from the machine to the segment's line, positive when the machine is to the
        /// right of A → B. MoveGuideByOffset moves the line by this much along the right
        /// perpendicular, which puts it under the machine. With no segment (A = B) it is NaN.
        /// </summary>
        public static double DistanciaBar;

        /// <summary>
        /// True when the machine is to the right of the line as seen in its own direction of
        /// travel (the same sign the steering controller reports for a positive distance).
        /// </summary>
        public static bool SignBar;

        static bool againstLine;
        static float slopeGrades;

        public static void LoadNewRect(CPointF a, CPointF b, float slopeGrades, float slopeRad)
        {
            GuiePointA = a;
            GuiePointB = b;
            PatronGuieLine.slopeGrades = slopeGrades;
        }

        public static void UpdateDistanceToRectAB1(CPointF p)
        {
            double dx = GuiePointB.X - GuiePointA.X;
            double dy = GuiePointB.Y - GuiePointA.Y;
            double cross = dx * (p.Y - GuiePointA.Y) - dy * (p.X - GuiePointA.X);
            DistanciaBar = -cross / Math.Sqrt(dx * dx + dy * dy);
            SignBar = againstLine ? DistanciaBar < 0 : DistanciaBar > 0;
        }

        /// <summary>
        /// Driving against the direction A → B swaps the machine's left and right.
        /// </summary>
        public static void GetSignDirection(float headingDegree)
        {
            againstLine = GeometryGua.Angle.GetDeltaDegreed360FromTwoAngleAbs(headingDegree, slopeGrades) > 90f;
            SignBar = againstLine ? DistanciaBar < 0 : DistanciaBar > 0;
        }
    }
}
