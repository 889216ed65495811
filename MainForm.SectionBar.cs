using System;
using System.Windows.Forms;
using _BackInfoPilot;
using _ControlCorteSections;
using _FuncionesRS232;
using _GpsHelperComun;

/// <summary>
/// The section and flow-regulator bar (ControlCorteSections), which nothing in the window created: a bottom strip
/// while the sections are in use (ModesWorkSystem.SectionSeed), speaking to the section module on
/// the module port (its PortConfAndOpen takes BackInfoPilot's PortModuleNumber/PortModuleSpeed).
/// Its module's start/stop goes where the seed panel's goes; its options key opens the sections
/// menu (OnSectionSetupRequested).
/// </summary>
public sealed partial class MainForm : Form {
    private ControlCorteSections sectionBar;

    private void CreateSectionBar() {
        sectionBar = new ControlCorteSections();
        sectionBar.Visible = false;
        sectionBar.Dock = DockStyle.Bottom;
        sectionBar.ClickOptions += new EventHandler(OnSectionSetupRequested);
        sectionBar.PlayTrigger += new EventHandler(OnStartRequested);
        sectionBar.StopTrigger += new EventHandler(OnStopRequested);
        Controls.Add(sectionBar);
    }

    // With ApplyPortState's module ports: open while the sections are in use, else closed.
    private void ApplySectionBarPort(bool open) {
        sectionBar.ClosePort();
        sectionBar.Visible = BackInfoPilot.ModesWorkSystem.SectionSeed;
        // Bit 7 of the module's section byte is play: at most 7 sections.
        sectionBar.UCountSections = Math.Min(Math.Max(BackInfoPilot.SectionsCount, 1), 7);
        sectionBar.UEnableModulo = open && BackInfoPilot.ModesWorkSystem.SectionSeed && sectionBar.PortConfAndOpen(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed);
    }

    // With the seed job (clock block): the module's last reply is read, then the work state is
    // sent: play, the +/- keys as the regulator's up/down, speed, dose and the sections on.
    private void SendSectionBarState() {
        if (!sectionBar.UEnableModulo) return;
        if (sectionBar.StatusRs232.NewMsn) sectionBar.ProccesMsnReceived();
        bool[] valves = new bool[sectionBar.UCountSections];
        for (int i = 0; i < valves.Length; i++) valves[i] = CFuncionesRS232.IsBitSet(AppFlags.SectionsState, i);
        sectionBar.SendMsnToSyncroAuto(GuidanceFlags.MappingRunning, AppFlags.PlasPressed, AppFlags.MinusPressed, GpsHelperComun.Speed.Value, AppFlags.CurrentDosis, valves);
    }
}
