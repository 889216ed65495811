// Seed monitor state of the main window: the module dialogs the refresh timer opens (MainForm.RefreshTimer),
// the siren and the texts of the seed status line.
public static class SeedFlags
{
	public static bool SyncModulePending;
	public static bool FlagToRest;
}

public static class SeedScanState
{
	public static bool ScanPending;
	public static bool ScanFailed;
	public static bool HarnessWithSensors;
	public static bool BusVerified;
	public static bool NodeCommunication;
}

public static class SensorCheckFlags
{
	public static bool VerifyPending;
}

// The feedback check runs after TimeUpdate minutes of seeding followed by TimeNoSeed minutes
// without (counted in seconds, 5 a run of the slow block), or when the seed menu asks for it.
public static class FeedbackTimers
{
	public static bool CheckPending;
	public static bool WaitNoSeed;
	public static int SeedingSeconds;
	public static int NoSeedSeconds;
}

public static class SirenState
{
	public static bool Active;
	public static int Counter;
}

// The texts of the seed status line. The program's own texts are not in the repository: each
// shows its name.
public static class SeedStatusText
{
	public static readonly string NoConnection = nameof(NoConnection);
	public static readonly string PowerFail = nameof(PowerFail);
	public static readonly string BusFail = nameof(BusFail);
	public static readonly string HarnessDisconnected = nameof(HarnessDisconnected);
	public static readonly string SensorCommFail = nameof(SensorCommFail);
}

public static class SeedWorkText
{
	public static readonly string Seeding = nameof(Seeding);
	public static readonly string SpeedFail = nameof(SpeedFail);
	public static readonly string SeedFail = nameof(SeedFail);
	public static readonly string Fertil1Fail = nameof(Fertil1Fail);
	public static readonly string Fertil2Fail = nameof(Fertil2Fail);
	public static readonly string DensityFail = nameof(DensityFail);
	public static readonly string Stopped = nameof(Stopped);
	public static readonly string TestSeed = nameof(TestSeed);
	public static readonly string TestFertil = nameof(TestFertil);
}
