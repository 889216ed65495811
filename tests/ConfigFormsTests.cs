/*
 * Tests that build each settings form or control the way the program does and drive it through its
 * keys and mouse handlers. Private fields are read by name through Field, and protected mouse
 * handlers are called through Mouse. Pump, Press, Click, WhileModal and Shut come from KeypadTests
 * through the static import. Forms that talk to hardware get a device process from
 * DeviceStandIn.Start, which exposes its PortName and the Received lines. Settings tests first
 * save a known baseline to the registry, then edit through the form, close it, reset to factory
 * values and reload, so each assert sees only what the form itself saved.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using _BackInfoPilot;
using _ControlCorteSections;
using _SectClassAux;
using Xunit;
using static KeypadTests;

// The configuration parts: section bar against the section module stand-in, sensor address
// against the gateway stand-in, module parameters against the seed module, colour
// ranges, section inversion, other pilot settings. Each is created as its caller
// creates it and its keys are pressed.
public class ConfigFormsTests
{
	// The main window holds the bar as a field, which is how the serial pump finds its port.
	class Host : Form
	{
		/// <summary>
		/// The port sits one level below the form's own fields, well within the pump's search depth
		/// of three.
		/// </summary>
		public ControlCorteSections Bar = new ControlCorteSections();
	}

	// Under a decimal-comma culture, as on a Spanish terminal: the speed goes out and the flow
	// comes back with a dot.
	[Fact]
	public void SectionBarSendsTheSectionsAndRaisesTheModuleEvents()
	{
		// The current culture is saved here and restored in finally, so the decimal-comma culture
		// does not leak into other tests.
		CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
		// The argument sets the section width that the flow figure below is built from. The using
		// block ends the device process even if an assert fails.
		using (var module = DeviceStandIn.Start("sectionmodule", "width=3"))
		{
			var host = new Host();
			var bar = host.Bar;
			host.Controls.Add(bar);
			// These counters are raised only by the bar's events, so they count what the bar
			// reports, not what the test sent.
			int plays = 0, stops = 0, sectionModes = 0;
			bar.PlayTrigger += (s, e) => plays++;
			bar.StopTrigger += (s, e) => stops++;
			bar.ChangeModeSections += (s, e) => sectionModes++;
			try
			{
				// The form must be shown before any data arrives: the pump only looks at
				// Application.OpenForms, so a hidden host would never raise DataReceived on Mono.
				host.Show();
				bar.UCountSections = 3;
				bar.UEnableModulo = true;
				Assert.True(bar.PortConfAndOpen(module.PortName, 19200));
				bar.SendMsnSetModesWorkSections(SectionsModeWork.AllSectionsAuto);
				bar.SendMsnToSyncroAuto(true, false, false, 12f, 100f, new[] { true, false, true });
				// The lambda is the wait condition. Each time the receive side flags NewMsn it
				// calls ProccesMsnReceived, which is what raises PlayTrigger and fills InfoModule.
				Pump(() => { if (bar.StatusRs232.NewMsn) bar.ProccesMsnReceived(); return plays == 1 && bar.InfoModule.LxHa == 100f; }, 3000);
				// Only the text before '*' is checked, because the checksum depends on the whole
				// line. The speed appears as "12.0" with a dot even under es-ES.
				Assert.StartsWith("$PLCTES,10,1,12.0,100,133*", module.Received.Last());
				Assert.Equal(1, plays);
				Assert.Equal(1, sectionModes);
				Assert.True(bar.InfoModule.SectionsAuto);
				Assert.False(bar.StatusRs232.Fail);
				// two sections of 3 m at 12 km/h and 100 l/ha: 100 x 12 x 6 / 600 l/min
				Assert.Equal(12f, bar.InfoModule.LxM);

				// A zero speed with every section off should raise StopTrigger, and by then the
				// worked area must have grown.
				bar.SendMsnToSyncroAuto(false, false, false, 0f, 100f, new[] { false, false, false });
				Pump(() => { if (bar.StatusRs232.NewMsn) bar.ProccesMsnReceived(); return stops == 1 && bar.InfoMain.Ha > 0f; }, 3000);
				Assert.Equal(1, stops);
				Assert.Equal(0f, bar.InfoModule.LxHa);
				Assert.True(bar.InfoMain.Ha > 0f);

				// the clear and reset commands carry their checksum after a '*', as every other
				bar.MsnJobMainClear();
				bar.MsnJobParallelClear();
				bar.SendMsnResetFallos();
				Pump(() => module.Received.Length > 3 && module.Received.Last().StartsWith("$PLCTES,16"), 3000);
				// Each of the last three lines is cut to 11 characters, command plus '*', so the
				// checksum digits are ignored. The order follows the calls: main clear, parallel
				// clear, fault reset. Length > 3 guarantees three lines after the earlier traffic.
				Assert.Equal(new[] { "$PLCTES,20*", "$PLCTES,18*", "$PLCTES,16*" }, module.Received.Skip(module.Received.Length - 3).Select(l => l.Substring(0, 11)));
			}
			finally { bar.ClosePort(); host.Dispose(); Thread.CurrentThread.CurrentCulture = culture; }
		}
	}

	[Fact]
	public void SectionBarReportsNoCommunicationAfterSixUnansweredSends()
	{
		var bar = new ControlCorteSections { UEnableModulo = true };
		for (int i = 0; i < 5; i++) bar.SendMsnToSyncroManual(true, false, false, 5f, 100f);
		// No port is open, so no send is answered. Clearing Fail after five sends means only the
		// sixth send can set it again.
		bar.StatusRs232.Fail = false;
		bar.SendMsnToSyncroManual(true, false, false, 5f, 100f);
		Assert.True(bar.StatusRs232.Fail);
	}

	[Fact]
	public void SectionTapCyclesOffLeftOffRightInAutoMode()
	{
		var bar = new ControlCorteSections();
		// The tap handler is non-public, so it is called through reflection with a left click, as
		// the section's mouse event would call it.
		var tap = typeof(ControlCorteSections).GetMethod("ChangeValveStateManual", BindingFlags.Instance | BindingFlags.NonPublic);
		var section = bar.ListSections[1];
		var states = new SectionState[4];
		for (int i = 0; i < 4; i++)
		{
			tap.Invoke(bar, new object[] { section, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
			states[i] = section.UStateFull;
		}
		Assert.Equal(new[] { SectionState.SectionOnLeft, SectionState.SectionOff, SectionState.SectionOnRight, SectionState.SectionOff }, states);
	}

	[Fact]
	public void SensorAddressIsSteppedOnTheGateway()
	{
		using (var gateway = DeviceStandIn.Start("addressgateway", "address=4"))
		{
			var form = new _SeedConfAddress.SeedConfAddress(gateway.PortName, 19200);
			var title = Field<Label>(form, "lblTitulo");
			try
			{
				form.Show();
				Pump(() => title.Text == "Dirección Actual: 5", 3000);
				Assert.Equal("Dirección Actual: 5", title.Text);
				// the third key from the left, held until the gateway has it once, steps up by one
				var key = Field<Control>(form, "btnCuatro");
				// The key is held down until the gateway has logged one step command, then
				// released.
				Mouse(key, "OnMouseDown");
				Pump(() => gateway.Received.Any(l => l.StartsWith("$GTXCA,0001,3,")), 3000);
				Mouse(key, "OnMouseUp");
				Pump(() => title.Text == "Dirección Actual: 6", 3000);
				Assert.Equal("Dirección Actual: 6", title.Text);
				// Accept disposes the form, and its last line to the gateway is checked.
				Click(Field<Control>(form, "btnBttAccept"));
				Pump(() => form.IsDisposed, 3000);
				Assert.True(form.IsDisposed);
				Assert.Equal("$GTXDN,0001,40", gateway.Received.Last());
			}
			finally { Shut(form); }
		}
	}

	[Fact]
	public void ModuleParametersAreEditedAndSaved()
	{
		// A factory baseline in the registry makes the reload at the end show only the values this
		// form stored.
		var stored = new _BackInfoSeedToSyncro.BackInfoSeedToSyncro();
		stored.ValoresFabrica();
		stored.SaveToRegistry();
		using (var module = DeviceStandIn.Start("seedmodule", "clock=3"))
		{
			// the version dialog opens modally in the constructor and reads the clock (8 MHz)
			var form = new _SeedConfModulo.SeedConfModulo(module.PortName, 19200, 0);
			try
			{
				form.Show();
				// 100 on the 8 MHz clock is stored as 100 / 4.096 counts
				WhileModal<_CargarNum.CargarNum>(f => Press(f, "1", "0", "0", "OK"), () => Click(Field<Control>(form, "teclaTimerInterSensor")));
				WhileModal<_CargarNum.CargarNum>(f => Press(f, "9", "OK"), () => Click(Field<Control>(form, "teclaCountSensorForTest")));
				// a byte value out of range is refused with a message and not stored: 300, or a fail
				// time of 13 s (260 counts of 0.05 s)
				WhileModal<CMensajesFP.CMensajeOK>(m => m.Close(), () =>
					WhileModal<_CargarNum.CargarNum>(f => Press(f, "3", "0", "0", "OK"), () => Click(Field<Control>(form, "teclaUmbralComparador"))));
				WhileModal<CMensajesFP.CMensajeOK>(m => m.Close(), () =>
					WhileModal<_CargarNum.CargarNum>(f => Press(f, "1", "3", "OK"), () => Click(Field<Control>(form, "teclaGlobalTimeForFail"))));
				// A single click moves the sensitivity mode from its baseline to 1.
				Click(Field<Control>(form, "teclaSensibilityMode"));
				Assert.True(form.ResuSyncro && form.ResuCheckInfo && form.ResuFeedback);
				// The back key closes the form; the values are checked from the registry
				// afterwards.
				Click(Field<Control>(form, "teclaAtras"));
				Assert.True(form.IsDisposed);
			}
			finally { Shut(form); }
		}
		stored = new _BackInfoSeedToSyncro.BackInfoSeedToSyncro();
		stored.GetInfoFromRegistry();
		// 100 / 4.096 = 24.41, stored as 24. The next two values are the ones kept because both
		// out-of-range entries were refused.
		Assert.Equal(24, stored.iTimerInterSensor);
		Assert.Equal(9, stored.cCountSensorForTest);
		Assert.Equal(128, stored.cUmbralComparador);
		Assert.Equal(49, stored.cGlobalTimeForFail);
		Assert.Equal(1, stored.cSensibilityMode);
	}

	[Fact]
	public void ColourRangeIsEditedAndSavedWithTheSeedSettings()
	{
		_BackInfoSeed.BackInfoSeed.ValoresFabrica();
		_BackInfoSeed.BackInfoSeed.SaveToRegistry();
		var form = new _SeedSelectRangeColor.SeedSelectRangeColor();
		try
		{
			form.Show();
			var range7 = Field<Button>(form, "Porcent7");
			// The Porcent7 button shows element 6 of the zero-based percent array.
			Assert.Equal("Mapa Color Rango 7 " + _BackInfoSeed.BackInfoSeed.Seed.MapRangePorcent[6], range7.Text);
			WhileModal<CMensajesFP.CEnterValue>(f => { f.Controls.OfType<TextBox>().First().Text = "45"; Press(f, "OK"); }, () => Click(range7));
			Assert.Equal("Mapa Color Rango 7 45", range7.Text);
			// the factory colours carry no alpha: the panels show them opaque
			Assert.Equal(255, Field<Panel>(form, "PanelB12").BackColor.A);
			WhileModal<_SelectColor.SelectColor>(f =>
			{
				Click(f.Controls.OfType<Button>().First(b => b.BackColor == Color.Blue));
				Press(f, "OK");
			}, () => Click(Field<Button>(form, "Porcent3")));
			Assert.Equal(Color.Blue.ToArgb(), Field<Panel>(form, "PanelB12").BackColor.ToArgb());
			Click(Field<Control>(form, "Sele1"));
			Assert.True(form.IsDisposed);
		}
		finally { Shut(form); }
		// Resetting to factory values before reading back proves that 45 and blue came from the
		// registry.
		_BackInfoSeed.BackInfoSeed.ValoresFabrica();
		_BackInfoSeed.BackInfoSeed.GetInfoFromRegistry(false);
		Assert.Equal(45, _BackInfoSeed.BackInfoSeed.Seed.MapRangePorcent[6]);
		Assert.Equal(Color.Blue.ToArgb(), _BackInfoSeed.BackInfoSeed.Seed.MapRangeColor[1]);
	}

	[Fact]
	public void SectionInversionReturnsTheMask()
	{
		// The starting mask 0x05 has bits 0 and 2 set. Clicking sectors 2 and 1 toggles bits 1 and
		// 0, giving 0x06, which is checked after the exit picture closes the form.
		var form = new _SelectInvertionSect.SelectModeWorkSect(0, 0x05, false);
		try
		{
			form.Show();
			Click(Field<Button>(form, "btnSector2"));
			Click(Field<Button>(form, "btnSector1"));
			Click(Field<Button>(form, "btnRegulator"));
			Assert.Equal("N", Field<Button>(form, "btnSector1").Text);
			Mouse(Field<Control>(form, "picSalida"), "OnMouseDown");
			Assert.True(form.IsDisposed);
			Assert.Equal(0x06, form.ResuInvertSections);
			Assert.True(form.ResuInvertRegulator);
		}
		finally { Shut(form); }
	}

	[Fact]
	public void OtherPilotSettingsToggleAndAreSavedUnderTheMainWindowKey()
	{
		// MainForm.Commands passes StringTable.Get(-868259438), the key it saves and reloads BackInfoPilot under
		string key = (string)typeof(BackInfoPilot).Assembly.GetType("StringTable")
			.GetMethod("Get", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, new object[] { -868259438 });
		// The key is seeded with factory values, so the form starts from "Deshabilitado".
		BackInfoPilot.ValoresFabrica();
		BackInfoPilot.SaveToRegistry(key);
		var form = new _OtherConfPilot.OtherConfPilot(key);
		try
		{
			form.Show();
			var fabricante = Field<Button>(form, "ec");
			Assert.Equal("Deshabilitado", fabricante.Text);
			Click(fabricante);
			Click(Field<Button>(form, "hr"));
			Click(Field<Button>(form, "ht"));
			Click(Field<Button>(form, "ht"));
			Assert.Equal("Habilitado", fabricante.Text);
			Click(Field<Button>(form, "exit"));
		}
		finally { Shut(form); }
		// The pilot settings are reset and then reloaded from the same key, so the asserts read
		// what the exit key saved.
		BackInfoPilot.ValoresFabrica();
		BackInfoPilot.GetInfoFromRegistry(key, true);
		Assert.True(BackInfoPilot.EnableInfoFabricante);
		Assert.True(BackInfoPilot.PanelsEnable.LogTest);
		Assert.False(BackInfoPilot.PanelsEnable.SimulatorSteer);
		Assert.True(BackInfoPilot.EnableKeyOtherConf);
	}

	/// <summary>
	/// Calls Control's protected OnMouseDown or OnMouseUp directly with a left press at (1,1), so
	/// the handler runs without a real pointer event.
	/// </summary>
	static void Mouse(Control control, string handler)
	{
		typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
	}

	/// <summary>
	/// GetField on the runtime type finds only fields declared by the form's own class, or public
	/// inherited ones. A wrong name throws NullReferenceException, and a wrong T throws
	/// InvalidCastException.
	/// </summary>
	static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
	}
}
