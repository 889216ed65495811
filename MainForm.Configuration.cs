/*
 * Copies the stored settings held in BackInfoPilot, BackInfoSeed, BackInfoCanSteer,
 * BackInfoSteerSms and BackInfoShpApp into the form's panels, its serial ports, and the static
 * setup of the guidance, curve, map job, machine, flag, antenna and seed modules. The single
 * method runs from top to bottom and returns nothing. Several steps correct a stored setting and
 * write it back before later steps read it: the zoom range, the antenna offset, the guide type and
 * the manual speed. Values worked out early are reused further down, so cameraHeight feeds the map
 * zoom and the virtual antenna flag feeds the map job setup.
 */
using System;
using _GetStringIdiomaLight;

using _BackInfoPilot;
using _MessageBoxGl;
using _FileFuntions;
using _GuruCom;
using _ZalratixMsnListGl;
using _GpsHelperComun;
using _GestionMapPilot;
using _RenderingEngine;
using _BackInfoSeed;

using System.Windows.Forms;
using System.Drawing;
using _LabelGl;
using _CentroSeedGl;
using _SwicherRs232Com;
using _ConfCanSteerSms;

using _MapCsv;
using _CurvesMat;
using _LinePatron;
using _CurvesCreate;
using _VirtualAntenna;
using _GnssUtils;
using _FlagGl;

using _MapJobJr;
using _KeyMultiInfoGl;
using _MiniMapGl;
using _ToolMonitorRunApp;
using _CentroGuideGl;
using _SeedCom;
using _BackInfoShpApp;
using _ShpAppJr;
using _MachineGl;
using _MasterFlowRs232Com;
using _NmeaUbloxComSms;
using _ControlPanelInfoTest;
using _VerifyAllSensor;
using _BackInfoSteerSms;
using _BackInfoCanSteer;
using _FuncionesRS232;
using _OpenGLControl;
using _PatronGuieLine;

public sealed partial class MainForm : Form
{
    #region ========================================= LOAD
    /// <summary>
    /// Preconditions: BackInfoPilot.Timer.Patron must be at least 1, because the WinForms timer
    /// rejects a smaller Interval and the value also divides many millisecond spans further down.
    /// Each filter file line must parse as a byte. An exception at any step stops the method, and
    /// every module configured after that step keeps its previous values.
    /// </summary>
    private void ApplyConfiguration()
    {
        // Each panel's visibility follows one stored flag. Left and Top are relative to the parent
        // control and come from the Menu settings, so moving a panel only needs the stored
        // coordinates changed.
        controlPanelInfoB.Visible = BackInfoPilot.PanelsEnable.ControlGuie;
        controlPanelInfoB.Left = BackInfoPilot.Menu.PanelInfoMatu_Left;
        controlPanelInfoB.Top = BackInfoPilot.Menu.PanelInfoMatu_Top;

        controlPanelInfoC.Visible = BackInfoPilot.PanelsEnable.PatronGuiadoCurves;
        centerPanel.Visible = BackInfoPilot.EnableInfoFabricante;
        centerPanel.Location = new Point(BackInfoPilot.Menu.panelInfoFabricante_Left, BackInfoPilot.Menu.panelInfoFabricante_Top);
        driftPanel.Visible = BackInfoPilot.Pilot.EnableInfoDriftLine;
        driftPanel.Location = new Point(BackInfoPilot.Menu.panelTestDriftLine_Left, BackInfoPilot.Menu.panelTestDriftLine_Top);

        this.bottomPanel.Visible = BackInfoPilot.EnablePanelCorteVirtualInfoTest;
        this.monitorPanel.Visible = BackInfoPilot.EnableInfoThread;
        controlPanelInfoA.Visible = BackInfoPilot.PanelsEnable.SimulatorSteer;

        #region =============== PANELES FUNTIONRING CONFIGURATION
        centerPanel.Visible = BackInfoPilot.EnableInfoFabricante;
        bottomPanel.Visible = BackInfoPilot.EnablePanelCorteVirtualInfoTest;
        monitorPanel.Visible = BackInfoPilot.EnableInfoThread;
        #endregion

        // The mode panel is tied to the pilot logging flag, not to a PanelsEnable entry like the
        // panels above.
        modePanel.Visible = BackInfoPilot.Pilot.EnableLogMsnFFF8P30;

        // Guide and map configuration captions are looked up by numeric text id in the current
        // language. The ids do not follow the word order, for example Word1004 takes 308 while
        // Word1001 takes 309, so check each pair before renumbering.
        GuideWords.Word1001 = GetStringIdiomaLight.GetString(309);
        GuideWords.Word1002 = GetStringIdiomaLight.GetString(310);
        GuideWords.Word1003 = GetStringIdiomaLight.GetString(311);
        GuideWords.Word1004 = GetStringIdiomaLight.GetString(308);
        GuideWords.Word1005 = GetStringIdiomaLight.GetString(312);
        GuideWords.Word1006 = GetStringIdiomaLight.GetString(313);
        GuideWords.Word1007 = GetStringIdiomaLight.GetString(314);
        GuideWords.Word1008 = GetStringIdiomaLight.GetString(315);
        CKMapConfigureGl.Word1 = GetStringIdiomaLight.GetString(324);
        CKMapConfigureGl.Word2 = GetStringIdiomaLight.GetString(325);
        CKMapConfigureGl.Word3 = GetStringIdiomaLight.GetString(326);
        CKMapConfigureGl.Word4 = GetStringIdiomaLight.GetString(327);
        CKMapConfigureGl.Word5 = GetStringIdiomaLight.GetString(328);
        CKMapConfigureGl.Word6 = GetStringIdiomaLight.GetString(329);
        CKMapConfigureGl.Word7 = GetStringIdiomaLight.GetString(330);
        CKMapConfigureGl.Word8 = GetStringIdiomaLight.GetString(331);
        CKMapConfigureGl.Word9 = GetStringIdiomaLight.GetString(332);

        // Each call fills one AGC or AGS message text list from a file under the Pro folder, also
        // passing the current language value. The lists are passed by ref, so the call can replace
        // the list object itself.
        FileFuntions.GetListStringFromFile(ref GuruCom.AgcCommands.ListMESSAGES_E, BackInfoPilot.Idioma, AppFlags.DirApp + @"\Pro\LogError_AGC_MESSAGES_E.txt");
        FileFuntions.GetListStringFromFile(ref GuruCom.AgcCommands.ListSTEERING_MESSAGE_E, BackInfoPilot.Idioma, AppFlags.DirApp + @"\Pro\LogError_AGC_MESSAGE_STE.txt");
        FileFuntions.GetListStringFromFile(ref GuruCom.AGS.ListSTEERING_ENGAGE_STATE_E, BackInfoPilot.Idioma, AppFlags.DirApp + @"\Pro\LogError_AGS_STEERING_ENGAGE_STATE.txt");

        #region ==================================== LOAD FILTERS
        // The filter list is cleared before it is refilled, so calling this method again does not
        // append duplicate entries.
        GuruCom.ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.Clear();
        string[] Lines = FileFuntions.GetListStringFromFile(AppFlags.DirApp + @"\Pro\Filter_AGC_MESSAGE_STE.Txt", 0);
        // Each line is parsed with Convert.ToByte and then cast to the enum. For example, "12"
        // becomes enum value 12, while "300" throws OverflowException and "abc" throws
        // FormatException, which leaves the list only partly filled.
        for (int i = 0; i < Lines.Length; ++i) GuruCom.ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.Add((GuruCom.AgcCommands.AGC_MESSAGE_STEERING_MESSAGE_E)Convert.ToByte(Lines[i]));
        GuruCom.ListFilterAGC_MESSAGES_E.Clear();
        Lines = FileFuntions.GetListStringFromFile(AppFlags.DirApp + @"\Pro\Filter_AGC_MESSAGES_E.Txt", 0);
        for (int i = 0; i < Lines.Length; ++i) GuruCom.ListFilterAGC_MESSAGES_E.Add((GuruCom.AgcCommands.AGC_MESSAGES_E)Convert.ToByte(Lines[i]));
        #endregion

        #region ==================================== MODULES + GPS
        // The AGC communication module is active only when the work system is in pilot mode.
        GuruCom.EnableModule = BackInfoPilot.ModesWorkSystem.Pilot;
        gpsPanel.Visible = BackInfoPilot.Pilot.EnableInfoFactory;
        // GradesAverageCount is also used below as the map averaging count, so one setting drives
        // both.
        GuruCom.Setup.DegreesAverageCount = BackInfoPilot.GradesAverageCount;

        // Reading the second NMEA source is switched off first and turned back on only in Custom
        // GPS read mode, so any other mode leaves it disabled.
        GuruCom.Nmea2Read.Enable = false;
        if (AppFlags.ReadInfoGpsMode == BackInfoPilot.ModeReadInfoGps.Custom)
        {
            GuruCom.Nmea2Read.Enable = true;
        }
        #endregion

        #region ==================================== PATRON GUIADO
        // The guide pattern files live in the current job folder, as do the curve, CSV, map job
        // and flag files set below.
        LinePatron.Setup.PathWorks = AppFlags.JobFolder;
        LinePatron.Setup.AnchoLabor = BackInfoPilot.AnchoLabor;

        LinePatron.Setup.AspectHead.Widht = BackInfoPilot.GuiaHeadAnchoLinea;
        // Stored colors are strings converted to a packed ARGB integer. Color.FromArgb(int) takes
        // alpha from the high byte, so the stored value must include alpha or the line is drawn
        // transparent.
        LinePatron.Setup.AspectHead.Color1 = Color.FromArgb(BackInfoPilot.ConvertStringColorToInt(BackInfoPilot.GuiaHeadColorLinea));
        LinePatron.Setup.AspectHead.ZoomInfo = BackInfoPilot.GuiaHeadZoomInfo;

        LinePatron.Setup.AspectLine.Widht = BackInfoPilot.GuiaLineaAnchoLinea;
        LinePatron.Setup.AspectLine.Color1 = Color.FromArgb(BackInfoPilot.ConvertStringColorToInt(BackInfoPilot.GuiaLineaColorLinea));
        LinePatron.Setup.AspectLine.ZoomInfo = BackInfoPilot.GuiaLineaZoomInfo;

        LinePatron.Setup.AspectParalell.Widht = BackInfoPilot.GuiaParallelAnchoLinea;
        LinePatron.Setup.AspectParalell.Color1 = Color.FromArgb(BackInfoPilot.ConvertStringColorToInt(BackInfoPilot.GuiaParallelColorLinea));
        LinePatron.Setup.AspectParalell.ZoomInfo = BackInfoPilot.GuiaParallelZoomInfo;

        LinePatron.Setup.Head.DistanceToRect = BackInfoPilot.UmbralHeadDistanceToRect;
        LinePatron.Setup.Head.DistanceToPointMin = BackInfoPilot.UmbralHeadDistanceToPointMin;
        LinePatron.Setup.Head.DistanceToPointMax = BackInfoPilot.UmbralHeadDistanceToPointMax;
        LinePatron.Setup.Head.GradesToRect = BackInfoPilot.UmbralHeadGradesToRect;

        // In simulator server mode, the guide extension depends on the process type. RecArriba
        // gives 0, both AB types give ExtendRectaAB, and any other type leaves ExtendGuie at its
        // previous value. Outside simulator mode, ExtendRectaAB is always used.
        if (RuntimeFlags.SimulatorServer)
        {
            switch (BackInfoPilot.Pilot.PatronGuie.TypeProcess1)
            {
                case BackInfoPilot.Pilot.PatronGuie.TypeProcess.RecArriba: LinePatron.Setup.ExtendGuie = 0; break;
                case BackInfoPilot.Pilot.PatronGuie.TypeProcess.AB_Mitad: LinePatron.Setup.ExtendGuie = BackInfoPilot.ExtendRectaAB; break;
                case BackInfoPilot.Pilot.PatronGuie.TypeProcess.AB_Prolongar: LinePatron.Setup.ExtendGuie = BackInfoPilot.ExtendRectaAB; break;
            }
        }
        else
        {
            LinePatron.Setup.ExtendGuie = BackInfoPilot.ExtendRectaAB;
        }
        #endregion

        #region ==================================== CURVAS
        // The working width AnchoLabor is given to the line pattern, the curves, curve creation,
        // the map job, the machine and PatronGuieLine, so every layer draws and spaces passes with
        // the same width.
        CurvesMat.Setup.AnchoLine = BackInfoPilot.GuiaCurvaAnchoLinea;
        CurvesMat.Setup.AspectPatron.Color1 = Color.FromArgb(BackInfoPilot.ConvertStringColorToInt(BackInfoPilot.GuiaCurvaColorLinea));

        // Parallel curves reuse the straight guide's parallel color, so changing that one setting
        // recolors both kinds of parallel.
        CurvesMat.Setup.AspectParalell.Color1 = Color.FromArgb(BackInfoPilot.ConvertStringColorToInt(BackInfoPilot.GuiaParallelColorLinea));
        CurvesMat.Setup.AnchoLabor = BackInfoPilot.AnchoLabor;

        CurvesMat.Setup.LinePointMaxDistance = BackInfoPilot.CurvesMat.LinePointMaxDistance;
        CurvesMat.Setup.TwoPointMaxDistance = BackInfoPilot.CurvesMat.TwoPointMaxDistance;
        CurvesMat.PathWorks = AppFlags.JobFolder;
        sectionPanel.Visible = BackInfoPilot.CurvesMat.panelCruveMat;
        #endregion

        #region ==================================== CREAR CURVAS
        CurvesCreate.Setup.EdgeRoundingMinAngle = BackInfoPilot.CurvesCreate.EdgeRoundingMinAngle;
        CurvesCreate.Setup.TwoPointMaxDistance = BackInfoPilot.CurvesCreate.TwoPointMaxDistance;
        CurvesCreate.Setup.LinePointMaxDistance = BackInfoPilot.CurvesCreate.LinePointMaxDistance;
        CurvesCreate.Setup.ActionFirst = BackInfoPilot.CurvesCreate.ActionFirst;
        CurvesCreate.Setup.ActionSecond = BackInfoPilot.CurvesCreate.ActionSecond;
        CurvesCreate.Setup.ActionThird = BackInfoPilot.CurvesCreate.ActionThird;
        CurvesCreate.Setup.AnchoLabor = BackInfoPilot.AnchoLabor;
        CurvesCreate.Setup.EdgeRoundingRadius = BackInfoPilot.CurvesCreate.EdgeRoundingRadius;
        // The stored PassCountMax becomes CountCurvesMax, and UsePrevAsRef becomes
        // UsePrevAsPattern. The setup names differ from the setting names.
        CurvesCreate.Setup.CountCurvesMax = BackInfoPilot.CurvesCreate.PassCountMax;
        CurvesCreate.Setup.UsePrevAsPattern = BackInfoPilot.CurvesCreate.UsePrevAsRef;
        #endregion

        #region ==================================== CALCULO DE GRADOS
        // A fixed latitude, longitude and altitude reference is given to the simulator on every
        // configuration load, whatever the stored settings are.
        GnssUtils.LLApointD simulatorReference = new GnssUtils.LLApointD(-25.459619, -49.317303, 934d);
        GnssUtils.SIMULATORUpdateLLAref(simulatorReference);
        GpsHelperComun.Setup.Degree.EnableWithSpeed = BackInfoPilot.GradeEnableWithSpeed;
        GpsHelperComun.Setup.Degree.SpeedMin = BackInfoPilot.GradeSpeedMin;
        // The map and the pilot keep separate averaging counts for the heading.
        GpsHelperComun.Setup.Degree.AverageCountMap = BackInfoPilot.GradesAverageCount;
        GpsHelperComun.Setup.Degree.AverageCountPilot = BackInfoPilot.GradesAverageCountPilot;

        // Antenna height, the lateral offsets and roll use depend on the steering type. For any
        // other type, none of these is set here and GpsHelperComun keeps whatever it already had.
        switch (BackInfoPilot.Pilot.TypePilot1)
        {
            case BackInfoPilot.Pilot.TypePilot.CanSteer:
                // CanSteer stores height in thousandths and stores the offsets around 32000. For
                // example, a height of 2500 gives 2.5, and an offset of 31500 gives (31500 -
                // 32000) / 1000 = -0.5. The f suffix forces float division, so the fractions are
                // kept.
                GpsHelperComun.Setup.AntennaHight = BackInfoCanSteer.AntennaHeight / 1000f;
                GpsHelperComun.Setup.SetOffsetAntena((BackInfoCanSteer.AntennaOffsetFromCenter - 32000) / 1000f);
                GpsHelperComun.Setup.SetOffsetImplement((BackInfoCanSteer.ImplementOffsetFromCenter - 32000) / 1000f);
                GpsHelperComun.Setup.SetRollEnable(true);
                break;

            case BackInfoPilot.Pilot.TypePilot.CanSteerSms:
                // CanSteerSms stores signed offsets directly, so -500 becomes -0.5 with no shift.
                // Roll is disabled for this type, unlike CanSteer.
                GpsHelperComun.Setup.AntennaHight = BackInfoSteerSms.ToolConfig1.AntennaHeight_ui16 / 1000f;
                GpsHelperComun.Setup.SetOffsetAntena(BackInfoSteerSms.ToolConfig2.AntennaOffsetLeftRight_i16 / 1000f);
                GpsHelperComun.Setup.SetOffsetImplement(BackInfoSteerSms.ToolConfig2.ImplementOffsetLeftRight_i16 / 1000f);
                GpsHelperComun.Setup.SetRollEnable(false);
                break;

            default: break; ;
        }
        #endregion

        #region ==================================== GPS ANTENA
        NmeaUbloxComSms.Setup.PathWorks = AppFlags.DirApp;
        // SerialPort throws InvalidOperationException if PortName is changed while the port is
        // open, so this must run while the antenna port is closed.
        nmeaCom.serialPort1.PortName = BackInfoPilot.PortAntenaNumber;
        nmeaCom.serialPort1.BaudRate = BackInfoPilot.PortAntenaSpeed;

        // Zoom is held to the range 20.1 to 320 and the corrected value is written back to the
        // settings. For example, 15 becomes 20.1 and 400 becomes 320. The camera height, and later
        // the map zoom, use the corrected value.
        if (BackInfoPilot.Zoom < 20f) BackInfoPilot.Zoom = 20.1f;
        if (BackInfoPilot.Zoom > 320f) BackInfoPilot.Zoom = 320f;
        cameraHeight = (float)BackInfoPilot.Zoom;

        // The offset's magnitude is capped at 10. When capped, the stored offset is replaced by
        // 10, so a stored -12 ends as 10.
        float fix = (float)System.Math.Abs(BackInfoPilot.OffsetAntenaY);
        if (fix > 10f)
        {
            fix = 10f;
            BackInfoPilot.OffsetAntenaY = 10f;
        }
        // The virtual antenna is enabled only when the offset magnitude is above 0.1. The map job
        // and the VirtualAntenna setup below read this result, so it must be computed first.
        AppFlags.VirtualAntennaEnabled = false;

        if (fix > 0.1f)
        {
            AppFlags.VirtualAntennaEnabled = true;
            if (fix < 1f) fix = 1f;
        }

        statusLabelGl.Text = (BackInfoPilot.Pilot.AjusteLineaGuia).ToString("");
        // The OK button and the logo share one visibility flag.
        okButton.Visible = BackInfoPilot.EnableKeyOtherConf;
        logoPictureBox.Visible = BackInfoPilot.EnableKeyOtherConf;
        #endregion

        #region ==================================== PARAMETROS DEL PANEL OTROS
        // Map movement is turned on again every time the configuration is applied.
        ReportBuffer.EnableMoveMap = true;
        // When the manual speed feature is disabled, manual speed mode is forced off in the stored
        // settings and its two info controls are hidden. When the feature is enabled, their
        // visibility is left as it was.
        if (BackInfoPilot.SpeedManualEnableFuntion == false)
        {
            BackInfoPilot.SpeedManualMode = false;
            simpleInfoAn.Visible = false;
            simpleInfoAo.Visible = false;
        }
        #endregion

        #region ==================================== PATRON GUIADO
        MapCsv.PathWorks = AppFlags.JobFolder;

        PatronGuieLine.AnchoLabor = BackInfoPilot.AnchoLabor;
        PatronGuieLine.Apertura = BackInfoPilot.iApertura;

        // A stored "no curves" guide type is replaced by continuous curves and written back, so
        // later code never sees NoCuves from the settings.
        if (BackInfoPilot.TypeOfGuie == TypesPoint.TypeCuves.NoCuves)
        {
            BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.CurvContinues;
        }
        #endregion

        // ============================================ MAP JOB
        #region ==================================== MAP JOB + PROCESS
        MapJobJr.PathWorks = AppFlags.JobFolder;

        MapJobJr.WidthWork = BackInfoPilot.AnchoLabor;
        // A work width of zero or less marks the work width as not ready.
        AppFlags.ReadyWorkWidth = BackInfoPilot.AnchoLabor > 0;
        // ZoomGeneral takes cameraHeight after the zoom correction above, so it is always within
        // 20.1 to 320.
        MapJobJr.ZoomGeneral = cameraHeight;

        MapJobJr.ToReferenceToGps = (BackInfoPilot.ShpJobToReferenceToGps) ? true : false;
        MapJobJr.DesDistanceRectToPoint = BackInfoPilot.DesDistanceRectToPoint;
        MapJobJr.DistanceMinimumTwoPoint = BackInfoPilot.DistanceMinimumTwoPoint;
        MapJobJr.DistanceMaximumTwoPoint = BackInfoPilot.DistanceMaximumTwoPoint;

        MapJobJr.ColorNoOverlap = Color.FromArgb(BackInfoPilot.ConvertStringColorToInt(BackInfoPilot.ColorNoZolapado));
        MapJobJr.ColorPolygonInProcess = Color.FromArgb(BackInfoPilot.ConvertStringColorToInt(BackInfoPilot.ColorPalygonInProcess));

        MapJobJr.FactorOverlap = BackInfoPilot.FactorSolapamiento;
        MapJobJr.FactorAjusteDiscriminacion = (float)BackInfoPilot.FactorAjusteDiscriminacion;
        // Full screen map mode is the inverse of the discrimination setting: enabling
        // discrimination turns it off.
        MapJobJr.EnableAllScreen = (BackInfoPilot.DiscriminationEnable) ? false : true;
        MapJobJr.Alfa = BackInfoPilot.MapShpAlfa;
        MapJobJr.TypeOfZolapamiento = BackInfoPilot.TypeOfZolapamiento;
        MapJobJr.DesAngular = (float)BackInfoPilot.DesAngular;

        MapJobJr.SectionsEnablePaint = BackInfoPilot.SectionsEnablePaint;

        MapJobJr.Setup.AnticipoOnTimerMs = BackInfoPilot.SectAnticipoOnTimerMs;
        MapJobJr.Setup.AnticipoOffTimerMs = BackInfoPilot.SectAnticipoOffTimerMs;
        MapJobJr.MapJobEnableMarkAnticipo = BackInfoPilot.MapJobEnableMarkAnticipo;

        MapJobJr.Setup.EnableAngularComponent = BackInfoPilot.CorVirProEnableAngularComponent;
        // This reads the virtual antenna flag decided from the antenna offset earlier in this
        // method.
        MapJobJr.Setup.ToUseVirtualAntenna = AppFlags.VirtualAntennaEnabled;
        // These averaging counts come from the same settings that VirtualAntenna uses below. The
        // angular speed factor does not: here it comes from MapJobFactorAjustmentSpeedAngular, and
        // the antenna uses CuMaFactorAjustmentSpeedAngular.
        MapJobJr.SpAnAverageCount = BackInfoPilot.CuMaSpAnAverageCount;
        MapJobJr.TrajectoryAverageCount = BackInfoPilot.CuMaTrayectoryAverageCount;
        MapJobJr.FactorAjustmentSpeedAngular = BackInfoPilot.MapJobFactorAjustmentSpeedAngular;
        // The stored mode is an integer cast to the map job enum. A value outside the enum is not
        // rejected here.
        MapJobJr.Setup.ModeAddPoint1 = (MapJobJr.ModeAddPoint)BackInfoPilot.MapShp.ModeAddPoint;
        MapJobJr.Setup.FactoOverlapNozzle = BackInfoPilot.SectionsOverPorcent;

        // The stored nozzle distance is divided by 100, so 50 becomes 0.5.
        MapJobJr.Setup.DistanceBetweenNozzle = BackInfoPilot.DistanceBetweenNpzzle / 100f;

        // The map job and the machine drawing both rebuild their section lists from the same count
        // and lengths, which keeps painted coverage and the drawn bar in step.
        MapJobJr.UpdateSectionsLists(BackInfoPilot.SectionsCount, BackInfoPilot.SectionsLength);
        #endregion

        #region ==================================== SHP APP
        ShpAppJr.PathWorks = AppFlags.PathConfigShp;
        // The shape image takes the mini map's current size, so the control must already be sized
        // when this runs.
        ShpAppJr.SizeImage = miniMap.Size;
        ShpAppJr.DosisCol = BackInfoShpApp.ColumnaDosis;
        ShpAppJr.ZoomGrf = BackInfoPilot.MapAppZoomGrf;

        // With shapes disabled, the shape layer is referenced to the centre and not to GPS. With
        // shapes enabled, both flags keep their previous values.
        if (AppFlags.EnableShp == false)
        {
            ShpAppJr.ToReferenceToGps = false;
            ShpAppJr.ToReferenceToCentro = true;
        }

        ShpAppJr.DosisNoColor = BackInfoShpApp.DosisNoColor;
        ShpAppJr.MaxDistanceToDraw = BackInfoShpApp.MaxDistanceToDrawStop;
        #endregion

        #region ==================================== MACHINE
        MachineGl.AnchoLabor = BackInfoPilot.AnchoLabor;

        MachineGl.ColorTractor = Color.FromArgb(BackInfoPilot.ConvertStringColorToInt(BackInfoPilot.MachineColorTractor));
        MachineGl.ColorTriangle = Color.FromArgb(BackInfoPilot.ConvertStringColorToInt(BackInfoPilot.MachineColorTriangle));
        MachineGl.ColorBarA = Color.FromArgb(BackInfoPilot.ConvertStringColorToInt(BackInfoPilot.MachineColorBar));
        MachineGl.ColorBarB = Color.FromArgb(BackInfoPilot.ConvertStringColorToInt(BackInfoPilot.MachineColorBarB));

        MachineGl.AlfaTractor = BackInfoPilot.MachineAlfaTractor;
        MachineGl.AlfaTriangle = BackInfoPilot.MachineAlfaTriangle;
        MachineGl.AlfaBar = BackInfoPilot.MachineAlfaBar;

        MachineGl.SectionsUpdateLists(BackInfoPilot.SectionsCount, BackInfoPilot.SectionsLength);
        #endregion

        #region ==================================== MAP FLAG MACHINE
        FlagGl.PathWorks = AppFlags.JobFolder;

        // Flag scale, transparency and colors are fixed here and are not read from the settings.
        FlagGl.FactorScale = 0.1f;
        FlagGl.AlfaBanderin = 0.7f;
        FlagGl.AlfaBase = 0.7f;
        FlagGl.AlfaMastil = 0.7f;
        FlagGl.ColorBanderin = Color.Red;
        FlagGl.ColorMastil = Color.Black;
        FlagGl.ColorBase = Color.Brown;
        #endregion

        #region ==================================== MAPA TIMER + THREADS
        // The refresh timer ticks every Patron milliseconds. Each fixed span below is turned into
        // a count of ticks by integer division, which truncates. For example, Patron = 40 gives
        // 5000/40 = 125 and 300/40 = 7.
        refreshTimer.Interval = BackInfoPilot.Timer.Patron;
        colorPhase = 5000 / BackInfoPilot.Timer.Patron;
        pulseCount = 3000 / BackInfoPilot.Timer.Patron;
        timeoutTicks = 2000 / BackInfoPilot.Timer.Patron;
        buttonHoldTicks = 1500 / BackInfoPilot.Timer.Patron;
        receiveIndex = 1000 / BackInfoPilot.Timer.Patron;
        frameErrorCount = 500 / BackInfoPilot.Timer.Patron;
        lastCommand = 300 / BackInfoPilot.Timer.Patron;

        // These spans come from the settings, and saving the map job is stored in seconds, so it
        // is multiplied by 1000 first. With Patron = 40, a 60 second save gives 60000/40 = 1500
        // ticks.
        gpsRetryCount = BackInfoPilot.Timer.BarMs / BackInfoPilot.Timer.Patron;
        alarmDelayTicks = BackInfoPilot.Timer.ShpJobMs / BackInfoPilot.Timer.Patron;
        selectedPilotIndex = BackInfoPilot.Timer.RMCandVTG / BackInfoPilot.Timer.Patron;
        errorCode = BackInfoPilot.Timer.SimUpdate / BackInfoPilot.Timer.Patron;
        animationStep = BackInfoPilot.Timer.UpdateCorteAllMs / BackInfoPilot.Timer.Patron;
        lastSteerCode = (BackInfoPilot.Timer.SaveMapJobSeg * 1000) / BackInfoPilot.Timer.Patron;

        // These two limits are divided by AuxSleep1 and not by the timer interval, so they count
        // in units of that value.
        auxLimit = BackInfoPilot.Timer.SendMsnNmea2KFastMs / BackInfoPilot.MyThreads.AuxSleep1;
        fastLimit = BackInfoPilot.Timer.SendMsnNmea2KGpdMs / BackInfoPilot.MyThreads.AuxSleep1;
        #endregion

        #region ==================================== KEYS MULTI INFO
        // Both dose keys start inactive and show their stored manual doses with two decimals.
        // ToString uses the current culture, so 1.5 shows as "1.50" or "1,50".
        dosisKey1.KeyActive = false;
        dosisKey2.KeyActive = false;
        dosisKey1.TextKey = BackInfoPilot.VariDosisManual1.ToString("0.00");
        dosisKey2.TextKey = BackInfoPilot.VariDosisManual2.ToString("0.00");
        dosisKey1.TimerSetMs = 1200;
        dosisKey2.TimerSetMs = 1200;

        // Only the key whose number is stored becomes active. Any value other than 1 or 2 leaves
        // both keys inactive.
        switch (BackInfoPilot.VariDosisManualKeySelected)
        {
            case 1: dosisKey1.KeyActive = true; break;
            case 2: dosisKey2.KeyActive = true; break;
            default: break;
        }
        #endregion

        #region ==================================== MODULO + MAESTRO FLOW
        // The flow module's port is reconfigured before its mode flags are decided.
        masterFlowCom.serialPort1.BaudRate = BackInfoPilot.PortModuleMFRSpeed;
        masterFlowCom.serialPort1.PortName = BackInfoPilot.PortModuleMFRNumber;

        // Both flags start false, so every mode except Master and MasterPlus leaves the module
        // off. Those two modes set exactly the same flags here.
        masterFlowCom.EnableModulo = false;
        masterFlowCom.EnableUseMaster = false;

        switch (BackInfoPilot.ModuleMFRMode1)
        {
            case ModuleMFRMode.Master:
                masterFlowCom.EnableModulo = true;
                masterFlowCom.EnableUseMaster = true;
                break;

            case ModuleMFRMode.MasterPlus:
                masterFlowCom.EnableModulo = true;
                masterFlowCom.EnableUseMaster = true;
                break;
        }
        #endregion

        #region ==================================== MODULO + SWICHERA
        swicherCom.serialPort1.BaudRate = BackInfoPilot.PortModuleSwicheraSpeed;
        swicherCom.serialPort1.PortName = BackInfoPilot.PortModuleSwicheraNumber;
        // The switch module is enabled only for UseType1, and every other type leaves it disabled.
        // The flag is set on the SwicherRs232Com type, while the port is set on the swicherCom
        // instance.
        SwicherRs232Com.EnableModulo = false;
        if (BackInfoPilot.ModuleSwichera1 == ModuleSwichera.UseType1)
        {
            SwicherRs232Com.EnableModulo = true;
        }
        #endregion

        #region ==================================== MODULO + TOOL MONITOR
        toolMonitor.EnableModule = BackInfoPilot.ToolMonitorRunAppEnable;
        #endregion

        #region ==================================== VIRTUAL ATENNA
        // The vertical offset keeps its sign and uses the value after the 10 unit cap above.
        VirtualAntenna.Setup.OffsetVertical = (float)BackInfoPilot.OffsetAntenaY;
        VirtualAntenna.Setup.SpeedAngularAverageCount = BackInfoPilot.CuMaSpAnAverageCount;
        VirtualAntenna.Setup.FactorAjustmentSpeedAngular = BackInfoPilot.CuMaFactorAjustmentSpeedAngular;
        VirtualAntenna.Setup.ResuAzimutRadAverageCount = BackInfoPilot.CuMaTrayectoryAverageCount;
        #endregion

        #region ==================================== CONFIGURACION DE COMUNICACIONES
        SeedCom.Setup.BaudRate = BackInfoSeed.Port.BaudRate;
        SeedCom.Setup.PortNumber = BackInfoSeed.Port.PortNumber;

        // Sensor count, enable masks and connection masks come from the backInfoSeedToSyncro
        // instance field, while port and dose values come from the static BackInfoSeed settings.
        SeedCom.Setup.CountSensorForTest = backInfoSeedToSyncro.cCountSensorForTest;

        SeedCom.Setup.FertiOneNumStart = BackInfoSeed.Seed.FertiOneNumStart;
        SeedCom.Setup.FertiTwoNumStart = BackInfoSeed.Seed.FertiTwoNumStart;
        SeedCom.Setup.SensorEnable[0] = (int)backInfoSeedToSyncro.lSetEnable0;
        SeedCom.Setup.SensorEnable[1] = (int)backInfoSeedToSyncro.lSetEnable1;
        SeedCom.Setup.SensorConect[0] = (int)backInfoSeedToSyncro.lSetConection0;
        SeedCom.Setup.SensorConect[1] = (int)backInfoSeedToSyncro.lSetConection1;
        SeedCom.Setup.Tolerancia = (float)BackInfoSeed.Seed.Tolerance;
        SeedCom.Setup.SetPoint = BackInfoSeed.Seed.SetPoint;
        SeedCom.Setup.PanelTopCountBarMax = 13;

        // The range update runs after tolerance and set point are assigned, and the three updates
        // after it run in a fixed sequence before the bar count is read.
        SeedCom.UpdateRangePorcentage();

        SeedCom.Setup.SimuSeedAverageEnable = BackInfoSeed.Seed.SimuSeedAverageEnable;
        SeedCom.UpdateInfoExtra();
        SeedCom.ProcessStatusMain();
        SeedCom.UpdateNumberSensor();

        // The number of active bits in the used seed array sets the top panel's bar count, capped
        // at 13 to match PanelTopCountBarMax. For example, 16 active bits show 13 bars.
        int fixInt = SeedCom.GetCountBitsActives(SeedCom.MachineInfo.ArrayUsedSeed);
        if (fixInt > 13) fixInt = 13;
        seedPanelTop.UCountBars = fixInt;
        seedPanelTop.UEnableAddControls = true;

        // Titles and the guide type selection are refreshed only after all module setup above has
        // been applied.
        ApplyLocalizedTitles();
        SyncGuieTypeSelection();

        bottomInfoLabelB.Text = GetStringIdiomaLight.GetString(378);
        #endregion

        #region ==================================== PILOT BUTTONS
        // The pilot button background depends on whether pilot mode is on. Paths are relative to
        // the application folder.
        if (BackInfoPilot.ModesWorkSystem.Pilot)
        {
            simpleInfoO.BkgndImgName = @"\Pro\PilotInfo\PilotBkg.jpg";
        }
        else
        {
            simpleInfoO.BkgndImgName = @"\Pro\PilotInfo\PilotControlSeedBkg.jpg";
        }

        // The bar panel is updated before the key panel colors are chosen.
        UpdateBarPanel();

        // In seed control mode, key panel J gets white text on both states and the set point panel
        // is enabled. Otherwise, only state 0 is styled, the lock image is shown and the set point
        // panel is disabled. Key panel J is enabled in both cases.
        if (BackInfoPilot.ModesWorkSystem.ControlSeed == true)
        {
            keyInfoPanelJ.TitleTxtColor0 = SolidColor.White;
            keyInfoPanelJ.TitleTxtColor1 = SolidColor.White;

            keyInfoPanelJ.ContentTxtColor0 = SolidColor.White;
            keyInfoPanelJ.ContentTxtColor1 = SolidColor.White;

            keyInfoPanelJ.ForeColor = SolidColor.White;
            keyInfoPanelJ.ContentRightImgName0 = @"\Pro\KeysPanelRight\KeyO.png";
            keyInfoPanelJ.ContentRightImgName1 = @"\Pro\KeysPanelRight\KeyO.png";
            keyInfoPanelJ.Enabled = true;

            consignaPanel.Enabled = true;
        }
        else
        {
            keyInfoPanelJ.TitleTxtColor0 = SolidColor.White;
            keyInfoPanelJ.ContentTxtColor0 = SolidColor.White;
            keyInfoPanelJ.NormalImgColor0 = SolidColor.White;
            keyInfoPanelJ.ContentRightImgName0 = @"\Pro\info\Bloq.png";
            keyInfoPanelJ.ForeColor = SolidColor.White;
            keyInfoPanelJ.Enabled = true;
            consignaPanel.Enabled = false;
        }
        #endregion

        #region ==================================== MESSAGES OPTIONS BOTTOM
        headerLabelGl.FontSize = BackInfoPilot.Rendering.ZalratixMain2FontSize;
        // Two message lists are created, each with a text color, a background color and a size of
        // 10. Index 1 then selects the second one, assuming indices follow creation order.
        msnListGl.CreateNewListMsn(SolidColor.Black1, new SolidColor(0xFFF39200u), 10);
        msnListGl.CreateNewListMsn(new SolidColor(0xFF000080u), new SolidColor(0xFFF39200u), 10);
        msnListGl.ListMsnIndex = 1;

        msnListGl.FontSize = BackInfoSeed.InterfazUser.ZalratixBottomFontSize;
        // The seed worker's info refresh uses the timeout for messages left without an OK.
        SeedWorker.RefreshSecondsInfoMaster = BackInfoPilot.Timer.MsnWithoutOkTimeCountMsMax;
        #endregion

        // =================================================================================
        centroGuideGl.ModeBar = BackInfoPilot.ModoTrabajoBarra;

        // Setting Checked raises CheckedChanged when the value actually changes, so any handlers
        // on these boxes run during configuration.
        enableCode1Check.Checked = BackInfoPilot.Pilot.EnableCode1;
        enableCode2Check.Checked = BackInfoPilot.Pilot.EnableCode2;
        enableCode3Check.Checked = BackInfoPilot.Pilot.EnableCode3;
        driftPanel.Visible = BackInfoPilot.Pilot.EnableInfoDriftLine;
    }
    #endregion
}
