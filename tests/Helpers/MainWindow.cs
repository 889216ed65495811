// The main window behind the licence check: no test passes the check, so the window
// is made without its constructor and the constructor's own steps run on it, those before the check
// and those after it, as a started terminal with a valid pilot key has them. `settings` runs after
// the settings are loaded and before the modes and ports are applied (point the ports at stand-ins
// there). The window's two threads are not started and its refresh timer is stopped: a test calls
// the handlers as their controls and the timer call them.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using _BackInfoPilot;

public sealed class MainWindow : IDisposable
{
	const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

	public readonly MainForm Form;

	public MainWindow(Action settings = null)
	{
		Form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
		typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(Form, null);
		// the field initialisers, which run with the constructor
		Set("ReportOpenCount", 1);
		Set("isFirstRun", true);
		Set("cameraBar", new CWinceSpecial.CTalkBar());
		Set("isCursorVisible", true);
		Set("talkBarMode", 2);
		// a static one, 0 at each start of the program
		Set("busyCount", 0);
		// MainForm(), up to the licence check
		Call("InitializeComponent");
		Call("InitializeControls");
		// from the factory settings: the menus' tests and the window share this key (PilotKey), and
		// what one test saves there (ports of stand-ins now gone, modes) must not reach the next
		Microsoft.Win32.Registry.Users.DeleteSubKeyTree(PilotKey, false);
		BackInfoPilot.GetInfoFromRegistry(Text(-868259438), true);
		// a terminal started before: its seed settings are in the registry (a first start says so
		// in a modal message)
		_BackInfoSeed.BackInfoSeed.ValoresFabrica();
		_BackInfoSeed.BackInfoSeed.SaveToRegistry();
		_BackInfoSeed.BackInfoSeed.GetInfoFromRegistry(true);
		BackInfoPilot.VersionAppMain = 11100u;
		_BackInfoCanSteer.BackInfoCanSteer.GetInfoFromRegistry(Text(-868259446), false);
		_BackInfoSteerSms.BackInfoSteerSms.GetInfoFromRegistry(Text(-868259359), false);
		// the seed module's settings (a struct: loaded into a copy, stored back)
		object seedToSyncro = typeof(MainForm).GetField("backInfoSeedToSyncro", Any).GetValue(Form);
		seedToSyncro.GetType().GetMethod("GetInfoFromRegistry").Invoke(seedToSyncro, null);
		Set("backInfoSeedToSyncro", seedToSyncro);
		_BackInfoShpApp.BackInfoShpApp.GetInfoFromRegistry();
		_GetStringIdiomaLight.GetStringIdiomaLight.UpdateList(BackInfoPilot.Idioma);
		AppFlags.DirApp = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
		AppFlags.DirAppCsv = AppFlags.DirApp + Text(-868259364);
		AppFlags.DirAppTools = AppFlags.DirApp + Text(-868259377);
		AppFlags.JobFolder = AppFlags.DirApp;
		AppFlags.PathConfigShp = AppFlags.DirApp;
		AppState.Paths.ConfigDirectory = AppFlags.DirApp;
		foreach (string sound in new[] { "soundStart", "soundWarning", "soundAlarm", "soundTick" })
			Set(sound, new _Sound.Sound(AppFlags.DirApp + sound));
		Set("messageHelper", new _MensajesPro.Mensaje());
		Set("infoStore", new _SeriInfoPilot.SeriInfo(AppFlags.DirAppCsv));
		if (settings != null) settings();
		// ... and after it
		BackInfoPilot.SpeedManualMode = false;
		Call("ApplyModeSettings");
		Call("ApplyConfiguration");
		Call("RefreshKeyViews");
		AppFlags.ControlOpen = true;
		Set("max10SeedConf", new _Max10SeedConfMain.Max10SeedConfMain());
		Set("mapManager", new _GestionMapPilot.GestionMapPilot(Text(-868259438)));
		Set("pilotCanSteerConf", new _PilotConfCanSteer.PilotConfCanSteer());
		Set("canSteerSmsConf", new _ConfCanSteerSms.ConfCanSteerSms());
		Call("ApplyPortState", true, true, true);
		Get<Timer>("refreshTimer").Enabled = false;
		Form.Show();
	}

	// the key the main window (and the menus it opens) keeps BackInfoPilot under
	public static readonly string PilotKey = Text(-868259438);

	// the program's hidden strings (stubs/strings), as the constructor asks for them
	static string Text(int id)
	{
		return (string)typeof(MainForm).Assembly.GetType("StringTable").GetMethod("Get", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { id });
	}

	public object Call(string method, params object[] args)
	{
		try
		{
			return typeof(MainForm).GetMethod(method, Any).Invoke(Form, args);
		}
		catch (TargetInvocationException e)
		{
			throw e.InnerException;
		}
	}

	// A handler as its control calls it: (sender, EventArgs.Empty).
	public void Click(string handler)
	{
		Call(handler, Form, EventArgs.Empty);
	}

	public T Get<T>(string field)
	{
		return (T)typeof(MainForm).GetField(field, Any).GetValue(Form);
	}

	public void Set(string field, object value)
	{
		typeof(MainForm).GetField(field, Any).SetValue(Form, value);
	}

	public void Dispose()
	{
		Call("ApplyPortState", false, false, false);
		Form.Dispose();
		Microsoft.Win32.Registry.Users.DeleteSubKeyTree(PilotKey, false);
	}
}
