using System.Collections.Generic;

// Run state of the main window (MainForm pieces), set by ApplyModeSettings and the handlers and
// read by the refresh timer, the render and aux threads.
public static class RuntimeFlags
{
	// The pilot's port is in use (pilot mode or GPS from the pilot only).
	public static bool PilotActive;
	// Autosteer is on: the steering controller guides and corrects the position.
	public static bool PilotEnabled;
	// A recorded GPS file is replayed (antenna type above 4).
	public static bool SimulatorActive;
	// The CAN steering controller's demo mode feeds the GPS position.
	public static bool UseSimulatorCanSteer;
	public static bool RenderingPilot;
	public static bool RenderingSeed;
	public static bool RenderingApp;
	public static bool SimulatorServer;
	public static bool im;
	public static bool ir;
}

public static class RunFlags
{
	public static bool ValidatePilotPending;
	// Check the pilot and send it the configuration (from the autosteer keys and menus).
	public static bool PilotCheckRequest;
	public static bool HeadingConfigPending;
	public static bool MotorSinglePending;
	public static bool PilotActionPending;
	// Load the job's guide files again on the next run of the 500 ms block.
	public static bool LoadJobPending;
	public static bool LoadWithoutReset;
	public static bool SteerSpeedReceived;
	public static bool ey;
}

// Work (mapping) state: armed by the play key or a start request, and recording while armed and
// the automatic triggers allow it.
public static class GuidanceFlags
{
	public static bool MappingRunning;
	public static bool WorkRunning;
	// Automatic play/stop from the pilot (sections) and from the seed monitor.
	public static bool EnableModulePilot;
	public static bool EnableModuleSeed;
	// The speed trigger / any trigger is in use (EvaluateStateMachine).
	public static bool de;
	public static bool df;
}

// Engage state of the steering controller as its engage messages report it.
public enum GuideMode
{
	Disenganched,
	DisenganchedByTimeout,
	Enganched,
	EnganchedFast,
	Manual,
	Auto,
	OtherAllow,
}

public static class PilotState
{
	public static GuideMode EngageMode;
	public static bool EngageRequested;
	public static bool BlinkEngaged;
	public static bool BlinkOn;
}

public static class SteerAlerts
{
	// Raised when the controller disengages while engaged: the engage key blinks red.
	public static bool DisengageAlert;
	public static bool EngagePending;
}

public static class AlertFlags
{
	public static bool PlayTickSound;
}

public static class EngageCommand
{
	public static bool Pending;
	public static int Count;
}

public static class SteerStatus
{
	// Page 1 of the autoguide status: speed and set point, hundredths of km/h.
	public static class Data
	{
		public static ushort Speed;
		public static ushort SpeedSetPoint;
	}
}

public static class SteerFeedback
{
	// Offset-binary, centred on 32767.
	public static class Values
	{
		public static ushort DistanceRaw;
		public static ushort OffsetRaw;
	}
}

public enum ComDevice
{
	PortConfig,
	ComConfig,
}

public static class PortStatus
{
	// The configuration message the controller sent last.
	public static ComDevice ConfigDevice;
}

// The steering message shown in the header: it is cleared after four runs of the GPS block.
public static class HeaderMessage
{
	public static bool Showing;
	public static int Ticks;
}

// Steering messages received, for the report dialogs (their codes).
public static class ReportBuffer
{
	public static readonly List<int> Messages = new List<int>();
	public static bool Enabled;
	public static bool EnableMoveMap;

	public static void Record(int code)
	{
		Messages.Add(code);
	}
}

// The current points and headings of the machine, from UpdateCurrentPoint.
public static class FlagIndex
{
	// The GNSS antenna (after the offsets) and the virtual antenna's point, which is the working
	// point when the virtual antenna is valid.
	public static TypesPoint.CPointF AntennaPoint;
	public static TypesPoint.CPointF VirtualPoint;
	public static TypesPoint.CPointF OptionsGuide;
	// Map heading (flipped while reversing) and the machine's heading, degrees.
	public static float Course;
	public static float jj;
	public static float jk;
}

public static class FlagState
{
	public static bool RestartRequested;
}

public static class GpsWork
{
	// Armed above MarchaR.SpeedToActive and disarmed below SpeedToNoActive.
	public static bool ReverseDetectActive;
	public static bool gj;

	// Reverse detection starts again from the speed thresholds.
	public static void Reset()
	{
		ReverseDetectActive = false;
		gj = false;
	}

	// A new job: the area meter's hourly rate starts from this moment and from no area.
	public static void RestInitTimerMapInfo()
	{
		AreaRate.StartHectares = 0f;
		AreaRate.WorkedHectares = 0f;
		AreaRate.HectaresPerHour = 0f;
		AreaRate.ElapsedMs = 0;
		AreaRate.LastTick = System.Environment.TickCount;
	}
}

// The refresh timer opens its module and pilot dialogs one at a time over a drawn screen: a
// dialog, or a reload of the settings after one, leaves the screen stale until the render thread
// has drawn a frame again (hz, after each frame).
public static class DisplayUpdater
{
	private static volatile bool frameDrawn = true;

	public static bool CanSync { get { return frameDrawn; } }
	public static bool CanScan { get { return frameDrawn; } }
	public static bool CanVerify { get { return frameDrawn; } }
	public static bool CanFeedback { get { return frameDrawn; } }
	public static bool CanValidatePilot { get { return frameDrawn; } }

	public static void BeginDialog()
	{
		frameDrawn = false;
	}

	// A dialog's changes (a job, the modes) reach the keys: the refresh timer redraws them too.
	public static void RefreshAll()
	{
		frameDrawn = false;
		AppFlags.RefreshColorsPending = true;
	}

	public static void hz()
	{
		frameDrawn = true;
	}
}

public static class WorkSession
{
	// Drift of the guide from the steering controller or the offset keys, metres east and north.
	public static class SessionState
	{
		public static float DriftEast;
		public static float DriftNorth;
		public static bool DriftReceived;

		// A job (re)loaded starts without drift.
		public static void Init()
		{
			DriftEast = 0f;
			DriftNorth = 0f;
			DriftReceived = false;
		}
	}

	public static class bg
	{
		public static bool kc;
		public static int kd;
	}
}

// The ha/h meter (MainForm.KeyHandlers).
public static class AreaRate
{
	public static float HectaresPerHour;
	public static float StartHectares;
	public static float WorkedHectares;
	public static int LastTick;
	public static int ElapsedMs;
}

public static class CurveSettings
{
	// The side of the reference line the headland passes are made on.
	public static TypesPoint.TypeReferToGenerateCurve ReferSide;
}

public static class GpsInitState
{
	public static bool Configured;
	public static int Counter;
}

public static class SimFlags
{
	public static bool Restart;
}

public enum az
{
	GuidanceWork,
}

public static class aw
{
	public static az jl;
}
