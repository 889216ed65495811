using System.Windows.Forms;
using BackInfoPilotV2_1;
using BackInfoSeedV1;
using BackInfoSteerSmsV4_5_1;
using CentroSeedGlV2;
using ConfigCurvesCreateV8_1_0;
using CurvesJrV1;
using FileFuntionsV1;
using GetStringIdiomaLightV1;
using GpsHelperComunV1_5;
using GuruComV2_31_1_50;
using KeyMultiInfoGlV1;
using KeyMultiInfoSimpleGlV1;
using LinePatronV1_1;
using LoadingFormCircleV1;
using LoadingFormCircleV2;
using MapCsvV1;
using MapJobJrV5_1_3;
using MasterFlowRs232ComV1;
using Max10SeedConfMainV5_1;
using MensajesProV11_0;
using MiniMapGlV1;
using MiniMapGlV2;
using MiniMapGuideV2;
using MxUiJr;
using NmeaUbloxComSmsVx.ModUbx9600Drv;
using OpenGLControlV1;
using PanelSeedSectGlV1;
using PanelSeedTopGlV1;
using PatronGuieLineV02;
using PilotConfCanSteerGuV5_1_6_1;
using PilotHelperV2_2;
using PilotSendTpFromBuffGuV5_5;
using PilotSyncroInfoSmsV5_0_3_1_21_2;
using RenderingEngine;
using SeedNoRfuLocalV3;
using SeedScanIntegrityV1;
using SendGuruChecker = SeedCom.SendGuruChecker;
using SeriInfoPilotV1;
using ServiFor.SeedCom;
using ShpAppJrV11;
using SwicherRs232ComV2_0_0_1;
using ToolMonitorRunAppV1;
using TypesPointV1;
using VirtualAntennaV2_4_3;

public sealed partial class MainForm : Form
{
    void RefreshPanels(bool force) {

        gpsInfoPanel.UpdateDato_teclaFPGps(GpsHelperComun.Status.ThereIsComm, GpsHelperComun.Status.SignAvailable, GpsHelperComun.Status.QualityLetter.ToString(), GpsHelperComun.Status.NumSV.ToString());
        dopInfoPanel.UpdateDato_teclaFPDop(GpsHelperComun.Status.ThereIsComm, GpsHelperComun.Status.SignAvailable, GpsHelperComun.Status.HDOP.ToString());

        switch (BackInfoPilot.TypeOfGuie) {
            case TypesPoint.TypeCuves.CurvesMat:
                glControl.Text = CurvesMat.Status.Pass.ToString();
                break;
            case TypesPoint.TypeCuves.CurvesJr:
            case TypesPoint.TypeCuves.Mapeo:
                glControl.Text = CurvesJr.ParallelGuieAbsolute.ToString();
                break;
        }

        // The three density items are refreshed on every call, so the values stored on MachineInfo
        // below are current when densityDisplayPanel reads them further down.
        centroSeedGl.Items[0].Content.Txt = SeedCom.SeedCom.MachineInfo.DensityAverage.ToString("### ##0.0");

        // Seeds per hectare: 10000 m² times seeds per metre times seed rows in use, divided by the
        // working width in metres. With 5.0 seeds/m, 4 rows and a width of 2.0 the result is 10000
        // × 5 × 4 / 2 = 100000.
        SeedCom.SeedCom.MachineInfo.DensityAverageSxHa = (10000.0f * SeedCom.SeedCom.MachineInfo.DensityAverage * SeedCom.SeedCom.MachineInfo.CountUsedSeed) / BackInfoPilot.AnchoLabor;
        centroSeedGl.Items[1].Content.Txt = SeedCom.SeedCom.MachineInfo.DensityAverageSxHa.ToString("###### ###0");

        // Spacing in centimetres is the inverse of seeds per metre: 4.0 seeds/m gives 25.0 cm. A
        // zero density gives infinity, which is shown as 0 instead.
        SeedCom.SeedCom.MachineInfo.DensityAverageCm = 100.0f / SeedCom.SeedCom.MachineInfo.DensityAverage;
        if (float.IsInfinity(SeedCom.SeedCom.MachineInfo.DensityAverageCm))
            SeedCom.SeedCom.MachineInfo.DensityAverageCm = 0;
        centroSeedGl.Items[2].Content.Txt = SeedCom.SeedCom.MachineInfo.DensityAverageCm.ToString("### ##0.0");

        // Manual speed mode swaps item 0 for item 1 and back, while item 2 (average speed) is kept
        // whatever the mode.
        if ((BackInfoPilot.SpeedManualEnableFuntion) && (BackInfoPilot.SpeedManualMode)) {

            if (keyInfoPanelE.ItemIndex == 0)
                keyInfoPanelE.ItemIndex = 1;

        } else {
            if (keyInfoPanelE.ItemIndex == 1)
                keyInfoPanelE.ItemIndex = 0;
        }
        // Items 0 and 1 both show the instantaneous speed; only item 2 shows the average.
        switch (keyInfoPanelE.ItemIndex) {
            case 0:
            case 1:
                keyInfoPanelE.Text = GpsHelperComun.Speed.Value.ToString("### ##0.0");
                break;
            case 2: keyInfoPanelE.Text = GpsHelperComun.Speed.Average.Value.ToString("### ##0.0"); break;
        }
        // Item 0 shows the hectares worked on the lot map; any other index shows
        // VirtualAntenna.ia.
        if (hectaresPanel.ItemIndex == 0)
            hectaresPanel.Text = infoStore.MainInfoCompu.LoteMap.Hectareas.ToString("### ##0.0");
        else
            hectaresPanel.Text = VirtualAntenna.ia.ToString("### ##0.0");
        switch (keyInfoPanelG.ItemIndex) {
            case 0:
                // Tiempo carries hours with a fractional part; the fraction is turned into
                // minutes, so 2.75 is shown as "2:45.0".
                int whole = (int)infoStore.MainInfoCompu.LoteMap.Tiempo;
                float frac = (float)infoStore.MainInfoCompu.LoteMap.Tiempo;
                frac -= whole;
                frac *= 60;
                keyInfoPanelG.Text = whole.ToString() + ":" + frac.ToString("00.0");
                break;

            case 1:
                if (BackInfoPilot.ModesWorkSystem.ControlSeed) {
                    float cc_ = 0.0f;
                    cc_ *= 1000;
                    keyInfoPanelG.Text = cc_.ToString("###### ###0");
                }
                break;
            default:
                break;
        }
        switch (densityDisplayPanel.ItemIndex) {
            case 0:
                densityDisplayPanel.Text = SeedCom.SeedCom.MachineInfo.DensityAverage.ToString("### ##0.0");
                break;
            case 1:
                densityDisplayPanel.Text = SeedCom.SeedCom.MachineInfo.DensityAverageSxHa.ToString("###### ###0");
                break;
            case 2:
                densityDisplayPanel.Text = SeedCom.SeedCom.MachineInfo.DensityAverageCm.ToString("### ##0.0");
                break;
        }
        keyInfoPanelJ.Text = BackInfoSeed.Seed.SetPoint.ToString("### ##0.0");
        // Index 0 stands for the night map; every other lighting mode selects index 1.
        if (BackInfoPilot.ModeLightingMap == ModeLighting.NightMap)
            lightingModePanel.ItemIndex = 0;
        else
            lightingModePanel.ItemIndex = 1;
    }

    //Input
    void OnMapMouseMove(object sender, MouseEventArgs es) {

        // When the GL view takes the move, it is not also treated as a camera drag.
        if (mainGlView.ProcessMouseMove(es, true))
            return;

        // The drag offsets change only while a button is held, once a press point is stored (-9999
        // marks none) and mouseKey is on item 0.
        if (es.Button != MouseButtons.None)
            if ((mouseDownX != -9999) && (mouseKey.ItemIndex == 0)) {
                // The offsets are measured from the press point, not from the last move, so they
                // add up over the whole drag.
                cameraYawOffset = es.X - mouseDownX;
                cameraPitchOffset = es.Y - mouseDownY;
            }
    }

    //Estado de botones y teclas
    void RefreshColors() {
        UpdateKeyIndicators();
        keyInfoPanelC.UpdateDato_teclaFP1_1teclaFPGestionMapas(AppFlags.di, BackInfoPilot.FileToJob);
        if (BackInfoPilot.VariModeConsigna == ModeConsigna.Volume)
            modeConsignaPanel.NormalImgColor0 = SolidColor.White;
        else
            modeConsignaPanel.NormalImgColor0 = VertGradientColor.Green1;

        if (ShpAppJr.ShpAppJr.ToReferenceToGps)
            referencePanel.NormalImgColor0 = VertGradientColor.Green1;
        else
            referencePanel.NormalImgColor0 = SolidColor.White;

        // In volume mode the set point button is white when AppFlags.dj is set and grey otherwise;
        // in every other mode it is green.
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
