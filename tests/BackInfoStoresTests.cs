using Microsoft.Win32;
using _BackInfoSeed;
using _BackInfoSteerSms;
using Xunit;

// The seed-monitor (BackInfoSeed) and steering-controller (BackInfoSteerSms) settings stores: factory values on
// an empty registry, and edited values saved and read back. The registry is the temporary
// MONO_REGISTRY_PATH of the run.
public class BackInfoStoresTests
{
	const string SteerKey = "PilotConfSmsMapeo.ini"; // the key MainForm.Steering loads after the steer dialog

	[Fact]
	public void SeedSettingsStartFromFactoryAndComeBackAfterSave()
	{
		Registry.Users.DeleteSubKeyTree("Software\\BackInfoSemi\\Data", false);
		BackInfoSeed.Feedback.TimeUpdate = 1;
		BackInfoSeed.GetInfoFromRegistry(false);
		Assert.Equal(240, BackInfoSeed.Feedback.TimeUpdate);
		Assert.Equal("COM3", BackInfoSeed.Port.PortNumber);
		Assert.Equal(35, BackInfoSeed.Seed.Tolerance);

		BackInfoSeed.Seed.SetPoint = 12.5f;
		BackInfoSeed.Seed.SpeedMax = 14f;
		BackInfoSeed.Seed.Tolerance = 20;
		BackInfoSeed.Seed.PlayStopWithSeedEnable = false;
		BackInfoSeed.Port.PortNumber = "/dev/ttyS7";
		BackInfoSeed.SaveToRegistry();
		BackInfoSeed.ValoresFabrica();
		BackInfoSeed.GetInfoFromRegistry(false);

		Assert.Equal(12.5f, BackInfoSeed.Seed.SetPoint);
		Assert.Equal(14f, BackInfoSeed.Seed.SpeedMax);
		Assert.Equal(20, BackInfoSeed.Seed.Tolerance);
		Assert.False(BackInfoSeed.Seed.PlayStopWithSeedEnable);
		Assert.Equal("/dev/ttyS7", BackInfoSeed.Port.PortNumber);
	}

	[Fact]
	public void SteerSettingsStartFromFactoryAndComeBackAfterSave()
	{
		Registry.Users.DeleteSubKeyTree(SteerKey, false);
		BackInfoSteerSms.ToolConfig1.Width_ui16 = 1;
		BackInfoSteerSms.GetInfoFromRegistry(SteerKey, false);
		Assert.Equal(1000, BackInfoSteerSms.ToolConfig1.Width_ui16);
		Assert.Equal(45, BackInfoSteerSms.EngageConfig1.MaxAngle_i8);

		// the working width goes in cm (MainForm.ModuleEvents); the Stanley and heading gains are two pages
		BackInfoSteerSms.ToolConfig1.Width_ui16 = 1250;
		BackInfoSteerSms.StanleyConfig1.DistanceErrorGain_ui16 = 110;
		BackInfoSteerSms.StanleyConfig1.HeadingErrorGain_ui16 = 120;
		BackInfoSteerSms.CorrHeading2.HeadingErrorGain_ui16 = 60;
		BackInfoSteerSms.CorrHeading2.DistanceErrorGain_ui16 = 310;
		BackInfoSteerSms.SaveToRegistry(SteerKey);
		BackInfoSteerSms.ValoresFabrica();
		BackInfoSteerSms.GetInfoFromRegistry(SteerKey, false);

		Assert.Equal(1250, BackInfoSteerSms.ToolConfig1.Width_ui16);
		Assert.Equal(110, BackInfoSteerSms.StanleyConfig1.DistanceErrorGain_ui16);
		Assert.Equal(120, BackInfoSteerSms.StanleyConfig1.HeadingErrorGain_ui16);
		Assert.Equal(60, BackInfoSteerSms.CorrHeading2.HeadingErrorGain_ui16);
		Assert.Equal(310, BackInfoSteerSms.CorrHeading2.DistanceErrorGain_ui16);
	}
}
