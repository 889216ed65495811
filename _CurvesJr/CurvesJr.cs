/*
 * Keeps, in static state, the guidance geometry for work done in parallel passes. That geometry is
 * a reference guide (a two-point AB line or a freely recorded curve), a "head" polygon, and three
 * offset copies of the reference (before, current and after) spaced by the work width anchoLabor.
 * ProcessTypePoint start/end events and PointCurrentRelative position updates drive two
 * GenerateCurve instances; each end event copies the captured points into the class lists, writes
 * them to files under PathWorks and builds the parallels. During work, callers update
 * PointCurrentRelative and call CheckChangeSegemntAndThreeParallel, which picks the nearest of the
 * three parallels, publishes its nearest segment through SetSegment, and shifts the trio by one
 * pass when the position settles on a neighbour. CreateNewWork or LoadListsFromFile must run
 * before SaveListsToFile, because they set the file path. Drawing goes through OpenGL or
 * System.Drawing, and the head list also yields area and perimeter.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using OpenGLES;
using _OpenGL;
using EvaluationPointCurve;
using System.IO;
using _GeometryGuaja;


using TypesPoint;

namespace _CurvesJr
{
    static public class CurvesJr
    {
        #region Propiedades Edición y Generación de Curvas
        static public bool EnbleClearBackground = false;
        static public int CountPointMax = 300;
        static public double SpeedUmbral = 1.5;
        /// <summary>
        /// isProcessEntity is true while any capture (curve, head or line) is running; the three
        /// flags below tell which one, and PointCurrentRelative and DrawCurveInProcess route points
        /// and drawing by them.
        /// </summary>
        static bool isProcessEntity = false;
        static bool isProcessCurve = false;
        static bool isProcessHead = false;
        static bool isProcessLine = false;
        /// <summary>
        /// Set true at the start of LoadListsFromFile and false when loading or saving throws; a
        /// missing file does not clear it.
        /// </summary>
        static bool isFileOpenOk = false;
        /// <summary>
        /// Base path without extension, built as PathWorks + "\" + file name; the load and save
        /// routines append .gud, .pme, .aux and .crv to it.
        /// </summary>
        static string pathFile = "";
        #endregion
        #region Propiedades de la Guia del Tipo H

        /// <summary>
        /// Bearing in radians from the first to the last reference point, set by
        /// CalculateTrajectoryEnd; the Per value is that bearing plus π/2 and gives the single
        /// offset direction used for straight parallels.
        /// </summary>
        static public float GuieTrajectoryEndR = 0;
        static public float GuieTrajectoryEndPerR = 0;
        #endregion
        #region Propiedades comunes de las Guias
        static public bool HeadLineToLeft = true;
        /// <summary>
        /// Selects how parallels are built: CURVE offsets each segment and then smooths the result,
        /// while AB and AA shift the whole list in one direction. LoadLineGuie forces this to AB.
        /// </summary>
        static public TypeCuves ModoGuia = TypeCuves.NONE;
        /// <summary>
        /// Raised by SetSegment each time the published segment changes; nothing in this class
        /// lowers it again, so whoever reads SegmentPointA/B can reset it.
        /// </summary>
        static public bool NewChangeOfSegment = false;
        #endregion
        #region Propiedades de la guia de comunes de la foto
        /// <summary>
        /// SegmentPointA/B and SegmentTrajectoryG (degrees) and SegmentTrajectoryR (radians)
        /// describe the segment last chosen by SetSegment.
        /// </summary>
        static public CPointF SegmentPointB = new CPointF();
        static public CPointF SegmentPointA = new CPointF();
        static public float SegmentTrajectoryG = 0;
        static public float SegmentTrajectoryR = 0;
        /// <summary>
        /// Turn threshold in radians for SmoothBefore/SmoothAfter. Both UmbralCurveGradesToRect and
        /// ControlDoubleA write it, so the setter that ran last decides its value.
        /// </summary>
        static double smoothRadUmbral = 0;
        static double controlDoubleA = 0;
        /// <summary>
        /// Chord length under which smoothing deletes the middle point instead of moving it; taken
        /// from ControlDoubleB.
        /// </summary>
        static double smoothDistanceUmbral = 0;
        static double controlDoubleB = 0;
        /// <summary>
        /// Minimum end-to-end length a neighbouring parallel must have before
        /// CheckChangeSegemntAndThreeParallel makes it the current pass.
        /// </summary>
        static double controlDoubleC = 0;
        static string fileName;
        #endregion
        #region Propiedades de la guia del Tipo AB

        #endregion
        #region Modos de guia
        static bool guieModoA = true;
        static bool guieModoB = true;
        static bool guieModoC = true;
        static bool guieCorrectionA = true;
        static bool guieCorrectionB = true;
        #endregion
        #region Propiedades del modo A
        /// <summary>
        /// Distance added at each end of the line or curve by ExtendLine and ExtendCurve.
        /// </summary>
        static float extendGuie = 50;
        #endregion
        #region Propiedades del modo C
        static int countCurvesDraw = 2;
        static int passCurrent = 2;
        #endregion
        #region Propiedades Comunes
        /// <summary>
        /// Spacing between adjacent parallels; every offset routine multiplies its direction vector
        /// by this value.
        /// </summary>
        static float anchoLabor = 20;
        static float alfaGuie = 1.0F;
        /// <summary>
        /// Pass number reported to callers: parallelIndex plus the side the last check found but
        /// did not shift to (−1, 0 or +1). CreateNewWork resets it.
        /// </summary>
        static public int ParallelGuieAbsolute = 0;
        /// <summary>
        /// Pass number of listPointsCurrent relative to the reference. A shift toward Before adds 1
        /// and a shift toward After subtracts 1. GenerateStraightParallels, GenerateCurveParallels,
        /// LoadCurveGuie and LoadLineGuie reset it to 0.
        /// </summary>
        static int parallelIndex = 0;
        /// <summary>
        /// Centre pass for GenerateThreeParallels; LoadLineGuie sets it to 0.
        /// </summary>
        static int parallelBase = 0;
        /// <summary>
        /// segmentIndexA, segmentIndexB and segmentPass remember the last published segment, so
        /// SetSegment runs only when the nearest segment or its pass changes.
        /// </summary>
        static int segmentIndexA = 0;
        static int segmentIndexB = 0;
        static int segmentPass = 0;
        static double grados;

        /// <summary>
        /// Guide the parallels are built from: a copy of the recorded curve, or the AB line with
        /// any correction offset applied. CheckIfInCurveReference also measures against it.
        /// </summary>
        static List<CPointF> listPointsReference = new List<CPointF>();
        static public List<CPointF> ListPointsHead = new List<CPointF>();
        static List<CPointF> listPointsLine = new List<CPointF>();
        static List<CPointF> listPointsCurve = new List<CPointF>();
        /// <summary>
        /// listPointsScreen and listLocations are cleared by ClearAllList; listLocations is also
        /// written to the .aux file and searched by SelectRectGuiaAB.
        /// </summary>
        static List<Point> listPointsScreen = new List<Point>();
        static List<LocationOrientation> listLocations = new List<LocationOrientation>();
        /// <summary>
        /// The three parallels around the working pass: Before is offset by −anchoLabor, Current is
        /// the pass being followed, and After is offset by +anchoLabor.
        /// </summary>
        static List<CPointF> listPointsBefore = new List<CPointF>();
        static List<CPointF> listPointsCurrent = new List<CPointF>();
        static List<CPointF> listPointsAfter = new List<CPointF>();
        #endregion
        #region Colores y anchos de las lineas de las guias
        /// <summary>
        /// Each guide kind keeps a Pen for the System.Drawing routines and a Color/width pair for
        /// the OpenGL routines; the colour setters keep the pen colour in step.
        /// </summary>
        static Pen penLine = new Pen(Color.FromArgb(7857585));
        static Color colorLine = Color.FromArgb(7857585);
        static float anchoLine = 0.3F;
        static double zoomInfoLine = 1;

        static Pen penCurve = new Pen(Color.FromArgb(7857585));
        static Color colorCurve = Color.FromArgb(7857585);
        static float anchoCurve = 0.3F;
        static double zoomInfoCurve = 1;

        static Pen penHead = new Pen(Color.FromArgb(7857585));
        static Color colorHead = Color.FromArgb(7857585);
        static float anchoHead = 0.6F;
        static double zoomInfoHead = 1;

        static Color colorParallel = Color.FromArgb(7857585);
        static float anchoParallel = 0.4F;
        static double zoomInfoParallel = 1;

        #endregion
        #region Propiedades y variables del Line Generator
        /// <summary>
        /// generatorCurve serves both free-curve capture and AB line capture, and generatorHead
        /// serves the head polygon. A line capture and a curve capture therefore share one point
        /// list.
        /// </summary>
        static GenerateCurve generatorCurve = new GenerateCurve();
        static GenerateCurve generatorHead = new GenerateCurve();
        static public void SaveInfoCurve()
        {

        }
        static public void GetInfoCurve()
        {


        }




        /// <summary>
        /// The Umbral properties pass straight through to the generators; only
        /// UmbralCurveGradesToRect also changes this class's own smoothing threshold.
        /// </summary>
        static public double UmbralCurveDistanceToPointMax
        {
            get { return generatorCurve.UmbralDistanceToPointMax; }
            set { generatorCurve.UmbralDistanceToPointMax = value; }
        }
        static public double UmbralHeadDistanceToPointMax
        {
            get { return generatorHead.UmbralDistanceToPointMax; }
            set { generatorHead.UmbralDistanceToPointMax = value; }
        }
        static public double UmbralCurveDistanceToPointMin
        {
            get { return generatorCurve.UmbralDistanceToPointMin; }
            set { generatorCurve.UmbralDistanceToPointMin = value; }
        }
        static public double UmbralHeadDistanceToPointMin
        {
            get { return generatorHead.UmbralDistanceToPointMin; }
            set { generatorHead.UmbralDistanceToPointMin = value; }
        }
        static public double UmbralCurveDistanceToRect
        {
            get { return generatorCurve.UmbralDistanceToRect; }
            set { generatorCurve.UmbralDistanceToRect = value; }
        }
        static public double UmbralHeadDistanceToRect
        {
            get { return generatorHead.UmbralDistanceToRect; }
            set { generatorHead.UmbralDistanceToRect = value; }
        }
        static public double UmbralCurveGradesToRect
        {
            get { return generatorCurve.UmbralGradesToRect; }
            // Converts the degree value to radians for smoothing, which overwrites whatever
            // ControlDoubleA stored there before.
            set { generatorCurve.UmbralGradesToRect = value; smoothRadUmbral = GeometryGua.ConvertGradesToRad(value); }
        }
        static public double UmbralHeadGradesToRect
        {
            get { return generatorHead.UmbralGradesToRect; }
            set { generatorHead.UmbralGradesToRect = value; }
        }
        #endregion

        #region Propiedades visibles generales
        static public bool GuieModoA
        {
            get { return guieModoA; }
            set { guieModoA = value; }
        }
        static public bool GuieModoB
        {
            get { return guieModoB; }
            set { guieModoB = value; }
        }
        static public bool GuieModoC
        {
            get { return guieModoC; }
            set { guieModoC = value; }
        }
        static public bool GuieCorrectionA
        {
            get { return guieCorrectionA; }
            set { guieCorrectionA = value; }
        }
        static public bool GuieCorrectionB
        {
            get { return guieCorrectionB; }
            set { guieCorrectionB = value; }
        }
        /// <summary>
        /// In AB and AA mode, setting this rebuilds the straight parallels from the current
        /// reference. It does not re-extend a line already stored; the new distance takes effect at
        /// the next ExtendLine or ExtendCurve.
        /// </summary>
        static public float ExtendGuie
        {
            get { return extendGuie; }
            set
            {
                extendGuie = value;
                switch (ModoGuia)
                {
                    case TypeCuves.CURVE:
                        break;
                    case TypeCuves.AB:
                        GenerateStraightParallels();
                        break;
                    case TypeCuves.H:
                        break;
                    case TypeCuves.AA:
                        GenerateStraightParallels();
                        break;
                    default:
                        break;
                }
            }
        }

        #region Propiedades Operativas 
        static public int CountCurvesDraw
        {
            get { return countCurvesDraw; }
            set { countCurvesDraw = value; }
        }
        static public int PassCurrent
        {
            get { return passCurrent; }
            set { passCurrent = value; }
        }
        #endregion
        static public float AnchoLabor
        {
            get { return anchoLabor; }
            // Pushes the width into both generators. Parallels that already exist keep the old
            // spacing until they are generated again.
            set { anchoLabor = value; generatorCurve.WidthWork = anchoLabor; generatorHead.WidthWork = anchoLabor; }
        }
        static public double ControlDoubleA
        {
            get { return controlDoubleA; }
            // The value is in degrees and becomes the smoothing turn threshold in radians; for
            // example, 30 gives about 0.5236.
            set { controlDoubleA = value; smoothRadUmbral = _GeometryGuaja.GeometryGua.ConvertGradesToRad(value); }
        }
        static public double ControlDoubleB
        {
            get { return controlDoubleB; }
            // Also becomes the chord length under which smoothing deletes a point.
            set { controlDoubleB = value; smoothDistanceUmbral = controlDoubleB; }
        }
        static public double ControlDoubleC
        {
            get { return controlDoubleC; }
            set { controlDoubleC = value; }
        }
        static public float AlfaGuie
        {
            get { return alfaGuie; }
            set { alfaGuie = value; }
        }
        static public System.Drawing.Color GuieLineColor
        {
            get { return colorLine; }
            // Also recolours penLine, so the next System.Drawing call uses the new colour.
            set { colorLine = value; penLine.Color = colorLine; }
        }
        static public float GuieLineAnchoLine
        {
            get { return anchoLine; }
            set { anchoLine = value; }
        }
        static public double GuieLineZoomInfo
        {
            get { return zoomInfoLine; }
            set { zoomInfoLine = value; }
        }

        static public System.Drawing.Color GuieCurveColor
        {
            get { return colorCurve; }
            set { colorCurve = value; penCurve.Color = colorCurve; }
        }
        static public float GuieCurveAnchoLine
        {
            get { return anchoCurve; }
            set { anchoCurve = value; }
        }
        static public double GuieCurveZoomInfo
        {
            get { return zoomInfoCurve; }
            set { zoomInfoCurve = value; }
        }

        static public System.Drawing.Color GuieHeadColor
        {
            get { return colorHead; }
            set { colorHead = value; penHead.Color = colorHead; }
        }
        static public float GuieHeadAnchoLine
        {
            get { return anchoHead; }
            set { anchoHead = value; }
        }
        static public double GuieHeadZoomInfo
        {
            get { return zoomInfoHead; }
            set { zoomInfoHead = value;  }
        }

        static public System.Drawing.Color GuieParallelColor
        {
            get { return colorParallel; }
            set { colorParallel = value; }
        }
        static public float GuieParallelAnchoLine
        {
            get { return anchoParallel; }
            set { anchoParallel = value; }
        }
        static public double GuieParallelZoomInfo
        {
            get { return zoomInfoParallel; }
            set { zoomInfoParallel = value; }
        }
        /// <summary>
        /// These flags are read-only from outside; only ProcessTypePoint and the cancel methods
        /// change them.
        /// </summary>
        static public bool IsProcessEntity
        {
            get { return isProcessEntity; }
        }
        static public bool IsProcessCurve
        {
            get { return isProcessCurve; }
        }
        static public bool IsProcessHead
        {
            get { return isProcessHead; }
        }
        static public bool IsProcessLine
        {
            get { return isProcessLine; }
        }
        static public bool IsFileOpenOk
        {
            get { return isFileOpenOk; }
        }
        /// <summary>
        /// Starts an empty job: sets the path, stops any capture, clears every list and resets the
        /// pass counters. Nothing is written to disk until SaveListsToFile runs.
        /// </summary>
        static public void CreateNewWork(string file)
        {
            fileName = file;
            // PathWorks should already be set, because the path is composed from its value at this
            // moment.
            pathFile = pathWorks + @"\" + fileName;
            CancelAllProcessOfLoad();
            ClearAllList();
            ParallelGuieAbsolute = 0;
            parallelIndex = 0;

        }
        #endregion
        static public string FileName
        {
            get { return fileName; }
        }
        #region Propiedades no visibles generales
        static Point positionMachine = new Point();
        static public Point PositionMachine
        {
            get { return positionMachine; }
            set { positionMachine = value; }
        }
        static public double Grados
        {
            get { return grados; }
            set { grados = value; }
        }

        static CPointF pointCurrentRelative = new CPointF();
        static public CPointF PointCurrentRelative
        {
            get { return pointCurrentRelative; }
            set
            {
                pointCurrentRelative = value;
                // During line capture the last element is the moving end. NEWADDLINEFORGUIA added
                // the start point twice, so with a start at (0,0) and a move to (5,3) the list
                // becomes [(0,0),(5,3)].
                if (isProcessLine)
                {
                    generatorCurve.ListPoints[generatorCurve.ListPoints.Count - 1] = pointCurrentRelative;
                }
                // During curve or head capture, the position is handed to the active generator,
                // which builds its own point list from these updates.
                if (isProcessCurve)
                {
                    generatorCurve.PointCurrent = pointCurrentRelative;
                }
                if (isProcessHead)
                {
                    generatorHead.PointCurrent = pointCurrentRelative;
                }
            }
        }
        static string pathWorks = @"C:\";
        static bool isGuieLoaded = false;
        static bool checkReference = false;
        static public string PathWorks
        {
            get { return pathWorks; }
            // Creates the folder if it is absent and rebuilds pathFile with the current file name,
            // so changing the folder redirects the next save.
            set
            {
                pathWorks = value;
                if (!Directory.Exists(pathWorks))
                {
                    Directory.CreateDirectory(pathWorks);
                }
                pathFile = pathWorks + @"\" + fileName;
            }
        }
        /// <summary>
        /// Clears all lists and then reads the .gud file into the head list and the .pme file into
        /// the AB line. A missing file leaves its list empty and still returns true; any exception
        /// returns false. The area and perimeter are recomputed at the end.
        /// </summary>
        static public bool LoadListsFromFile(string file)
        {
            fileName = file;
            pathFile = pathWorks + @"\" + fileName;
            ClearAllList();
            isFileOpenOk = true;
            try
            {
                if (System.IO.File.Exists(pathFile + ".gud"))
                {
                    using (BinaryReader BR0 = new BinaryReader(File.OpenRead(pathFile + ".gud")))
                    {
                        ListPointsHead.Clear();
                        CPointF Pt = new CPointF();
                        // Each record is two doubles, X then Y, narrowed to float (16 bytes per
                        // point). One stray trailing byte is ignored, but 2 to 15 trailing bytes
                        // make ReadDouble run past the end and throw, which turns the result into
                        // false.
                        while (BR0.BaseStream.Position < BR0.BaseStream.Length - 1)
                        {
                            Pt.X = (float)BR0.ReadDouble();
                            Pt.Y = (float)BR0.ReadDouble();
                            ListPointsHead.Add(Pt);
                        }
                        BR0.Close();
                    }
                }
                if (System.IO.File.Exists(pathFile + ".pme"))
                {
                    using (BinaryReader BR0 = new BinaryReader(File.OpenRead(pathFile + ".pme")))
                    {
                        listPointsLine.Clear();
                        CPointF Pt = new CPointF();
                        while (BR0.BaseStream.Position < BR0.BaseStream.Length - 1)
                        {
                            Pt.X = (float)BR0.ReadDouble();
                            Pt.Y = (float)BR0.ReadDouble();
                            listPointsLine.Add(Pt);
                        }
                        BR0.Close();
                    }
                }
                CalculateArea();

            }
            catch
            {
                isFileOpenOk = false;
            }
            return isFileOpenOk;

        }
        /// <summary>
        /// Writes only lists that have content, so an existing file for an empty list stays on disk
        /// unchanged. FileMode.Create overwrites files that are written. Any exception clears
        /// isFileOpenOk.
        /// </summary>
        static public void SaveListsToFile()
        {

            try
            {
                if (ListPointsHead.Count > 0)
                {
                    using (BinaryWriter BW = new BinaryWriter(new FileStream(pathFile + ".gud", FileMode.Create, FileAccess.Write)))
                    {
                        for (int i = 0; i < ListPointsHead.Count; i++)
                        {
                            BW.Write((double)ListPointsHead[i].X); BW.Write((double)ListPointsHead[i].Y);
                        }
                        BW.Close();
                    }
                }
                // The AB line is saved only when it has exactly two points, which is the format
                // LoadLineGuie reads back.
                if (listPointsLine.Count == 2)
                {
                    using (BinaryWriter BW = new BinaryWriter(new FileStream(pathFile + ".pme", FileMode.Create, FileAccess.Write)))
                    {
                        for (int i = 0; i < listPointsLine.Count; i++)
                        {
                            BW.Write((double)listPointsLine[i].X); BW.Write((double)listPointsLine[i].Y);
                        }
                        BW.Close();
                    }
                }
                if (listLocations.Count > 0)
                {
                    using (BinaryWriter BW = new BinaryWriter(new FileStream(pathFile + ".aux", FileMode.Create, FileAccess.Write)))
                    {
                        for (int i = 0; i < listLocations.Count; i++)
                        {
                            // Each .aux record holds ba, bb and bc in their own types, followed by
                            // bd cast to int.
                            BW.Write(listLocations[i].ba); BW.Write(listLocations[i].bb); BW.Write(listLocations[i].bc);
                            BW.Write((int)listLocations[i].bd);
                        }
                        BW.Close();
                    }
                    // The curve file is written inside the listLocations check, so the curve
                    // points reach disk only when listLocations has entries.
                    using (BinaryWriter BW = new BinaryWriter(new FileStream(pathFile + ".crv", FileMode.Create, FileAccess.Write)))
                    {
                        for (int i = 0; i < listPointsCurve.Count; i++)
                        {
                            BW.Write((double)listPointsCurve[i].X); BW.Write((double)listPointsCurve[i].Y);
                        }
                        BW.Close();
                    }
                }
            }
            catch
            {
                isFileOpenOk = false;
            }
        }

        /// <summary>
        /// Index counts only entries whose bd is AB. For example, with entry kinds [CURVE, AB, AB],
        /// Index 1 picks the third entry. Its ba and bb index listPointsCurve to form the published
        /// segment. Returns false when no such entry exists or an index is out of range.
        /// </summary>
        static public bool SelectRectGuiaAB(int Index)
        {
            bool R = false;
            try
            {
                int z = 0;
                for (int i = 0; i < listLocations.Count; i++)
                {
                    if (listLocations[i].bd == TypeCuves.AB)
                    {
                        if (z == Index)
                        {
                            SetSegment(listPointsCurve[listLocations[i].ba], listPointsCurve[listLocations[i].bb]);
                            R = true;
                            break;
                        }
                        z++;
                    }
                }
                return R;

            }
            catch
            {
            }
            return R;


        }
        #region Propiedades Propias de la Guia cargada con exito [ ThereIsHead, LoadCurveGuie() ProcessTypePoint()]
        static public bool ThereIsHead
        {
            get
            {
                if (ListPointsHead.Count == 0)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Makes the recorded curve the reference and resets the pass count. CURVE builds the
        /// offset curve passes, AA straight passes.
        /// </summary>
        static public void LoadCurveGuie()
        {
            try
            {
                listPointsReference.Clear();
                listPointsReference.AddRange(listPointsCurve);
                // Resets the pass so the new curve becomes pass 0.
                parallelIndex = 0;
                // Computes the bearing before the switch, because AA parallels offset along
                // GuieTrajectoryEndPerR. An empty curve makes these steps throw, and the catch
                // leaves the parallels as they were.
                CalculateTrajectoryEnd();
                switch (ModoGuia)
                {
                    case TypeCuves.CURVE:
                        GenerateCurveParallels();
                        break;
                    case TypeCuves.AB:
                        break;
                    case TypeCuves.H:
                        break;
                    case TypeCuves.AA:
                        GenerateStraightParallels();
                        break;
                    default:
                        break;
                }

            }
            catch
            {

            }
        }
       
        #endregion
         /// <summary>
         /// Handles pairs of start and end events: a free curve (ADDPOINTVIRGENALLINE), the head
         /// polygon (ADDPOINTHEAD) and an AB line (NEWADDLINEFORGUIA). Each start sets its flags
         /// and resets its generator; each end copies, saves and builds the guide.
         /// </summary>
         static public void ProcessTypePoint(CPointF Point, TypePointCuves Type, TypeReferToGenerateCurve ReferToGenerateCurve)
        {
            switch (Type)
            {
                default:
                    break;

                case TypePointCuves.ADDPOINTVIRGENALLINE:
                    isProcessCurve = true;
                    isProcessEntity = true;
                    generatorCurve.ReferToGenerateCurve = ReferToGenerateCurve;
                    // Resets the list before seeding the first point, so points from an earlier
                    // capture cannot leak into the new one.
                    generatorCurve.ResetList();
                    generatorCurve.PointCurrent = Point;
                    isGuieLoaded = false;
                    break;

                case TypePointCuves.ENDADDPOINTVIRGENALLINE:
                       
                        isProcessCurve = false; 
                        isProcessEntity = false;
                        listPointsCurve.Clear();
                        // The points are copied out before the ResetList below clears the
                        // generator's list.
                        listPointsCurve.AddRange(generatorCurve.ListPoints);
                        switch (ModoGuia)
                        {
                            case TypeCuves.CURVE:
                                break;
                            case TypeCuves.AB:
                                // In AB and AA mode the captured curve is lengthened at both ends
                                // by extendGuie before it is saved and loaded.
                                ExtendCurve();
                                break;
                            case TypeCuves.H:
                                break;
                            case TypeCuves.AA:
                                ExtendCurve();
                                break;
                            default:
                                break;
                        };
                        SaveListsToFile();
                        generatorCurve.ResetList();
                        LoadCurveGuie();
                        // Setting this makes IsLineCurveLoad report true once the curve has at
                        // least two points.
                        isGuieLoaded = true;
                    break;


                case TypePointCuves.ADDPOINTHEAD:
                    generatorHead.ReferToGenerateCurve = ReferToGenerateCurve;
                    isProcessHead = true;
                    isProcessEntity = true;
                    generatorHead.ResetList();
                    generatorHead.PointCurrent = Point; break;
                case TypePointCuves.ENDADDPOINTHEAD:
                    isProcessHead = false;
                    isProcessEntity = false;
                    ListPointsHead.Clear();
                    // The head polygon is saved right away, and it feeds CalculateArea the next
                    // time Hectareas is read.
                    ListPointsHead.AddRange(generatorHead.ListPoints);
                    SaveListsToFile();
                    generatorHead.ResetList();
                    break;
                case TypePointCuves.NEWADDLINEFORGUIA:

                    generatorCurve.ReferToGenerateCurve = ReferToGenerateCurve;
                    isProcessLine = true;
                    isProcessEntity = true;
                    generatorCurve.ResetList();
                    // The start point is added twice: the first copy is fixed A, and the second is
                    // the B end that PointCurrentRelative moves.
                    generatorCurve.ListPoints.Add(Point);
                    generatorCurve.ListPoints.Add(Point);
                    isGuieLoaded = false;
                    break;

                case TypePointCuves.ENDADDLINEFORGUIA:
                    isProcessLine = false;
                    isProcessEntity = false;
                    listPointsLine.Clear();
                    listPointsLine.AddRange(generatorCurve.ListPoints);
                    // The line is extended before saving, so the file holds the lengthened line.
                    // LoadLineGuie then switches the mode to AB and builds the straight parallels.
                    ExtendLine();
                    SaveListsToFile();
                    generatorCurve.ResetList();
                    LoadLineGuie(0, 0);
                    isGuieLoaded = true;
                    break;
            }
            
        }
      
         /// <summary>
         /// Stops every capture and discards the points each generator has gathered; the stored
         /// guide lists are left as they are.
         /// </summary>
         static public void CancelAllProcessOfLoad()
         {
             isProcessCurve = false;
             isProcessHead = false;
             isProcessLine = false;
             isProcessEntity = false;
             generatorCurve.ResetList();
             generatorHead.ResetList();
         }
        /// <summary>
        /// Empties every guide list and both generators, and marks no guide as loaded. ModoGuia and
        /// the capture flags are left as they are.
        /// </summary>
        static public void ClearAllList()
        {
            generatorCurve.ResetList();
            generatorHead.ResetList();
            listLocations.Clear();
            listPointsScreen.Clear();
            listPointsCurve.Clear();
            ListPointsHead.Clear();
            listPointsReference.Clear();
            listPointsLine.Clear();
            listPointsAfter.Clear();
            listPointsBefore.Clear();
            listPointsCurrent.Clear();
            isGuieLoaded = false;
        }
        /// <summary>
        /// Stops the head capture only and discards its points; a curve or line capture in progress
        /// continues.
        /// </summary>
        static public void CancelProcessLoadHead()
        {
            isProcessHead = false;
            if (isProcessCurve == true && isProcessLine == true && isProcessHead == true)
            {
                isProcessEntity = false;
            }
            generatorHead.ResetList();


        }
        /// <summary>
        /// Stops both the curve capture and the line capture, since they share generatorCurve, and
        /// discards their points.
        /// </summary>
        static public void CancelProcessLoadCurve()
        {
            isProcessCurve = false;
            isProcessLine = false;
            isProcessEntity = false;
            if (isProcessCurve == true && isProcessLine == true && isProcessHead == true)
            {
                isProcessEntity = false;
            }
            generatorCurve.ResetList();

        }

        /// <summary>
        /// Copies the reference into Current, then builds After and Before as whole-list shifts of
        /// ±anchoLabor along GuieTrajectoryEndPerR. CalculateTrajectoryEnd must have run first.
        /// </summary>
        static void GenerateStraightParallels()
        {
            parallelIndex = 0;
            listPointsCurrent.Clear();
            listPointsCurrent.AddRange(listPointsReference);
            GenerateStraightAfter();
            GenerateStraightBefore();

        }
        /// <summary>
        /// Offsets each point of Current to the −anchoLabor side, using the perpendicular of the
        /// segment that starts at that point. For example, with Grd = π/2 and anchoLabor 20, the
        /// offset is (−20, about 0).
        /// </summary>
        static void GenerateBeforeFromCurrent()
        {
            int i = 0;
            double Grd = 1;
            float x = 0;
            float y = 0;
            CPointF Pt = new CPointF();
            listPointsBefore.Clear();
            for (i = 0; i < listPointsCurrent.Count; i++)
            {
                // The last point has no following segment, so it keeps the previous segment's
                // angle; a single-point list uses the initial Grd of 1.
                if (i < listPointsCurrent.Count - 1)
                {
                    Grd = GeometryGua.GetRadianFromTwoPoint(listPointsCurrent[i], listPointsCurrent[i + 1]) + Math.PI / 2.0;


                }
                x = (float)(-1 * (anchoLabor * Math.Sin(Grd)));
                y = (float)(-1 * (anchoLabor * Math.Cos(Grd)));

                Pt.X = listPointsCurrent[i].X + x;
                Pt.Y = listPointsCurrent[i].Y + y;
                listPointsBefore.Add(Pt);
            }
        }
        /// <summary>
        /// Mirror of GenerateBeforeFromCurrent with a positive offset; with Grd = π/2 and
        /// anchoLabor 20, each point moves by (+20, about 0).
        /// </summary>
        static void GenerateAfterFromCurrent()
        {
            int i = 0;
            double Grd = 1;
            float x = 0;
            float y = 0;
            CPointF Pt = new CPointF();
            listPointsAfter.Clear();
            for (i = 0; i < listPointsCurrent.Count; i++)
            {
                if (i < listPointsCurrent.Count - 1)
                {
                    Grd = GeometryGua.GetRadianFromTwoPoint(listPointsCurrent[i], listPointsCurrent[i + 1]) + Math.PI / 2.0;

                }
                x = (float)(anchoLabor * Math.Sin(Grd));
                y = (float)(anchoLabor * Math.Cos(Grd));

                Pt.X = listPointsCurrent[i].X + x;
                Pt.Y = listPointsCurrent[i].Y + y;
                listPointsAfter.Add(Pt);
            }
        }
        /// <summary>
        /// Every point gets the same offset, so the result is a straight copy of Current. With
        /// GuieTrajectoryEndPerR = 0 and anchoLabor 20, Before is shifted by (0, −20).
        /// </summary>
        static void GenerateStraightBefore()
        {
            CPointF Pt = new CPointF();

            listPointsBefore.Clear();
            for (int i = 0; i < listPointsCurrent.Count; i++)
            {
                float x = (float)(-1 * (anchoLabor * Math.Sin(GuieTrajectoryEndPerR)));
                float y = (float)(-1 * (anchoLabor * Math.Cos(GuieTrajectoryEndPerR)));


                Pt.X = listPointsCurrent[i].X + x;
                Pt.Y = listPointsCurrent[i].Y + y;

                listPointsBefore.Add(Pt);
            }

        }
        /// <summary>
        /// Same as GenerateStraightBefore with the sign reversed; with GuieTrajectoryEndPerR = 0
        /// each point gains (0, +20).
        /// </summary>
        static void GenerateStraightAfter()
        {
            CPointF Pt = new CPointF();
            listPointsAfter.Clear();
            for (int i = 0; i < listPointsCurrent.Count; i++)
            {
                float x = (float)(anchoLabor * Math.Sin(GuieTrajectoryEndPerR));
                float y = (float)(anchoLabor * Math.Cos(GuieTrajectoryEndPerR));

                Pt.X = listPointsCurrent[i].X + x;
                Pt.Y = listPointsCurrent[i].Y + y;

                listPointsAfter.Add(Pt);
            }

        }
        /// <summary>
        /// Builds curved parallels one width either side of the reference and smooths each one,
        /// removing the sharp turns and very short steps that offsetting leaves at bends. Current
        /// is the unsmoothed reference itself.
        /// </summary>
        static void GenerateCurveParallels()
        {
            parallelIndex = 0;
            listPointsCurrent.Clear();
            listPointsCurrent.AddRange(listPointsReference);
            GenerateBeforeFromCurrent();
            SmoothBefore();
            GenerateAfterFromCurrent();
            SmoothAfter();


        }
        /// <summary>
        /// Builds the trio directly from the reference at multiples j of anchoLabor, for j =
        /// parallelBase−1, parallelBase and parallelBase+1. For example, parallelBase 2 yields
        /// passes 1, 2 and 3.
        /// </summary>
        static void GenerateThreeParallels()
        {

            double Grd = 1;
            CPointF Pt = new CPointF();
            listPointsBefore.Clear();
            listPointsCurrent.Clear();
            listPointsAfter.Clear();
            for (int j = parallelBase - 1; j <= parallelBase + 1; j++)
            {

                for (int i = 0; i < listPointsReference.Count; i++)
                {
                    if (i < listPointsReference.Count - 1)
                    {
                        Grd = GeometryGua.GetRadianFromTwoPoint(listPointsReference[i], listPointsReference[i + 1]) + Math.PI / 2.0;
                    }
                    float x = (float)(j * anchoLabor * Math.Sin(Grd));
                    float y = (float)(j * anchoLabor * Math.Cos(Grd));

                    Pt.X = listPointsReference[i].X + x;
                    Pt.Y = listPointsReference[i].Y + y;
                    if (j == parallelBase - 1)
                    {
                        listPointsBefore.Add(Pt);
                    }
                    if (j == parallelBase)
                    {
                        listPointsCurrent.Add(Pt);
                    }
                    if (j == parallelBase + 1)
                    {
                        listPointsAfter.Add(Pt);
                    }

                }
            }
        }
        #endregion



        #region Propiedades de la guia de referencia
        /// <summary>
        /// Index 0 is the A end; List indexing throws ArgumentOutOfRangeException when no line is
        /// loaded.
        /// </summary>
        static public CPointF GetPointA()
        {
            return listPointsLine[0];
        }
        static public CPointF GetPointB()
        {
            return listPointsLine[1];
        }
        #endregion
        #region Area Interna sin uso
        /// <summary>
        /// True only when an AB line with exactly two points is stored.
        /// </summary>
        static public bool IsLineABLoad()
        {
            if (listPointsLine.Count == 2)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Requires both a finished capture (isGuieLoaded) and at least two curve points.
        /// </summary>
        static public bool IsLineCurveLoad()
        {

            if (listPointsCurve.Count > 1 && isGuieLoaded)
            {
                return true;
            }
            return false;
        }

        static public bool IsLineCurveIdentyLoad()
        {
            if (listPointsCurve.Count > 1 && isGuieLoaded)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turns a perpendicular distance into an east/north offset for the AB line. With
        /// Correction 2 and Grd = π/2, the offset is (2, about 0). The offset is applied to the
        /// stored line, which stays unchanged, so successive calls do not add up: 2 then 3 gives a
        /// shift of 3.
        /// </summary>
        static public void CorrectCurve(float Correction)
        {
            switch (ModoGuia)
            {
                case TypeCuves.AB:
                    if (listPointsLine.Count == 2)
                    {
                        double Grd = GeometryGua.GetRadianFromTwoPoint(listPointsLine[0], listPointsLine[1]) + Math.PI / 2.0;
                        float x = (float)(Correction * Math.Sin(Grd));
                        float y = (float)(Correction * Math.Cos(Grd));

                        LoadLineGuie(x, y);
                    }
                    break;
                case TypeCuves.AA:
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Same as the single-value overload, but the caller gives the east and north offsets
        /// directly.
        /// </summary>
        static public void CorrectCurve(float Easting, float Norting)
        {
            switch (ModoGuia)
            {
                case TypeCuves.AB:
                    if (listPointsLine.Count == 2)
                    {

                        LoadLineGuie(Easting, Norting);
                    }
                    break;
                case TypeCuves.AA:
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Rebuilds the reference as the stored AB line shifted by (Easting, Norting) and
        /// regenerates straight parallels. Because ModoGuia is forced to AB first, the switch below
        /// always takes the AB branch.
        /// </summary>
        static public void LoadLineGuie(float Easting, float Norting)
        {
            try
            {
                ModoGuia = TypeCuves.AB;
                parallelBase = 0;
                // With fewer than two stored points this indexing throws before the reference is
                // cleared, so the old parallels survive, although ModoGuia and parallelBase have
                // already changed.
                CPointF A = new CPointF(listPointsLine[0].X + Easting, listPointsLine[0].Y + Norting);
                CPointF B = new CPointF(listPointsLine[1].X + Easting, listPointsLine[1].Y + Norting);
                listPointsReference.Clear();
                listPointsReference.Add(A);
                listPointsReference.Add(B);
                parallelIndex = 0;
                CalculateTrajectoryEnd();
                // Publishes the whole reference line as the first segment before any position
                // check runs.
                SetSegment(listPointsReference[0], listPointsReference[1]);
                switch (ModoGuia)
                {
                    case TypeCuves.CURVE:
                        break;
                    case TypeCuves.AB:
                        GenerateStraightParallels();
                        break;
                    case TypeCuves.H:
                        break;
                    case TypeCuves.AA:
                        GenerateStraightParallels();
                        break;
                    default:
                        break;
                }

            }
            catch
            {

            }
        }
        #endregion
        #region funciones de generacion de lineas de guia en tiempo de ejecucion
        /// <summary>
        /// Moves each end of the line outward by extendGuie. Each call to GetNewPointToExtend is
        /// given the far end first and the end to move second, so the direction follows the line
        /// itself.
        /// </summary>
        static void ExtendLine()
        {
            CPointF Pt0 = new CPointF();
            CPointF Pt1 = new CPointF();

            if (listPointsLine.Count > 1)
            {
                try
                {
                    Pt0 = GeometryGua.GetNewPointToExtend(listPointsLine[listPointsLine.Count - 1], listPointsLine[0], extendGuie);
                    Pt1 = GeometryGua.GetNewPointToExtend(listPointsLine[0], listPointsLine[listPointsLine.Count - 1], extendGuie);
                    listPointsLine[0] = Pt0; listPointsLine[listPointsLine.Count - 1] = Pt1;
                }
                catch
                {

                }

            }
        }
        /// <summary>
        /// Works like ExtendLine with an explicit distance. It changes the stored line in place, so
        /// repeated calls keep lengthening it, and the reference is not rebuilt until LoadLineGuie
        /// runs.
        /// </summary>
        static public void ExtendGuieLine(float Extend)
        {
            CPointF Pt0 = new CPointF();
            CPointF Pt1 = new CPointF();

            if (listPointsLine.Count > 1)
            {
                try
                {
                    Pt0 = GeometryGua.GetNewPointToExtend(listPointsLine[listPointsLine.Count - 1], listPointsLine[0], Extend);
                    Pt1 = GeometryGua.GetNewPointToExtend(listPointsLine[0], listPointsLine[listPointsLine.Count - 1], Extend);
                    listPointsLine[0] = Pt0; listPointsLine[listPointsLine.Count - 1] = Pt1;
                }
                catch
                {

                }

            }
        }
        /// <summary>
        /// Needs more than two points and takes each end's direction from its neighbour, so only
        /// the first and last points move.
        /// </summary>
        static void ExtendCurve()
        {
            CPointF Pt0 = new CPointF();
            CPointF Pt1 = new CPointF();

            if (listPointsCurve.Count > 2)
            {
                try
                {
                    Pt0 = GeometryGua.GetNewPointToExtend(listPointsCurve[1], listPointsCurve[0], extendGuie);
                    Pt1 = GeometryGua.GetNewPointToExtend(listPointsCurve[listPointsCurve.Count - 2], listPointsCurve[listPointsCurve.Count - 1], extendGuie);
                    listPointsCurve[0] = Pt0; listPointsCurve[listPointsCurve.Count - 1] = Pt1;
                }
                catch
                {

                }

            }
        }
        /// <summary>
        /// Uses only the first and last reference points, so on a curve this is the overall chord
        /// direction, not any single segment's direction. An empty list throws, and the catch keeps
        /// the previous values.
        /// </summary>
        static void CalculateTrajectoryEnd()
        {
            try
            {
                GuieTrajectoryEndR = _GeometryGuaja.GeometryGua.GetRadianFromTwoPoint(listPointsReference[0], listPointsReference[listPointsReference.Count - 1]);
                GuieTrajectoryEndPerR = GuieTrajectoryEndR + (float)(Math.PI / 2.0f);
            }
            catch
            {

            }
        }


        /// <summary>
        /// After a pass shift has armed checkReference, this rebuilds the curved parallels around
        /// the reference once the position comes within 0.4 × anchoLabor of a reference vertex (8
        /// for a width of 20). The rebuild also resets parallelIndex to 0.
        /// </summary>
        static public void CheckIfInCurveReference()
        {
            CSearchSeg Info = new CSearchSeg();
            if (checkReference)
            {
                Info = GetInfoGuieReference();
                if (Info.DistanceMin < anchoLabor * 0.8 / 2)
                {
                    checkReference = false;
                    GenerateCurveParallels();
                }

            }

        }
        /// <summary>
        /// Sets an AB line from two given points, extends it and loads it as the guide. It does not
        /// save to disk.
        /// </summary>
        static public void LoadLineABFromTwoPoint(CPointF Pa, CPointF Pb)
        {
            listPointsLine.Clear();
            listPointsLine.Add(Pa);
            listPointsLine.Add(Pb);
            ExtendLine();
            LoadLineGuie(0, 0);
            isGuieLoaded = true;
        }
        #endregion
        #region funciones Visuales general
        /// <summary>
        /// PushMatrix and PopMatrix bracket Set2DTo3DMatrix, so the 2D-to-3D transform does not
        /// stay active for whatever is drawn next.
        /// </summary>
        static public void DrawThreeParalell()
        {

            gl.PushMatrix();
            OpenGl.Set2DTo3DMatrix();
            OpenGl.DrawLineAsPolygone(listPointsBefore.ToArray(), colorParallel, anchoParallel, 1);
            OpenGl.DrawLineAsPolygone(listPointsCurrent.ToArray(), colorParallel, anchoParallel, 1);
            OpenGl.DrawLineAsPolygone(listPointsAfter.ToArray(), colorParallel, anchoParallel, 1);
            gl.PopMatrix();

        }
        static public void DrawGuieHead()
        {
            gl.PushMatrix();
            OpenGl.Set2DTo3DMatrix();
            OpenGl.DrawLineAsPolygone(ListPointsHead.ToArray(), colorHead, anchoHead, 1);
            gl.PopMatrix();
        }
        /// <summary>
        /// Draws only an AB line or head capture in progress; a free curve capture is not drawn
        /// here. PopMatrix runs even if drawing throws, because the catch swallows the error.
        /// </summary>
        static public void DrawCurveInProcess()
        {
            gl.PushMatrix();
            OpenGl.Set2DTo3DMatrix();

            try
            {
                if (isProcessLine)
                {
                    OpenGl.DrawLineAsPolygone(generatorCurve.ListPoints.ToArray(), colorLine, anchoLine, 1);
                }
                if (isProcessHead)
                {
                    OpenGl.DrawLineAsPolygone(generatorHead.ListPoints.ToArray(), colorHead, anchoHead, 1);
                }
            }
            catch
            {

            }
            gl.PopMatrix();

        }
        static public void DrawGuieCurve()
        {
            gl.PushMatrix();
            OpenGl.Set2DTo3DMatrix();
            OpenGl.DrawLineAsPolygone(listPointsCurve.ToArray(), colorCurve, anchoCurve, 1);
            gl.PopMatrix();

        }
        static public void DrawGuieLine()
        {
            gl.PushMatrix();
            OpenGl.Set2DTo3DMatrix();
            OpenGl.DrawLineAsPolygone(listPointsLine.ToArray(), colorLine, anchoLine, 1);
            gl.PopMatrix();
        }
        /// <summary>
        /// Funcion visual graphic del linegardiant e la guia de referencia
        /// </summary>
        static public void DrawGuieLineGrf(CPointF PCurrent, Graphics G, Size S, float Zoom)
        {
            // Maps world points to pixels around the centre of the view, with Y flipped. For S =
            // 200×100, PCurrent (0,0), Zoom 1 and point (100,50): x = (int)25.95 + 100 = 125 and y
            // = (int)(−12.98) + 50 = 38.
            Point PtC = new Point(S.Width / 2, S.Height / 2);
            int x;
            int y;
            List<Point> A;
            A = new List<Point>();
            A.Clear();
            // DrawLines needs at least two points, hence the count check.
            if (listPointsLine.Count > 1)
            {
                for (int i = 0; i < listPointsLine.Count; i++)
                {
                    x = (int)((listPointsLine[i].X - PCurrent.X) * 0.259512f * Zoom) + PtC.X;
                    y = (int)((PCurrent.Y - listPointsLine[i].Y) * 0.259512f * Zoom) + PtC.Y;
                    A.Add(new Point(x, y));
                }
                // The pen width is fixed at 3 pixels here, so GuieLineAnchoLine does not affect
                // this view.
                penLine.Width = 3;
                G.DrawLines(penLine, A.ToArray());
            }
        }
        ///<summary>
        /// Dibuja las lineas de generacion de curvas es decir el area de referencia de generacion de curvas
        ///</summary>
        static public void DrawGuieCurveGrf(CPointF PCurrent, Graphics G, Size S, float Zoom)
        {
            // Uses the same centre-and-flip mapping as DrawGuieLineGrf, applied to the recorded
            // curve.
            Point PtC = new Point(S.Width / 2, S.Height / 2);
            int x;
            int y;
            List<Point> A;
            A = new List<Point>();
            A.Clear();
            if (listPointsCurve.Count > 1)
            {
                for (int i = 0; i < listPointsCurve.Count; i++)
                {
                    x = (int)((listPointsCurve[i].X - PCurrent.X) * 0.259512f * Zoom) + PtC.X;
                    y = (int)((PCurrent.Y - listPointsCurve[i].Y) * 0.259512f * Zoom) + PtC.Y;
                    A.Add(new Point(x, y));
                }
                penCurve.Width = 3;
                G.DrawLines(penCurve, A.ToArray());
            }
        }
        ///<summary>
        /// Funcion encargada de dibujar el cabezal
        ///</summary>
        static public void DrawGuieHeadGrf(CPointF PCurrent, Graphics G, Size S, float Zoom)
        {
            // Uses the same mapping, applied to the head polygon; the polygon is drawn open,
            // without a closing edge.
            Point PtC = new Point(S.Width / 2, S.Height / 2);
            int x;
            int y;
            List<Point> A;
            A = new List<Point>();
            A.Clear();
            if (ListPointsHead.Count > 1)
            {
                for (int i = 0; i < ListPointsHead.Count; i++)
                {
                    x = (int)((ListPointsHead[i].X - PCurrent.X) * 0.259512f * Zoom) + PtC.X;
                    y = (int)((PCurrent.Y - ListPointsHead[i].Y) * 0.259512f * Zoom) + PtC.Y;
                    A.Add(new Point(x, y));
                }
                penHead.Width = 3;
                G.DrawLines(penHead, A.ToArray());
            }
        }
        #endregion
        #region Funciones internas
        /// <summary>
        /// Walks consecutive triples of the Before list. A turn sharper than π/2 deletes the middle
        /// point. A turn above smoothRadUmbral either deletes the middle point, when the outer two
        /// are closer than smoothDistanceUmbral, or moves it to D/2 from point i on the bearing
        /// toward point i+2. For example, with D = 20 the middle point is placed 10 from point i.
        /// </summary>
        static private void SmoothBefore()
        {
            int i = 0;
            if (listPointsBefore.Count > 2)
            {
                while (i < listPointsBefore.Count - 2)
                {
                    float RadDelta = GeometryGua.GetDeltaAbsRadThreePoint(listPointsBefore[i], listPointsBefore[i + 1], listPointsBefore[i + 2]);
                    if (RadDelta > Math.PI / 2.0)
                    {

                        // Any change restarts the walk at 0, so earlier triples are checked again
                        // against the new neighbours.
                        listPointsBefore.RemoveAt(i + 1); i = 0;
                    }
                    else
                        if (RadDelta > smoothRadUmbral)
                        {
                            CPointF Pa = new CPointF();
                            double D;
                            float RadNew;
                            D = GeometryGua.GetDistanceTwoAbsPointF(listPointsBefore[i], listPointsBefore[i + 2]);
                            if (D < smoothDistanceUmbral)
                            {
                                listPointsBefore.RemoveAt(i + 1);
                                i = 0;
                                continue;
                            }
                            RadNew = GeometryGua.GetRadianFromTwoPoint(listPointsBefore[i], listPointsBefore[i + 2]);

                            Pa = GeometryGua.GetNewPointOrgRadLong(listPointsBefore[i], RadNew, (float)(D / 2.0));
                            // When the middle point already sits where it would be moved, the loop
                            // advances; without this it would rewrite the same point and restart
                            // forever.
                            if (Pa.X == listPointsBefore[i + 1].X && Pa.Y == listPointsBefore[i + 1].Y)
                            {
                                i++;
                                continue;
                            }
                            listPointsBefore[i + 1] = Pa;
                            i = 0;

                        }
                        else
                        {
                            i++;
                        }
                }
            }
        }
        /// <summary>
        /// Applies the same smoothing rules as SmoothBefore to the After list.
        /// </summary>
        static private void SmoothAfter()
        {
            int i = 0;

            if (listPointsAfter.Count > 2)
            {
                while (i < listPointsAfter.Count - 2)
                {
                    float RadDelta = GeometryGua.GetDeltaAbsRadThreePoint(listPointsAfter[i], listPointsAfter[i + 1], listPointsAfter[i + 2]);
                    if (RadDelta > Math.PI / 2.0)
                    {

                        listPointsAfter.RemoveAt(i + 1);
                        i = 0;
                    }
                    else
                        if (RadDelta > smoothRadUmbral)
                        {
                            CPointF Pa = new CPointF();
                            double D;
                            float RadNew;
                            D = GeometryGua.GetDistanceTwoAbsPointF(listPointsAfter[i], listPointsAfter[i + 2]);
                            if (D < smoothDistanceUmbral)
                            {
                                listPointsAfter.RemoveAt(i + 1);
                                i = 0;
                                continue;
                            }
                            RadNew = GeometryGua.GetRadianFromTwoPoint(listPointsAfter[i], listPointsAfter[i + 2]);

                            Pa = GeometryGua.GetNewPointOrgRadLong(listPointsAfter[i], RadNew, (float)(D / 2.0));
                            if (Pa.X == listPointsAfter[i + 1].X && Pa.Y == listPointsAfter[i + 1].Y)
                            {
                                i++;
                                continue;
                            }
                            listPointsAfter[i + 1] = Pa;
                            i = 0;
                        }
                        else
                        {
                            i++;
                        }
                }
            }
        }

        #region Funcion Super Importante LLamada a calculo de pags y areas

static float hectareas;
/// <summary>
/// Reading this recomputes the area from the current head list each time.
/// </summary>
static public float Hectareas
{
    get { CalculateArea(); return hectareas; }

}

        #endregion
static double perimetro;
/// <summary>
/// Holds the value from the last CalculateArea; unlike Hectareas, reading it does not recompute.
/// </summary>
static public double Perimetro
{
    get { return perimetro; }
}
 
        #region funcion de calculo de area y perimetro
        /// <summary>
        /// Uses the shoelace formula over the head polygon, closing back to the first point, then
        /// divides by 10000. The square (0,0),(100,0),(100,100),(0,100) sums to 20000, which halves
        /// to 10000 and becomes 1. The perimeter skips the closing edge, giving 300. With fewer
        /// than three points both values are 0.
        /// </summary>
        static private void CalculateArea()
        {

            hectareas = 0;
            perimetro = 0;
            if (ListPointsHead.Count > 2)
            {

                for (int i = 0; i < ListPointsHead.Count; i++)
                {
                    int j = (i + 1) % ListPointsHead.Count;
                    hectareas += ListPointsHead[i].X * ListPointsHead[j].Y;
                    hectareas -= ListPointsHead[i].Y * ListPointsHead[j].X;

                    if (i < ListPointsHead.Count - 1)
                    {
                        perimetro += GeometryGua.GetDistanceTwoAbsPointF(ListPointsHead[i], ListPointsHead[i + 1]);
                    }
                }
                hectareas /= 2;
                hectareas = System.Math.Abs(hectareas);
                hectareas /= 10000;
            }
        }
        #endregion

        #region Funciones de Informacion localizacion y convercion de linea paralela recta en el tiempo
/// <summary>
/// Finds the Before vertex nearest the current position (vertices only, not points along segments).
/// IndexB is that vertex and IndexA is the best one found before it, sorted so that IndexA &lt;
/// IndexB. For distances [5,3,4,1], the nearest is 3 and the earlier best is 1. If vertex 0 is
/// nearest, the pair is (0,1). With fewer than two points the default CSearchSeg is returned.
/// </summary>
static public CSearchSeg GetInfoGuieBefore()
{
    CSearchSeg SgRs = new CSearchSeg();
    if (listPointsBefore.Count > 1)
    {

        double Min = Math.Sqrt(Math.Pow(listPointsBefore[0].Y - pointCurrentRelative.Y, 2) + Math.Pow(listPointsBefore[0].X - pointCurrentRelative.X, 2));
        Min = Math.Abs(Min);
        int D = 0;
        int LastIndex = 1;
        for (int i = 1; i < listPointsBefore.Count; i++)
        {
            double Dis = Math.Sqrt(Math.Pow(listPointsBefore[i].Y - pointCurrentRelative.Y, 2) + Math.Pow(listPointsBefore[i].X - pointCurrentRelative.X, 2));
            Dis = Math.Abs(Dis);
            if (Dis < Min)
            {
                LastIndex = D;
                Min = Dis;
                D = i;
            }

        }
        SgRs.DistanceMin = (float)Min;
        if (D > LastIndex)
        {
            SgRs.IndexA = LastIndex;
            SgRs.IndexB = D;
        }
        else
        {
            SgRs.IndexA = D;
            SgRs.IndexB = LastIndex;
        }

    }
    return SgRs;
}

/// <summary>
/// Applies the same nearest-vertex rule as GetInfoGuieBefore to the Current list.
/// </summary>
static public CSearchSeg GetInfoGuieCurrent()
{

    CSearchSeg SgRs = new CSearchSeg();
    if (listPointsCurrent.Count > 1)
    {

        double Min = Math.Sqrt(Math.Pow(listPointsCurrent[0].Y - pointCurrentRelative.Y, 2) + Math.Pow(listPointsCurrent[0].X - pointCurrentRelative.X, 2));
        Min = Math.Abs(Min);
        int D = 0;
        int LastIndex = 1;
        for (int i = 1; i < listPointsCurrent.Count; i++)
        {
            double Dis = Math.Sqrt(Math.Pow(listPointsCurrent[i].Y - pointCurrentRelative.Y, 2) + Math.Pow(listPointsCurrent[i].X - pointCurrentRelative.X, 2));
            Dis = Math.Abs(Dis);
            if (Dis < Min)
            {
                LastIndex = D;
                Min = Dis;
                D = i;
            }

        }
        SgRs.DistanceMin = (float)Min;
        if (D > LastIndex)
        {
            SgRs.IndexA = LastIndex;
            SgRs.IndexB = D;
        }
        else
        {
            SgRs.IndexA = D;
            SgRs.IndexB = LastIndex;
        }
    }
    return SgRs;
}
/// <summary>
/// Applies the same nearest-vertex rule as GetInfoGuieBefore to the After list.
/// </summary>
static public CSearchSeg GetInfoGuieAfter()
{
    CSearchSeg SgRs = new CSearchSeg();
    if (listPointsAfter.Count > 1)
    {

        double Min = Math.Sqrt(Math.Pow(listPointsAfter[0].Y - pointCurrentRelative.Y, 2) + Math.Pow(listPointsAfter[0].X - pointCurrentRelative.X, 2));
        Min = Math.Abs(Min);
        int D = 0;
        int LastIndex = 1;
        for (int i = 1; i < listPointsAfter.Count; i++)
        {
            double Dis = Math.Sqrt(Math.Pow(listPointsAfter[i].Y - pointCurrentRelative.Y, 2) + Math.Pow(listPointsAfter[i].X - pointCurrentRelative.X, 2));
            Dis = Math.Abs(Dis);
            if (Dis < Min)
            {
                LastIndex = D;
                Min = Dis;
                D = i;
            }

        }
        SgRs.DistanceMin = (float)Min;
        if (D > LastIndex)
        {
            SgRs.IndexA = LastIndex;
            SgRs.IndexB = D;
        }
        else
        {
            SgRs.IndexA = D;
            SgRs.IndexB = LastIndex;
        }
    }
    return SgRs;
}
/// <summary>
/// Applies the same nearest-vertex rule to the reference; CheckIfInCurveReference uses only
/// DistanceMin.
/// </summary>
static public CSearchSeg GetInfoGuieReference()
{
    CSearchSeg SgRs = new CSearchSeg();
    if (listPointsReference.Count > 1)
    {

        double Min = Math.Sqrt(Math.Pow(listPointsReference[0].Y - pointCurrentRelative.Y, 2) + Math.Pow(listPointsReference[0].X - pointCurrentRelative.X, 2));
        Min = Math.Abs(Min);
        int D = 0;
        int LastIndex = 1;
        for (int i = 1; i < listPointsReference.Count; i++)
        {
            double Dis = Math.Sqrt(Math.Pow(listPointsReference[i].Y - pointCurrentRelative.Y, 2) + Math.Pow(listPointsReference[i].X - pointCurrentRelative.X, 2));
            Dis = Math.Abs(Dis);
            if (Dis < Min)
            {
                LastIndex = D;
                Min = Dis;
                D = i;
            }

        }
        SgRs.DistanceMin = (float)Min;
        if (D > LastIndex)
        {
            SgRs.IndexA = LastIndex;
            SgRs.IndexB = D;
        }
        else
        {
            SgRs.IndexA = D;
            SgRs.IndexB = LastIndex;
        }
    }
    return SgRs;
}
        #endregion

/// <summary>
/// Which of the three parallels the position is nearest; the values match the ±1 offsets applied to
/// parallelIndex.
/// </summary>
enum ParallelSide
{
    Before = -1,
    Current = 0,
    After = 1
}

/// <summary>
/// Publishes segment A→B with its bearing in degrees and radians, and raises NewChangeOfSegment.
/// </summary>
private static void SetSegment(CPointF A, CPointF B)
{
    SegmentPointA = A;
    SegmentPointB = B;
    SegmentTrajectoryG = _GeometryGuaja.GeometryGua.GetGradesFromTwoPoint(SegmentPointA, SegmentPointB);
    SegmentTrajectoryR = _GeometryGuaja.GeometryGua.GetRadianFromTwoPoint(SegmentPointA, SegmentPointB);
    NewChangeOfSegment = true;
}
/// <summary>
/// Call after each position update. It chooses the nearest parallel, publishes its nearest segment,
/// and shifts the trio when the position is on a neighbour long enough to count, then updates
/// ParallelGuieAbsolute. Any exception is swallowed, leaving the state partly updated.
/// </summary>
static public void CheckChangeSegemntAndThreeParallel()
{
    try
    {
        if (listPointsReference.Count > 1)
        {
            CSearchSeg SgCurrent ;
            CSearchSeg SgBefore ;
            CSearchSeg SgAfter ;
            int ParallelGuie = 0;
            ParallelSide ParallelForEnd = ParallelSide.Current;
            SgBefore = new CSearchSeg();
            SgCurrent = new CSearchSeg();
            SgAfter = new CSearchSeg();
           SgBefore = GetInfoGuieBefore();
           SgCurrent = GetInfoGuieCurrent();
           SgAfter = GetInfoGuieAfter();
            // Comparisons are strict, so a tie between parallels falls through to the After
            // branch.
            if (SgBefore.DistanceMin < SgCurrent.DistanceMin && SgBefore.DistanceMin < SgAfter.DistanceMin)
            {

                ParallelForEnd = ParallelSide.Before;
                // The pass recorded for the segment is parallelIndex+1 on Before, parallelIndex on
                // Current and parallelIndex−1 on After; a change in either the pass or the indices
                // republishes it.
                if (segmentIndexA != SgBefore.IndexA || segmentIndexB != SgBefore.IndexB || segmentPass != parallelIndex + 1)
                {
                    segmentPass = parallelIndex + 1;
                    segmentIndexA = SgBefore.IndexA;
                    segmentIndexB = SgBefore.IndexB;
                    SetSegment(listPointsBefore[SgBefore.IndexA], listPointsBefore[SgBefore.IndexB]);
                }


            }
            else if (SgCurrent.DistanceMin < SgBefore.DistanceMin && SgCurrent.DistanceMin < SgAfter.DistanceMin)
            {

                ParallelForEnd = ParallelSide.Current;
                if (segmentIndexA != SgCurrent.IndexA || segmentIndexB != SgCurrent.IndexB || segmentPass != parallelIndex)
                {
                    segmentPass = parallelIndex;
                    segmentIndexA = SgCurrent.IndexA;
                    segmentIndexB = SgCurrent.IndexB;
                    SetSegment(listPointsCurrent[SgCurrent.IndexA], listPointsCurrent[SgCurrent.IndexB]);
                }
            }
            else
            {

                ParallelForEnd = ParallelSide.After;
                if (segmentIndexA != SgAfter.IndexA || segmentIndexB != SgAfter.IndexB || segmentPass != parallelIndex - 1)
                {
                    segmentPass = parallelIndex - 1;
                    segmentIndexA = SgAfter.IndexA;
                    segmentIndexB = SgAfter.IndexB;
                    SetSegment(listPointsAfter[SgAfter.IndexA], listPointsAfter[SgAfter.IndexB]);
                }

            }
            // A nearest parallel other than Current arms checkReference, so CURVE mode can later
            // rebuild around the reference.
            if (ParallelForEnd != ParallelSide.Current)
            {
                checkReference = true;

                switch (ParallelForEnd)
                {
                    case ParallelSide.Before:
                        // The shift happens only when Before spans more than controlDoubleC end to
                        // end; for example, with controlDoubleC 5 a 3-long Before list never
                        // becomes Current.
                        if (GeometryGua.GetDistanceTwoAbsPointF(listPointsBefore[0], listPointsBefore[listPointsBefore.Count - 1]) > controlDoubleC)
                        {
                            ParallelGuie = 0;
                            parallelIndex++;

                            // The trio rotates: old Current becomes After and old Before becomes
                            // Current, and only Before is recomputed. CURVE mode leaves Before as
                            // it is until CheckIfInCurveReference rebuilds.
                            listPointsAfter.Clear();
                            listPointsAfter.AddRange(listPointsCurrent);
                            listPointsCurrent.Clear();
                            listPointsCurrent.AddRange(listPointsBefore);
                            switch (ModoGuia)
                            {
                                case TypeCuves.CURVE:
                                    break;
                                case TypeCuves.AB:
                                    GenerateStraightBefore();
                                    break;
                                case TypeCuves.H:
                                    break;
                                case TypeCuves.AA:
                                    GenerateStraightBefore();
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // No shift happens, but the reported pass already points to the Before
                            // side.
                            ParallelGuie = 1;
                        }



                        break;
                    default:
                        if (GeometryGua.GetDistanceTwoAbsPointF(listPointsAfter[0], listPointsAfter[listPointsAfter.Count - 1]) > controlDoubleC)
                        {
                            ParallelGuie = 0;
                            parallelIndex--;

                            // The mirror rotation: old Current becomes Before, old After becomes
                            // Current, and After is recomputed in AB and AA mode.
                            listPointsBefore.Clear();
                            listPointsBefore.AddRange(listPointsCurrent);
                            listPointsCurrent.Clear();
                            listPointsCurrent.AddRange(listPointsAfter);
                            switch (ModoGuia)
                            {
                                case TypeCuves.CURVE:
                                    break;
                                case TypeCuves.AB:
                                    GenerateStraightAfter();
                                    break;
                                case TypeCuves.H:
                                    break;
                                case TypeCuves.AA:
                                    GenerateStraightAfter();
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {


                            ParallelGuie = -1;
                        }
                        break;
                }

            }
            // For example, parallelIndex 2 with a Before that is too short gives
            // ParallelGuieAbsolute 3.
            ParallelGuieAbsolute = parallelIndex + ParallelGuie;
        }
    }
    catch
    {
    }
}
        #endregion
    }
}
