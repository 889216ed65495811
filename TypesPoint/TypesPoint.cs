namespace TypesPoint
{
    // Point types of the guidance maths. Both are structs: callers fill fresh arrays in place
    // (PilotHelper `new CPointF[n]` then `xymm[i].X =`, MainForm.Steering `points[i].X =`).
    public struct CPointF
    {
        public float X;
        public float Y;

        public CPointF(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public struct CPointD
    {
        public double X;
        public double Y;

        public CPointD(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    // The guide type. The parts were renamed one by one, so each family of guide types is known
    // under several names; the aliases below keep one value per family.
    //   line pattern (LinePatron): MainForm.KeyHandlers Curvas ("line" key), MainForm.GuideFiles PatronGuie4, MainForm.Steering Recta,
    //     MainForm.ModuleEvents AB, MainForm.Commands ABCurve, MainForm.Panels CurvesJr, MainForm.Configuration CurvContinues (what NoCuves becomes).
    //   heading / reinforcement line (LinePatron too, MainForm.KeyHandlers CancelAllLoads): MainForm.KeyHandlers Refuerzo,
    //     MainForm.GuidePoints HeadingLine (stored in the job header as 6), MainForm.GuideFiles PatronGuie1, MainForm.Steering ABs, MainForm.ModuleEvents Curve.
    //   curves (CurvesMat): MainForm.KeyHandlers Mat, MainForm.GuideFiles LineCurveABAPlus, MainForm.Steering Curva, MainForm.ModuleEvents Pass,
    //     MainForm.Commands AlphaCurve, MainForm.Panels CurvesMat.
    // Names that share a switch with a name of the same family keep their own value
    // (ParallelApo next to AlphaCurve, Mapeo next to CurvesJr). CurvesJr keeps its own
    // modes NONE/AB/CURVE/H/AA in its own field; they only need to differ from each other.
    public enum TypeCuves
    {
        NONE = 0,
        NoCuves = NONE,

        Curvas = 1,
        PatronGuie4 = Curvas,
        Recta = Curvas,
        AB = Curvas,
        ABCurve = Curvas,
        CurvesJr = Curvas,
        CurvContinues = Curvas,

        Mat = 2,
        LineCurveABAPlus = Mat,
        Curva = Mat,
        Pass = Mat,
        AlphaCurve = Mat,
        CurvesMat = Mat,
        CURVE = Mat,

        ParallelApo = 3,
        Mapeo = 4,
        AA = 5,

        Refuerzo = 6,
        HeadingLine = Refuerzo,
        PatronGuie1 = Refuerzo,
        ABs = Refuerzo,
        Curve = Refuerzo,
        H = Refuerzo,
    }

    // What a recorded point does to the guide being built. MainForm.GuideFiles names the two presses of
    // the A-B key PointCenter (first point, line starts) and PointCenterPlus (second point, line
    // ends): the same steps CurvesJr calls NEWADDLINEFORGUIA / ENDADDLINEFORGUIA.
    public enum TypePointCuves
    {
        ADDPOINTVIRGENALLINE,
        ENDADDPOINTVIRGENALLINE,
        ADDPOINTHEAD,
        ENDADDPOINTHEAD,
        NEWADDLINEFORGUIA,
        ENDADDLINEFORGUIA,
        PointCenter = NEWADDLINEFORGUIA,
        PointCenterPlus = ENDADDLINEFORGUIA,
        A,
        Head,
    }

    // Side of the implement from which a curve is generated.
    public enum TypeReferToGenerateCurve
    {
        RefToWork,
        Izquierdo,
        Derecho,
        On360,
    }
}
