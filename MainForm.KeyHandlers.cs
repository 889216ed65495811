/*
 * Handlers and helpers for the main form's buttons, panels and mouse input, covering area and
 * speed statistics, camera angles, guide-line adjustment, reference curve capture, job file
 * copying and the map management dialog. Many handlers share a pattern: they raise busyCount,
 * pause 200 ms, run modal work, then lower busyCount again on every exit path. Guidance actions
 * are gated by ValidateWorkStart. When RuntimeFlags.PilotEnabled is set, several of them send a
 * PGN_AUTOGUIDE_COMMAND frame over guruCom.flexCAN instead of acting locally. Shared state lives
 * in static holders such as AppFlags, AreaRate and _BackInfoPilot.BackInfoPilot, so call order
 * matters: ResetAreaMeasure sets the baseline that UpdateAreaMeasure measures from.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    /// <summary>
    /// Formats with the table's date pattern, then upper-cases the result using the current
    /// culture's casing rules.
    /// </summary>
    protected string FormatDateUpper(DateTime horaAct)
    {
        return horaAct.ToString(StringTable.Get(-868257722)).ToUpper();
    }

    /// <summary>
    /// The hour is written without a format, so it has no leading zero, while the minute uses its
    /// own format string. For 9:05 the result is "9", then the separator, then the formatted
    /// minute.
    /// </summary>
    protected string FormatTime(DateTime horaAct)
    {
        return horaAct.Hour.ToString() + StringTable.Get(-868258574) + horaAct.Minute.ToString(StringTable.Get(-868258683));
    }

    private void OnItemOneSelected(object sender, EventArgs e)
    {
        // Only a selection of item 1 restarts the rate measurement; other items leave the running
        // figures untouched.
        if (hectaresPanel.ItemIndex == 1)
        {
            ResetAreaMeasure();
        }
    }

    /// <summary>
    /// Sets a new baseline: the current lot hectares become StartHectares, accumulated time goes to
    /// zero and LastTick is taken now. The next UpdateAreaMeasure therefore counts only area and
    /// time from this point on.
    /// </summary>
    private void ResetAreaMeasure()
    {
        AreaRate.HectaresPerHour = 0f;
        AreaRate.StartHectares = infoStore.MainInfoCompu.LoteMap.Hectareas;
        AreaRate.ElapsedMs = 0;
        AreaRate.LastTick = Environment.TickCount;
        ShowMessageById(58, 482);
    }

    private void UpdateAreaMeasure()
    {
        // The job map's raw figure is scaled down by 10000 before being stored as lot hectares,
        // e.g. 25000 becomes 2.5.
        infoStore.MainInfoCompu.LoteMap.Hectareas = _MapJobJr.MapJobJr.Hectareas / 10000f;
        if (GuidanceFlags.MappingRunning)
        {
            AreaRate.WorkedHectares = infoStore.MainInfoCompu.LoteMap.Hectareas - AreaRate.StartHectares;
            // Adds only the time since the previous call. While mapping is stopped, the else
            // branch keeps moving LastTick forward, so paused time never enters ElapsedMs.
            // Subtracting in int still gives the right delta when TickCount wraps.
            AreaRate.ElapsedMs += Environment.TickCount - AreaRate.LastTick;
            AreaRate.LastTick = Environment.TickCount;
            // 3.6e6 is the number of milliseconds in an hour. For example, 2.5 ha worked over
            // 1,800,000 ms is 0.5 h, giving 5 ha/h.
            float hours = AreaRate.ElapsedMs / 3.6e+06f;
            AreaRate.HectaresPerHour = AreaRate.WorkedHectares / hours;
        }
        else
        {
            AreaRate.LastTick = Environment.TickCount;
        }
    }

    private void CycleLdItem(object sender, EventArgs e)
    {
        // Steps to the next item and wraps to the first. With ItemCount 3, the index goes 2 to 3,
        // which is then set back to 0.
        densityDisplayPanel.ItemIndex++;
        if (densityDisplayPanel.ItemIndex >= densityDisplayPanel.ItemCount)
        {
            densityDisplayPanel.ItemIndex = 0;
        }
    }

    /// <summary>
    /// Clears the sum, the count and the mean together, so the next AccumulateSpeed starts a fresh
    /// average.
    /// </summary>
    private void ResetSpeedAverage()
    {
        AppFlags.SpeedAverage = 0f;
        AppFlags.SpeedSum = 0f;
        AppFlags.SpeedSamples = 0f;
    }

    private void AccumulateSpeed()
    {
        AppFlags.CurrentSpeed = 0f;
        // The current speed is refreshed on every call, even when the average is not being
        // updated.
        AppFlags.CurrentSpeed = (float)_GpsHelperComun.GpsHelperComun.Speed.Value;

        if (!GuidanceFlags.MappingRunning)
        {
            return;
        }

        // Running mean over samples taken only while mapping runs. Speeds 10, 12 and 14 give a sum
        // of 36 over 3 samples, so the mean is 12.
        AppFlags.SpeedSum += AppFlags.CurrentSpeed;
        AppFlags.SpeedSamples++;
        AppFlags.SpeedAverage = AppFlags.SpeedSum / AppFlags.SpeedSamples;
    }

    private void EditMinimumTankLevel(object sender, EventArgs e)
    {
        // The minimum tank level can be edited only in seed-monitoring mode; otherwise the message
        // pair 25/362 is shown instead.
        bool monitorSeed = _BackInfoPilot.BackInfoPilot.ModesWorkSystem.MonitorSeed;
        if (monitorSeed)
        {
            busyCount++;
            Thread.Sleep(200);

            // The numeric entry dialog is seeded with the current minimum level as text.
            _CargarNum.CargarNum cargar = new _CargarNum.CargarNum(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(483), _BackInfoPilot.BackInfoPilot.RegLevelMinimumTank.ToString());
            cargar.ShowDialog();

            if (cargar.Resu)
            {
                try
                {
                    // Convert.ToInt16 throws on text that is not a whole number or lies outside
                    // -32768..32767. In that case the catch shows the message pair 75/7 and the
                    // stored level stays unchanged.
                    _BackInfoPilot.BackInfoPilot.RegLevelMinimumTank = Convert.ToInt16(cargar.ResuValue);
                }
                catch
                {
                    String str1 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(75);
                    String str2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(7);
                    MessageBox.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), str1 + StringTable.Get(-868259395) + str2);
                }
            }
            // Runs whether or not the dialog was accepted, which balances the increment above.
            busyCount--;
        }
        else
        {
            ShowMessageById(25, 362);
        }
    }

    private void ToggleCameraView(object sender, EventArgs e)
    {
        // The deviation indicator is hidden because the base angles below go back to a default.
        simpleInfoG.Visible = false;
        mouseKey.RotateItem();
        // Item 0 returns to the configured vertical camera angle with no yaw; any other item
        // zeroes both angles.
        if (mouseKey.ItemIndex == 0)
        {
            cameraYawBase = 0f;
            cameraPitchBase = _BackInfoPilot.BackInfoPilot.Rendering.CameraVertAngleConst;
        }
        else
        {
            cameraYawBase = 0f;
            cameraPitchBase = 0f;
        }
    }

    /// <summary>
    /// Restores the same default pose as item 0 of ToggleCameraView. HandleMouseUpCamera compares
    /// against this pose when deciding whether to show simpleInfoG.
    /// </summary>
    private void ResetCameraAngle(object sender, EventArgs e)
    {
        cameraYawBase = 0f;
        cameraPitchBase = _BackInfoPilot.BackInfoPilot.Rendering.CameraVertAngleConst;
        simpleInfoG.Visible = false;
    }

    private void ToggleLightingMode(object sender, EventArgs e)
    {
        lightingModePanel.RotateItem();
        // Item 0 selects day lighting for the map; every other item selects night.
        if (lightingModePanel.ItemIndex == 0)
        {
            _BackInfoPilot.BackInfoPilot.ModeLightingMap = _BackInfoPilot.ModeLighting.Day;
        }
        else
        {
            _BackInfoPilot.BackInfoPilot.ModeLightingMap = _BackInfoPilot.ModeLighting.Night;
        }
    }

    private void IdleHandlerOne(object sender, EventArgs e)
    {
    }

    private void UpdateCoordinateLabels(object sender, PaintEventArgs e)
    {
        // The dose is fetched from the rendering engine's mini-map centre only when a setpoint
        // mode is active. Otherwise the labels show whatever value AppFlags.CurrentDosis already
        // holds.
        if (_BackInfoPilot.BackInfoPilot.VariModeConsigna != _BackInfoPilot.ModeConsigna.NoConsigna)
        {
            _RenderingEngine.RenderingEngine.GetMiniMapCenterDosis(ref AppFlags.CurrentDosis);
        }
        // The same dose is written to two labels, each with its own format string.
        labelGlB.Text = AppFlags.CurrentDosis.ToString(StringTable.Get(-868258244));
        keyInfoPanelJ.Text = AppFlags.CurrentDosis.ToString(StringTable.Get(-868258986));
    }

    private void HandleMouseUpCamera(object sender, MouseEventArgs e)
    {
        // mainGlView gets the event first; if it reports the event handled, the camera is not
        // touched.
        if (mainGlView.ProcessMouseUp(e, true))
        {
            return;
        }
        // -9999 is the sentinel for "no press recorded", and drags rotate the camera only in item
        // 0 of mouseKey.
        if (mouseDownX != -9999 && mouseKey.ItemIndex == 0)
        {
            // The drag's pixel distance is folded into the base angles and the live offsets are
            // cleared, so the preview offset is not counted twice. A drag of 30 px right and 10 px
            // down adds 30 to yaw and 10 to pitch.
            cameraYawOffset = cameraPitchOffset = 0f;
            cameraYawBase += e.X - mouseDownX;
            cameraPitchBase += e.Y - mouseDownY;
            // Resetting both coordinates to the sentinel stops a later mouse-up without a new
            // press from applying the same drag again.
            mouseDownX = mouseDownY = -9999;
            // The indicator shows whenever the camera differs from the default pose that
            // ResetCameraAngle restores.
            simpleInfoG.Visible = cameraYawBase != 0f || cameraPitchBase != _BackInfoPilot.BackInfoPilot.Rendering.CameraVertAngleConst;
        }
    }

    private void HandleClickEvent(object sender, EventArgs e)
    {
        mainGlView.ProcessClick(e, true);
    }

    private void HandleDoubleClickEvent(object sender, EventArgs e)
    {
        mainGlView.ProcessDoubleClick(e, true);
    }

    private void ShowErrorMessage(string message1, string message2)
    {
        // Joins the two texts with the table separator and shows them under the fixed captions and
        // the localized title 490, the same layout ShowMessageById uses.
        MessageBox.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), message1 + StringTable.Get(-868259395) + message2);
    }

    /// <summary>
    /// Looks up both parts by language-string id, e.g. (58, 482) after an area reset, and shows
    /// them as one joined message.
    /// </summary>
    private void ShowMessageById(int id1, int id2)
    {
        String str1 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(id1);
        String str2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(id2);
        MessageBox.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), str1 + StringTable.Get(-868259395) + str2);
    }

    /// <summary>
    /// Wraps the yes/no prompt in the busyCount raise and lower, returning the user's choice.
    /// </summary>
    private bool ConfirmYesNo(string title, string message)
    {
        busyCount++;
        Thread.Sleep(200);
        bool flag = messageHelper.MostrarSiNo(title, message);
        busyCount--;
        return flag;
    }

    /// <summary>
    /// Same as ConfirmYesNo, but the title and message are resolved from ids in the given language.
    /// </summary>
    private bool ConfirmYesNoById(int idioma, int titleId, int messageId)
    {
        busyCount++;
        Thread.Sleep(200);
        bool flag = messageHelper.MostrarSiNo(idioma, titleId, messageId);
        busyCount--;
        return flag;
    }

    /// <summary>
    /// Maps the stored guide type onto the selector: Refuerzo is 0, Curvas is 1 and Mat is 2. Any
    /// other type leaves the current index unchanged, including the 3 set by
    /// SavePatronAndShowPanels.
    /// </summary>
    private void SyncGuieTypeSelection()
    {
        TypesPoint.TypeCuves typeCuves = _BackInfoPilot.BackInfoPilot.TypeOfGuie;
        switch (typeCuves)
        {
            case TypesPoint.TypeCuves.Refuerzo:
                keyInfoGl.ItemIndex = 0;
                break;
            case TypesPoint.TypeCuves.Curvas:
                keyInfoGl.ItemIndex = 1;
                break;
            case TypesPoint.TypeCuves.Mat:
                keyInfoGl.ItemIndex = 2;
                break;
        }
    }

    /// <summary>
    /// Pushes localized titles onto the panels; all three items of densityDisplayPanel share text
    /// 541.
    /// </summary>
    private void ApplyLocalizedTitles()
    {
        glControl.TitleTxt0 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(484);
        keyInfoPanelE.TitleTxt2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(247);
        hectaresPanel.TitleTxt0 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(485);
        hectaresPanel.TitleTxt1 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(247);
        keyInfoPanelG.TitleTxt0 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(251);
        keyInfoPanelG.TitleTxt1 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(460);
        densityDisplayPanel.TitleTxt0 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(541);
        densityDisplayPanel.TitleTxt1 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(541);
        densityDisplayPanel.TitleTxt2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(541);
    }

    private void ProcessHeadWithSummary(object sender, EventArgs e)
    {
        // The fifth and seventh checks are inverted from the virtual-antenna and pilot flags, so
        // the validation depends on those modes.
        if (ValidateWorkStart(false, false, false, true, !AppFlags.VirtualAntennaEnabled, true, !RuntimeFlags.PilotEnabled, true))
        {
            // Works in two stages. While head processing is not active, this press only opens the
            // side selection UI and sets simpleInfoI to 1. The SelectReferenceCurve handlers then
            // start point A. Once IsProcessHead reports true, a later press closes the head and
            // shows the summary.
            if (!_LinePatron.LinePatron.Status.IsProcessHead)
            {
                simpleInfoM.Location = new Point(583, 469);
                simpleInfoM.Visible = true;
                simpleInfoL.Visible = true;
                simpleInfoK.Visible = true;
                simpleInfoJ.Visible = true;
                secondaryGlView.Visible = true;
                simpleInfoI.ItemIndex = 1;
                return;
            }
            busyCount++;
            Thread.Sleep(200);
            simpleInfoM.Visible = false;
            // The head point is processed with the side chosen earlier in CurveSettings.ReferSide.
            _LinePatron.LinePatron.ProcessTypePoint(FlagIndex.OptionsGuide, TypesPoint.TypePointCuves.Head, CurveSettings.ReferSide);
            string str1 = string.Empty;
            string str2 = string.Empty;
            string str3 = string.Empty;
            // Each supported language value, 0 to 3, builds its own title plus hectare and
            // perimeter lines, all with the same number format. Any other value leaves all three
            // strings empty.
            switch (_BackInfoPilot.BackInfoPilot.Idioma)
            {
                case 0:
                    str1 = StringTable.Get(-868255819);
                    str2 = StringTable.Get(-868255850) + _LinePatron.LinePatron.Hectareas.ToString(StringTable.Get(-868258244)) + StringTable.Get(-868255868);
                    str3 = StringTable.Get(-868255758) + _LinePatron.LinePatron.Perimetro.ToString(StringTable.Get(-868258244)) + StringTable.Get(-868255776);
                    break;
                case 1:
                    str1 = StringTable.Get(-868255767);
                    str2 = StringTable.Get(-868255798) + _LinePatron.LinePatron.Hectareas.ToString(StringTable.Get(-868258244)) + StringTable.Get(-868255868);
                    str3 = StringTable.Get(-868255941) + _LinePatron.LinePatron.Perimetro.ToString(StringTable.Get(-868258244)) + StringTable.Get(-868255776);
                    break;
                case 2:
                    str1 = StringTable.Get(-868255959);
                    str2 = StringTable.Get(-868255798) + _LinePatron.LinePatron.Hectareas.ToString(StringTable.Get(-868258244)) + StringTable.Get(-868255868);
                    str3 = StringTable.Get(-868255990) + _LinePatron.LinePatron.Perimetro.ToString(StringTable.Get(-868258244)) + StringTable.Get(-868255776);
                    break;
                case 3:
                    str1 = StringTable.Get(-868255880);
                    str2 = StringTable.Get(-868256077) + _LinePatron.LinePatron.Hectareas.ToString(StringTable.Get(-868258244)) + StringTable.Get(-868256094);
                    str3 = StringTable.Get(-868256081) + _LinePatron.LinePatron.Perimetro.ToString(StringTable.Get(-868258244)) + StringTable.Get(-868256118);
                    break;
            }
            InfoDialog interactWindow = new InfoDialog(str1, str2, str3);
            interactWindow.ShowDialog();
            interactWindow.Close();
            simpleInfoI.ItemIndex = 0;
            // Replaces the job map's head points with a snapshot array of the pattern's points, so
            // the two lists do not share entries.
            _MapJobJr.MapJobJr.ListPointsHead.Clear();
            _MapJobJr.MapJobJr.ListPointsHead.AddRange(_LinePatron.LinePatron.ListPointsHead.ToArray());
            busyCount--;
        }
    }

    /// <summary>
    /// Cancels head loading and hides the selection UI shown by ProcessHeadWithSummary, returning
    /// simpleInfoI to item 0.
    /// </summary>
    private void CancelHeadLoad(object sender, EventArgs e)
    {
        _LinePatron.LinePatron.CancelProcessLoadHead();
        simpleInfoM.Visible = false;
        simpleInfoL.Visible = false;
        simpleInfoK.Visible = false;
        simpleInfoJ.Visible = false;
        secondaryGlView.Visible = false;
        simpleInfoI.ItemIndex = 0;
    }

    /// <summary>
    /// Picks the On360 reference and starts point A with it. The side is stored in CurveSettings so
    /// that the closing head point in ProcessHeadWithSummary uses the same side.
    /// </summary>
    private void SelectReferenceCurveTwo(object sender, EventArgs e)
    {
        simpleInfoL.Visible = false;
        simpleInfoK.Visible = false;
        simpleInfoJ.Visible = false;
        secondaryGlView.Visible = false;
        CurveSettings.ReferSide = TypesPoint.TypeReferToGenerateCurve.On360;
        _LinePatron.LinePatron.ProcessTypePoint(FlagIndex.OptionsGuide, TypesPoint.TypePointCuves.A, TypesPoint.TypeReferToGenerateCurve.On360);
        // simpleInfoM moves to a second position and simpleInfoI goes to item 2 once capture has
        // begun.
        simpleInfoM.Location = new Point(799, 469);
        simpleInfoI.ItemIndex = 2;
        // GPS work state and any previous head points are cleared so the new curve starts empty.
        GpsWork.Reset();
        _MapJobJr.MapJobJr.ListPointsHead.Clear();
    }

    /// <summary>
    /// Same steps as SelectReferenceCurveTwo, but with the Izquierdo side.
    /// </summary>
    private void SelectReferenceCurveZero(object sender, EventArgs e)
    {
        simpleInfoL.Visible = false;
        simpleInfoK.Visible = false;
        simpleInfoJ.Visible = false;
        secondaryGlView.Visible = false;
        CurveSettings.ReferSide = TypesPoint.TypeReferToGenerateCurve.Izquierdo;
        _LinePatron.LinePatron.ProcessTypePoint(FlagIndex.OptionsGuide, TypesPoint.TypePointCuves.A, TypesPoint.TypeReferToGenerateCurve.Izquierdo);
        simpleInfoM.Location = new Point(799, 469);
        simpleInfoI.ItemIndex = 2;
        GpsWork.Reset();
        _MapJobJr.MapJobJr.ListPointsHead.Clear();
    }

    private void ToggleGuideLines(object sender, EventArgs e)
    {
        // With the pilot enabled, this toggles a group of seven panels and swaps simpleInfoO's
        // background image. Without it, the guide is shifted by DistanciaBar after validation.
        if (RuntimeFlags.PilotEnabled)
        {
            if (simpleInfoP.Visible)
            {
                simpleInfoP.Visible = false;
                simpleInfoQ.Visible = false;
                simpleInfoR.Visible = false;
                statusLabelGl.Visible = false;
                simpleInfoS.Visible = false;
                simpleInfoT.Visible = false;
                simpleInfoU.Visible = false;
                // The image chosen when hiding matches the one HideGuidePanels sets, so both paths
                // leave simpleInfoO looking the same.
                simpleInfoO.BkgndImgName = StringTable.Get(-868256013);
                return;
            }
            simpleInfoP.Visible = true;
            simpleInfoQ.Visible = true;
            simpleInfoR.Visible = true;
            statusLabelGl.Visible = true;
            simpleInfoS.Visible = true;
            simpleInfoT.Visible = true;
            simpleInfoU.Visible = true;
            simpleInfoO.BkgndImgName = StringTable.Get(-868256042);
        }
        else if (ValidateWorkStart(false, false, false, true, !AppFlags.VirtualAntennaEnabled, true, !RuntimeFlags.PilotEnabled, false))
        {
            MoveGuideByOffset((float)_PatronGuieLine.PatronGuieLine.DistanciaBar);
            string message1 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(492);
            string message2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(493);
            // The OK message is built from localized texts 492 and 493, joined by the separator
            // with a closing suffix.
            SeedWorker.ShowOkMessage(StringTable.Get(-868258253), message1 + StringTable.Get(-868259395) + message2 + StringTable.Get(-868259414));
        }
    }

    private void SendGuideOffsetPositive(object sender, EventArgs e)
    {
        if (!ValidateWorkStart(false, false, false, true, !AppFlags.VirtualAntennaEnabled, true, !RuntimeFlags.PilotEnabled, false))
        {
            return;
        }
        // Encodes the adjustment as a count of 0.005 steps offset by 100, so negative adjustments
        // down to -100 still give a non-negative value. An adjustment of 1.5 gives 101.5 / 0.005 =
        // 20300. The cast to uint truncates any fraction.
        uint laneReadingIndex = (uint)((_BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia + 100f) / 0.005);
        // Command code 26 with the two 255 bytes carries the encoded value in the autoguide
        // command frame.
        guruCom.flexCAN.WriteFrame(_GuruCom.GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 26, 255, 255, laneReadingIndex);
    }

    private void SendGuideDisable(object sender, EventArgs e)
    {
        if (!ValidateWorkStart(false, false, false, true, !AppFlags.VirtualAntennaEnabled, true, !RuntimeFlags.PilotEnabled, false))
        {
            return;
        }
        // With the pilot enabled, code 2 is sent with an all-ones payload. Otherwise the handler
        // falls back to the same local shift and message as ToggleGuideLines.
        if (RuntimeFlags.PilotEnabled)
        {
            guruCom.flexCAN.WriteFrame(_GuruCom.GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 2, 255, 255, uint.MaxValue);
        }
        else
        {
            MoveGuideByOffset((float)_PatronGuieLine.PatronGuieLine.DistanciaBar);
            string message1 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(492);
            string message2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(493);
            SeedWorker.ShowOkMessage(StringTable.Get(-868258253), message1 + StringTable.Get(-868259395) + message2 + StringTable.Get(-868259414));
        }
    }

    private void ToggleOverlayPanels(object sender, EventArgs e)
    {
        // Each panel flips on its own, so two panels that start in opposite states stay opposite.
        centroSeedGl.Visible = !centroSeedGl.Visible;
        centroGuideGl.Visible = !centroGuideGl.Visible;
    }

    private void ToggleOverlayPanelsSecond(object sender, EventArgs e)
    {
        centroSeedGl.Visible = !centroSeedGl.Visible;
        centroGuideGl.Visible = !centroGuideGl.Visible;
    }

    private void SendGuideOffsetNegative(object sender, EventArgs e)
    {
        if (!ValidateWorkStart(false, false, false, true, !AppFlags.VirtualAntennaEnabled, true, !RuntimeFlags.PilotEnabled, false))
        {
            return;
        }
        // Mirror of SendGuideOffsetPositive with the adjustment negated. For 1.5, (-1.5 + 100) /
        // 0.005 gives 19700, which is 300 steps below the centre value of 20000.
        uint laneReadingIndex = (uint)((-1f * _BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia + 100f) / 0.005);
        guruCom.flexCAN.WriteFrame(_GuruCom.GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 26, 255, 255, laneReadingIndex);
    }

    private void EditGuideLineAdjust(object sender, EventArgs e)
    {
        busyCount++;
        Thread.Sleep(200);

        // The dialog is seeded with the current adjustment, in the same format used for the status
        // label.
        _CargarNum.CargarNum cargarNum = new _CargarNum.CargarNum(StringTable.Get(-868256203), _BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia.ToString(StringTable.Get(-868258262)));

        cargarNum.ShowDialog();

        if (cargarNum.Resu)
        {
            try
            {
                // The value is stored, shown and saved to the registry only after Convert.ToSingle
                // succeeds. Unparseable text goes to the catch, which shows the message pair 6/7
                // and leaves the stored value as it was.
                _BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia = Convert.ToSingle(cargarNum.ResuValue);
                statusLabelGl.Text = _BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia.ToString(StringTable.Get(-868258262));
                _BackInfoPilot.BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
            }
            catch
            {
                String str1 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(6);
                String str2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(7);
                MessageBox.MessageShow(StringTable.Get(-868259232), StringTable.Get(-868259234), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(490), str1 + StringTable.Get(-868259395) + str2);
            }
        }
        // The dialog is closed and busyCount lowered on both the accepted and the cancelled paths.
        cargarNum.Close();
        busyCount--;
    }

    private void DecreaseGuideAdjust(object sender, EventArgs e)
    {
        // Lowers the adjustment in steps of 0.05 only while it is above 0.1, so presses stop
        // lowering it once it reaches that level.
        if (_BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia > 0.1f)
        {
            _BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia -= 0.05f;
            statusLabelGl.Text = _BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia.ToString(StringTable.Get(-868258262));

            _BackInfoPilot.BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
        }
    }

    private void IncreaseGuideAdjust(object sender, EventArgs e)
    {
        // Raising has no upper limit; each press adds 0.05 and saves to the registry at once.
        _BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia += 0.05f;
        statusLabelGl.Text = _BackInfoPilot.BackInfoPilot.Pilot.AjusteLineaGuia.ToString(StringTable.Get(-868258262));

        _BackInfoPilot.BackInfoPilot.SaveToRegistry(StringTable.Get(-868259438));
    }

    /// <summary>
    /// Hides the same seven-panel group as the pilot branch of ToggleGuideLines and sets the
    /// matching background image.
    /// </summary>
    private void HideGuidePanels(object sender, EventArgs e)
    {
        simpleInfoP.Visible = false;
        simpleInfoQ.Visible = false;
        simpleInfoR.Visible = false;
        statusLabelGl.Visible = false;
        simpleInfoS.Visible = false;
        simpleInfoT.Visible = false;
        simpleInfoU.Visible = false;
        simpleInfoO.BkgndImgName = StringTable.Get(-868256013);
    }

    private void IdleHandlerTwo(object sender, EventArgs e)
    {
    }

    private void IdleHandlerThree(object sender, EventArgs e)
    {
    }

    private void RotateMsnIndexList(object sender, EventArgs e)
    {
        msnListGl.ListMsnIndexRotate();
    }

    /// <summary>
    /// Copies the open job's files into a folder of the same name on the USB drive. Each refusal
    /// shows its own message (63, 765, 133 or 708) and lowers busyCount before returning.
    /// </summary>
    private void CopyJobFilesToUsb(object sender, EventArgs e)
    {
        busyCount++;
        Thread.Sleep(200);
        if (!AppFlags.JobOpen)
        {
            messageHelper.MostrarOK(_BackInfoPilot.BackInfoPilot.Idioma, 25, 63);
            busyCount--;
            return;
        }
        if (!ConfirmYesNoById(_BackInfoPilot.BackInfoPilot.Idioma, 25, 765))
        {
            busyCount--;
            return;
        }
        if (!Directory.Exists(_BackInfoPilot.BackInfoPilot.DriveUSB))
        {
            messageHelper.MostrarOK(_BackInfoPilot.BackInfoPilot.Idioma, 25, 133);
            busyCount--;
            return;
        }
        // The destination folder is the USB drive path joined to the job name with the table's
        // separator.
        string text = _BackInfoPilot.BackInfoPilot.DriveUSB + StringTable.Get(-868258962) + _BackInfoPilot.BackInfoPilot.FileToJob;
        // An existing destination folder is reused only if the user confirms.
        if (Directory.Exists(text) && !messageHelper.MostrarSiNo(_BackInfoPilot.BackInfoPilot.Idioma, 25, 708))
        {
            busyCount--;
            return;
        }
        Directory.CreateDirectory(text);
        // Every file in the job folder whose name is the job name followed by the pattern suffix
        // is copied. With overwrite set to true, files already on the drive are replaced.
        foreach (string str in Directory.GetFiles(AppFlags.JobFolder, _BackInfoPilot.BackInfoPilot.FileToJob + StringTable.Get(-868256245)))
        {
            string fileName = Path.GetFileName(str);
            string sourceFileName = str;
            string destFileName = text + StringTable.Get(-868258962) + fileName;
            File.Copy(sourceFileName, destFileName, true);
        }
        busyCount--;
    }

    private void OpenMapManagementDialog(object sender, EventArgs e)
    {
        // The dialog refuses to open while mapping runs (message 16/59) or while a line or head is
        // being processed (message 25/495).
        if (GuidanceFlags.MappingRunning)
        {
            ShowMessageById(16, 59);
        }
        else if (_LinePatron.LinePatron.Status.IsProcessLine || _LinePatron.LinePatron.Status.IsProcessHead)
        {
            ShowMessageById(25, 495);
        }
        else
        {
            busyCount++;
            Thread.Sleep(200);
            // The job-open and map-app-loaded states are captured before SaveAndCloseJob. The
            // KeepFile branches below then act on the state as it was when the dialog opened.
            bool flag5 = AppFlags.JobOpen;
            bool hasBeenJobNameLoaded = AppFlags.MapAppLoaded;
            isCursorVisible = false;
            talkBarMode = 2;
            ApplyPortState(false, false, false);
            // The GPS reference is saved before the job is closed. It is put back only when a new
            // job is created, so the new job uses the previous origin.
            TypesPoint.CPointD savedReference = new TypesPoint.CPointD(_GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude, _GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude);
            SaveAndCloseJob();
            mapManager.GestionMapPilotUpdate(StringTable.Get(-868256144), StringTable.Get(-868256158), flag5, false);
            mapManager.ShowDialog();
            _GestionMapPilot.GestionMapStates resuKeyGestionJob = mapManager.ResuKeyGestionJob;
            _GestionMapPilot.GestionMapStates resuKeyGestionApp = mapManager.ResuKeyGestionApp;
            _GestionMapPilot.GestionMapStates resuKeyGestionRange = mapManager.ResuKeyGestionRange;
            string str1 = mapManager.ResuItemSelectedJob;
            string resuItemSelectedApp = mapManager.ResuItemSelectedApp;
            string resuItemSelectedRange = mapManager.ResuItemSelectedRange;
            ApplyConfiguration();
            _MapJobJr.MapJobJr.EnableAllScreen = !_BackInfoPilot.BackInfoPilot.DiscriminationEnable;
            _MapJobJr.MapJobJr.ZoomGeneral = cameraHeight;
            // For NewFile and LoadFile, the job named in the dialog is created or opened. KeepFile
            // reopens the previous job if one was open and otherwise clears all work data. Every
            // branch that opens a job first passes ValidateWorkStart.
            switch (resuKeyGestionJob)
            {
                case _GestionMapPilot.GestionMapStates.NewFile:
                    if (ValidateWorkStart(false, false, true, true, true, true, true, true))
                    {
                        _GpsHelperComun.GpsHelperComun.Setup.LLAref.Longitude = savedReference.X;
                        _GpsHelperComun.GpsHelperComun.Setup.LLAref.Latitude = savedReference.Y;
                        CreateNewJob(str1);
                    }
                    break;
                case _GestionMapPilot.GestionMapStates.LoadFile:
                    if (ValidateWorkStart(false, false, true, true, true, true, true, true))
                    {
                        OpenJob(str1, true, true);
                    }
                    break;
                case _GestionMapPilot.GestionMapStates.KeepFile:
                    if (flag5)
                    {
                        if (ValidateWorkStart(false, false, true, true, true, true, true, true))
                        {
                            OpenJob(_BackInfoPilot.BackInfoPilot.FileToJob, true, false);
                        }
                    }
                    else
                    {
                        ClearAllWorkData();
                    }
                    break;
            }
            if (resuKeyGestionRange == _GestionMapPilot.GestionMapStates.LoadFile)
            {
                infoStore.SetNameRange(resuItemSelectedRange);
            }

            miniMap.ToReferenceToGps = false;

            switch (resuKeyGestionApp)
            {
                // For the application map, KeepFile reloads the current map file only if one was
                // loaded before; LoadFile switches to the file chosen in the dialog.
                case _GestionMapPilot.GestionMapStates.KeepFile:
                    if (hasBeenJobNameLoaded && ValidateWorkStart(false, false, true, true, true, true, true, true))
                    {
                        _ShpAppJr.ShpAppJr.LoadListsFromFile(_BackInfoPilot.BackInfoPilot.MapAppFile, false, _GpsHelperComun.GpsHelperComun.Setup.GetPointRefCPoint());
                        AppFlags.MapAppLoaded = true;
                    }
                    break;
                case _GestionMapPilot.GestionMapStates.LoadFile:
                    if (ValidateWorkStart(false, false, true, true, true, true, true, true))
                    {
                        _BackInfoPilot.BackInfoPilot.MapAppFile = resuItemSelectedApp;
                        _ShpAppJr.ShpAppJr.LoadListsFromFile(_BackInfoPilot.BackInfoPilot.MapAppFile, false, _GpsHelperComun.GpsHelperComun.Setup.GetPointRefCPoint());
                        AppFlags.MapAppLoaded = true;
                    }
                    break;
            }
            _BackInfoShpApp.BackInfoShpApp.GetInfoFromRegistry();
            AppFlags.ReloadMachinery = true;
            ApplyModeSettings();
            DisplayUpdater.RefreshAll();
            busyCount--;
            // Ports are disabled for the dialog's duration and re-enabled only after the job and
            // map state have been rebuilt.
            ApplyPortState(true, true, true);
        }
        // Runs on every path, including the refusals above. Whenever a map app is loaded, the
        // simulator reference is taken from the map's central point, passing Y before X.
        if (AppFlags.MapAppLoaded)
        {
            _SimuGPSsms.SimuGPSsms.LoadRef(new _GnssUtils.GnssUtils.LLApointD(_ShpAppJr.ShpAppJr.InfoMap.PointCentralGrade.Y, _ShpAppJr.ShpAppJr.InfoMap.PointCentralGrade.X, 0d));
        }
        // Reset on every path through this handler, including the refusal paths.
        settleTicks = 0;
    }

    /// <summary>
    /// Same steps as SelectReferenceCurveTwo, but with the Derecho side.
    /// </summary>
    private void SelectReferenceCurveOne(object sender, EventArgs e)
    {
        simpleInfoL.Visible = false;
        simpleInfoK.Visible = false;
        simpleInfoJ.Visible = false;
        secondaryGlView.Visible = false;
        CurveSettings.ReferSide = TypesPoint.TypeReferToGenerateCurve.Derecho;
        _LinePatron.LinePatron.ProcessTypePoint(FlagIndex.OptionsGuide, TypesPoint.TypePointCuves.A, TypesPoint.TypeReferToGenerateCurve.Derecho);
        simpleInfoM.Location = new Point(799, 469);
        simpleInfoI.ItemIndex = 2;
        GpsWork.Reset();
        _MapJobJr.MapJobJr.ListPointsHead.Clear();
    }

    /// <summary>
    /// Performs the same cancel and hide steps as CancelHeadLoad.
    /// </summary>
    private void CancelLineLoad(object sender, EventArgs e)
    {
        _LinePatron.LinePatron.CancelProcessLoadHead();
        simpleInfoM.Visible = false;
        simpleInfoL.Visible = false;
        simpleInfoK.Visible = false;
        simpleInfoJ.Visible = false;
        secondaryGlView.Visible = false;
        simpleInfoI.ItemIndex = 0;
    }

    /// <summary>
    /// Dispatches on the stored guide type: Curvas starts the job, Mat sets the AB points and
    /// Refuerzo starts heading guidance. Machinery reload is flagged even when validation fails.
    /// </summary>
    private void ApplyGuieTypeAction(object sender, EventArgs e)
    {
        bool flag = false;
        if (ValidateWorkStart(false, false, false, true, !AppFlags.VirtualAntennaEnabled, true, !RuntimeFlags.PilotEnabled, true))
        {
            flag = true;
        }
        if (flag)
        {
            TypesPoint.TypeCuves typeCuves = _BackInfoPilot.BackInfoPilot.TypeOfGuie;
            switch (typeCuves)
            {
                case TypesPoint.TypeCuves.Curvas:
                    ProcessJobStart();
                    break;
                case TypesPoint.TypeCuves.Mat:
                    SetGuidePointAB();
                    break;
                case TypesPoint.TypeCuves.Refuerzo:
                    StartHeadingGuide();
                    break;
            }
        }
        AppFlags.ReloadMachinery = true;
    }

    /// <summary>
    /// Sets selector index 3 with its own image, which SyncGuieTypeSelection never produces, and
    /// saves the pattern. It also shows the three-panel chooser that the SetGuieMode handlers hide
    /// again.
    /// </summary>
    private void SavePatronAndShowPanels(object sender, EventArgs e)
    {
        keyInfoGl.ItemIndex = 3;
        keyInfoGl.NormalImgName3 = StringTable.Get(-868256152);
        simpleInfoY.Visible = true;
        simpleInfoZ.Visible = true;
        simpleInfoX.Visible = true;
        _LinePatron.LinePatron.SavePatronToFile(true);
    }

    /// <summary>
    /// Switches the guide type to Refuerzo and reloads the job files, but only after validation.
    /// The chooser is hidden and the selector resynced in every case, so a failed validation
    /// returns the selector to the unchanged type.
    /// </summary>
    private void SetGuieModeManual(object sender, EventArgs e)
    {
        if (ValidateWorkStart(false, false, false, true, true, true, true, true))
        {
            _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Refuerzo;
            busyCount++;
            Thread.Sleep(200);
            LoadJobFiles(false);
            busyCount--;
        }
        simpleInfoY.Visible = false;
        simpleInfoZ.Visible = false;
        simpleInfoX.Visible = false;
        SyncGuieTypeSelection();
    }

    /// <summary>
    /// Same steps as SetGuieModeManual, but the guide type becomes Curvas.
    /// </summary>
    private void SetGuieModeLine(object sender, EventArgs e)
    {
        if (ValidateWorkStart(false, false, false, true, true, true, true, true))
        {
            _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Curvas;
            busyCount++;
            Thread.Sleep(200);
            LoadJobFiles(false);
            busyCount--;
        }
        simpleInfoY.Visible = false;
        simpleInfoZ.Visible = false;
        simpleInfoX.Visible = false;
        SyncGuieTypeSelection();
    }

    /// <summary>
    /// Same steps as SetGuieModeManual, but the guide type becomes Mat.
    /// </summary>
    private void SetGuieModeCurve(object sender, EventArgs e)
    {
        if (ValidateWorkStart(false, false, false, true, true, true, true, true))
        {
            _BackInfoPilot.BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Mat;
            busyCount++;
            Thread.Sleep(200);
            LoadJobFiles(false);
            busyCount--;
        }
        simpleInfoY.Visible = false;
        simpleInfoZ.Visible = false;
        simpleInfoX.Visible = false;
        SyncGuieTypeSelection();
    }

    /// <summary>
    /// Cancels whatever load the current guide type runs. Mat cancels the CurvesMat pattern load,
    /// while Curvas and Refuerzo cancel every LinePatron load. With the pilot enabled, it also
    /// sends command code 22 with an all-ones payload.
    /// </summary>
    private void CancelAllLoads(object sender, EventArgs e)
    {
        glControl2.Visible = false;
        TypesPoint.TypeCuves typeOfGuie = _BackInfoPilot.BackInfoPilot.TypeOfGuie;
        switch (typeOfGuie)
        {
            case TypesPoint.TypeCuves.Mat:
                _CurvesMat.CurvesMat.ProcessLoadPatron.SetCancel();
                break;
            case TypesPoint.TypeCuves.Curvas:
            case TypesPoint.TypeCuves.Refuerzo:
                _LinePatron.LinePatron.CancelAllProcessOfLoad();
                break;
        }
        if (RuntimeFlags.PilotEnabled)
        {
            guruCom.flexCAN.WriteFrame(_GuruCom.GuruCom.AgcCommands.PGN_AUTOGUIDE_COMMAND, 22, 255, 255, uint.MaxValue);
        }
        // The selector is resynced from the stored type and the load flag is cleared last, after
        // all cancel requests have been issued.
        SyncGuieTypeSelection();
        AppFlags.GuideLoadActive = false;
    }
}
