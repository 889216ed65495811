using System;
using System.Collections.Generic;
using TypesPoint;
using _GeometryGuaja;

namespace EvaluationPointCurve
{
    /// <summary>
    /// Result of a nearest-vertex search on one pass.
    /// </summary>
    public class CSearchSeg
    {
        // An empty pass is never searched, so its result must lose every comparison: with 0 it
        // would "win" and the caller would index an empty list.
        public float DistanceMin = float.MaxValue;
        public int IndexA;
        public int IndexB;
    }

    /// <summary>
    /// One stretch of a recorded curve: the vertex indices it spans, a value and its kind.
    /// </summary>
    public class LocationOrientation
    {
        public int ba;
        public int bb;
        public float bc;
        public TypeCuves bd;
    }

    /// <summary>
    /// Records a line from the positions it is fed, keeping only the vertices needed to follow
    /// it: a point closer than UmbralDistanceToPointMin to the last vertex is ignored; while the
    /// machine keeps to the straight run of the last two vertices the last vertex moves with it;
    /// a new vertex starts when the run turns more than UmbralGradesToRect degrees, leaves the
    /// run by more than UmbralDistanceToRect, or grows longer than UmbralDistanceToPointMax.
    /// With Izquierdo/Derecho each point is moved half a working width to that side of the travel,
    /// so the line follows the implement edge.
    /// </summary>
    public class GenerateCurve
    {
        public double UmbralDistanceToPointMax = 20;
        public double UmbralDistanceToPointMin = 0.5;
        public double UmbralDistanceToRect = 0.2;
        public double UmbralGradesToRect = 3;
        public float WidthWork = 20;
        public TypeReferToGenerateCurve ReferToGenerateCurve = TypeReferToGenerateCurve.RefToWork;

        readonly List<CPointF> listPoints = new List<CPointF>();
        CPointF lastRaw;
        bool firstShifted;

        public List<CPointF> ListPoints
        {
            get { return listPoints; }
        }

        public void ResetList()
        {
            listPoints.Clear();
            firstShifted = false;
        }

        public CPointF PointCurrent
        {
            set
            {
                CPointF p = value;
                if (listPoints.Count > 0)
                {
                    if (GeometryGua.GetDistanceTwoAbsPointF(lastRaw, value) < UmbralDistanceToPointMin)
                    {
                        return;
                    }
                    float h = GeometryGua.GetRadianFromTwoPoint(lastRaw, value);
                    p = ToSide(value, h);
                    // The first point had no travel direction yet; it gets the side of the first move.
                    if (!firstShifted)
                    {
                        listPoints[0] = ToSide(lastRaw, h);
                        firstShifted = true;
                    }
                }
                lastRaw = value;
                int n = listPoints.Count;
                if (n < 2)
                {
                    listPoints.Add(p);
                    return;
                }
                CPointF start = listPoints[n - 2];
                CPointF last = listPoints[n - 1];
                double turn = GeometryGua.GetDeltaAbsRadThreePoint(start, last, p) * 180.0 / Math.PI;
                double len = GeometryGua.GetDistanceTwoAbsPointF(start, last);
                // Distance of p from the straight run start → last (cross product / run length).
                double dev = len > 0 ? Math.Abs((last.X - start.X) * (p.Y - start.Y) - (last.Y - start.Y) * (p.X - start.X)) / len : 0;
                if (GeometryGua.GetDistanceTwoAbsPointF(start, p) >= UmbralDistanceToPointMax || dev > UmbralDistanceToRect || turn > UmbralGradesToRect)
                {
                    listPoints.Add(p);
                }
                else
                {
                    listPoints[n - 1] = p;
                }
            }
        }

        CPointF ToSide(CPointF p, float heading)
        {
            switch (ReferToGenerateCurve)
            {
                case TypeReferToGenerateCurve.Izquierdo:
                    return GeometryGua.GetNewPointOrgRadLong(p, heading - (float)(Math.PI / 2), WidthWork / 2);
                case TypeReferToGenerateCurve.Derecho:
                    return GeometryGua.GetNewPointOrgRadLong(p, heading + (float)(Math.PI / 2), WidthWork / 2);
                default:
                    return p;
            }
        }
    }
}
