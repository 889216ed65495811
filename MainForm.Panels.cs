/*
 * Copies live GPS, guidance, seeding and lot-map values into the main form's info panels, turns
 * mouse drags over the map into camera yaw and pitch offsets, and sets panel highlight colors from
 * the current consigna, reference and job state. RefreshPanels works out seeds per hectare and
 * centimetres per seed, stores them back into MachineInfo, and only then fills densityDisplayPanel
 * from those fields. So within a call the density math must run before that panel is filled. The
 * panels read static status objects directly and change nothing in them beyond those density
 * fields.
 */
using System.Windows.Forms;
using _BackInfoPilot;
using _BackInfoSeed;
using _BackInfoSteerSms;
using _CentroSeedGl;
using _CurvesCreate;
using _CurvesJr;
using _FileFuntions;
using _GetStringIdiomaLight;
using _GpsHelperComun;
using _GuruCom;
using _KeyMultiInfoGl;
using _KeyMultiInfoSimpleGl;
using _LinePatron;
using _MapCsv;
using _MapJobJr;
using _MasterFlowRs232Com;
using _Max10SeedConfMain;
using _MensajesPro;
using _MiniMapGl;
using _NmeaUbloxComSms;
using _OpenGLControl;
using _PanelSeedSectGl;
using _PanelSeedTopGl;
using _PatronGuieLine;
using _PilotConfCanSteer;
using _PilotHelper;
using _PilotSendTpFromBuff;
using _PilotSyncroInfoSms;
using _RenderingEngine;
using _SeedScanIntegrity;
using _SeriInfoPilot;
using _SeedCom;
using _ShpAppJr;
using _SwicherRs232Com;
using _ToolMonitorRunApp;
using TypesPoint;
using _VirtualAntenna;
using _CurvesMat;

public sealed partial class MainForm : Form
{
    void RefreshPanels(bool force) {

        gpsInfoPanel.UpdateDato_teclaFPGps(GpsHelperComun.Status.ThereIsComm, GpsHelperComun.Status.SignAvailable, GpsHelperComun.Status.QualityLetter.ToString(), GpsHelperComun.Status.NumSV.ToString());
        dopInfoPanel.UpdateDato_teclaFPDop(GpsHelperComun.Status.ThereIsComm, GpsHelperComun.Status.SignAvailable, GpsHelperComun.Status.HDOP.ToString());

        // The main view's text shows the pass number for CurvesMat and the absolute parallel guide
        // for CurvesJr or Mapeo; any other guide type leaves the previous text in place.
        switch (BackInfoPilot.TypeOfGuie) {
            case TypesPoint.TypeCuves.CurvesMat:
                glControl.Text = CurvesMat.Status.Pass.ToString();
                break;
            case TypesPoint.TypeCuves.CurvesJr:
            case TypesPoint.TypeCuves.Mapeo:
                glControl.Text = CurvesJr.ParallelGuieAbsolute.ToString();
                break;
        }

        centroSeedGl.Items[0].Content.Txt = _SeedCom.SeedCom.MachineInfo.DensityAverage.ToString("### ##0.0");

        // Seeds per hectare is 10000 times average density times the count of used seeds, divided
        // by the working width. For example, density 10, 8 seeds and width 4 give 10000*10*8/4 =
        // 200000.
        _SeedCom.SeedCom.MachineInfo.DensityAverageSxHa = (10000.0f * _SeedCom.SeedCom.MachineInfo.DensityAverage * _SeedCom.SeedCom.MachineInfo.CountUsedSeed) / BackInfoPilot.AnchoLabor;
        centroSeedGl.Items[1].Content.Txt = _SeedCom.SeedCom.MachineInfo.DensityAverageSxHa.ToString("###### ###0");

        // Spacing in centimetres is 100 divided by density, so density 4 gives 25.0. A density of
        // zero divides to infinity, which is reset to 0 so the panel shows 0 rather than an
        // infinity sign.
        _SeedCom.SeedCom.MachineInfo.DensityAverageCm = 100.0f / _SeedCom.SeedCom.MachineInfo.DensityAverage;
        if (float.IsInfinity(_SeedCom.SeedCom.MachineInfo.DensityAverageCm))
            _SeedCom.SeedCom.MachineInfo.DensityAverageCm = 0;
        centroSeedGl.Items[2].Content.Txt = _SeedCom.SeedCom.MachineInfo.DensityAverageCm.ToString("### ##0.0");

        // With manual speed active, index 0 moves to 1, and without it index 1 moves back to 0.
        // Index 2, the average speed, is kept either way.
        if ((BackInfoPilot.SpeedManualEnableFuntion) && (BackInfoPilot.SpeedManualMode)) {

            if (keyInfoPanelE.ItemIndex == 0)
                keyInfoPanelE.ItemIndex = 1;

        } else {
            if (keyInfoPanelE.ItemIndex == 1)
                keyInfoPanelE.ItemIndex = 0;
        }
        // Indexes 0 and 1 both show the current speed and differ only in which mode they flag.
        switch (keyInfoPanelE.ItemIndex) {
            case 0:
            case 1:
                keyInfoPanelE.Text = GpsHelperComun.Speed.Value.ToString("### ##0.0");
                break;
            case 2: keyInfoPanelE.Text = GpsHelperComun.Speed.Average.Value.ToString("### ##0.0"); break;
        }
        // Item 0 shows the hectares worked on the lot map; any other index shows the hectares per
        // hour since the meter was last reset.
        if (hectaresPanel.ItemIndex == 0)
            hectaresPanel.Text = infoStore.MainInfoCompu.LoteMap.Hectareas.ToString("### ##0.0");
        else
            hectaresPanel.Text = AreaRate.HectaresPerHour.ToString("### ##0.0");
        switch (keyInfoPanelG.ItemIndex) {
            case 0:
                // The lot time's whole part goes before the colon, and its fraction times 60 goes
                // after it. For example, 2.25 shows as "2:15.0".
                int whole = (int)infoStore.MainInfoCompu.LoteMap.Tiempo;
                float frac = (float)infoStore.MainInfoCompu.LoteMap.Tiempo;
                frac -= whole;
                frac *= 60;
                keyInfoPanelG.Text = whole.ToString() + ":" + frac.ToString("00.0");
                break;

            case 1:
                // The text changes only when seed control is on; otherwise the panel keeps its
                // last text.
                if (BackInfoPilot.ModesWorkSystem.ControlSeed) {
                    float cc_ = 0.0f;
                    cc_ *= 1000;
                    keyInfoPanelG.Text = cc_.ToString("###### ###0");
                }
                break;
            default:
                break;
        }
        // This reads the three density fields computed earlier in this same call.
        switch (densityDisplayPanel.ItemIndex) {
            case 0:
                densityDisplayPanel.Text = _SeedCom.SeedCom.MachineInfo.DensityAverage.ToString("### ##0.0");
                break;
            case 1:
                densityDisplayPanel.Text = _SeedCom.SeedCom.MachineInfo.DensityAverageSxHa.ToString("###### ###0");
                break;
            case 2:
                densityDisplayPanel.Text = _SeedCom.SeedCom.MachineInfo.DensityAverageCm.ToString("### ##0.0");
                break;
        }
        keyInfoPanelJ.Text = BackInfoSeed.Seed.SetPoint.ToString("### ##0.0");
        // Index 0 stands for the day map, as ToggleLightingMode sets it; night selects index 1.
        if (BackInfoPilot.ModeLightingMap == ModeLighting.Day)
            lightingModePanel.ItemIndex = 0;
        else
            lightingModePanel.ItemIndex = 1;
    }

    //Input
    void OnMapMouseMove(object sender, MouseEventArgs es) {

        // The GL view handles the move first; if it reports the move as handled, the camera is
        // left alone.
        if (mainGlView.ProcessMouseMove(es, true))
            return;

        if (es.Button != MouseButtons.None)
            if ((mouseDownX != -9999) && (mouseKey.ItemIndex == 0)) {
                cameraYawOffset = es.X - mouseDownX;
                cameraPitchOffset = es.Y - mouseDownY;
            }
    }

    //Estado de botones y teclas
    void RefreshColors() {
        // Key indicators are refreshed before the panel colors are set.
        UpdateKeyIndicators();
        keyInfoPanelC.UpdateDato_teclaFP1_1teclaFPGestionMapas(AppFlags.JobOpen, BackInfoPilot.FileToJob);
        if (BackInfoPilot.VariModeConsigna == ModeConsigna.Volume)
            modeConsignaPanel.NormalImgColor0 = SolidColor.White;
        else
            modeConsignaPanel.NormalImgColor0 = VertGradientColor.Green1;

        if (_ShpAppJr.ShpAppJr.ToReferenceToGps)
            referencePanel.NormalImgColor0 = VertGradientColor.Green1;
        else
            referencePanel.NormalImgColor0 = SolidColor.White;

        // In volume mode the consigna panel is white when AppFlags.dj is set and gray otherwise.
        // In every other mode it is green.
        if (BackInfoPilot.VariModeConsigna == ModeConsigna.Volume) {
            if (AppFlags.dj)
                consignaPanel.NormalImgColor0 = SolidColor.White;
            else
                consignaPanel.NormalImgColor0 = VertGradientColor.Gray1;
        } else {
            consignaPanel.NormalImgColor0 = VertGradientColor.Green1;
        }
    }
}
