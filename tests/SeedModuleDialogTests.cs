/*
 * Drives the seed-module dialogs and the antenna-information dialog through their keys against
 * devices started by DeviceStandIn.Start on a port, then checks what each dialog shows, the
 * results it leaves and the last line the device received. Each test creates a form with the
 * device's port name and 19200 baud, shows it, clicks keys found by name through Field, and waits
 * with Pump on a condition with a limit in milliseconds. Forms that open over a check are answered
 * by the timer from CloseReports. Every test ends with Shut in a finally block, so a failed
 * assertion does not leave a form open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static KeypadTests;

// The seed-module dialogs of the seed configuration against the seed-module
// stand-in, and the antenna information against the GPS receiver stand-in: each dialog is
// created as Max10SeedConfMain creates it, shown, and its keys pressed.
public class SeedModuleDialogTests
{
	[Fact]
	public void SeedCheckStatesShowsEveryBarOfBothPages()
	{
		using (var module = DeviceStandIn.Start("seedmodule", "count=40", "fail=3"))
		{
			// the commanded feedback level (200 of 255) goes to the module with the "more info" key
			var form = new _SeedCheckStates.SeedCheckStates(module.PortName, 19200, 200);
			try
			{
				form.Show();
				Click(Field<Button>(form, "buttonMoreInfo"));
				Pump(() => form.ListBars.All(b => b.UPorcentReceptorDeseado > 78), 5000);
				// 200 of 255 as a percentage is 100 * 200 / 255 = 78.43, which is why the wait
				// above looks for every bar above 78 before this two-decimal comparison.
				Assert.Equal(100f * 200 / 255, form.ListBars[0].UPorcentReceptorResu, 2);
				// Bar index 2 is the third sensor, the one started failing with fail=3. Its
				// receiver reads 0 while its emitter still reads 100.
				Assert.Equal(0f, form.ListBars[2].UPorcentReceptorResu);
				Assert.Equal(100f, form.ListBars[2].UPorcentEmisorResu);

				Click(Field<Control>(form, "buttonSuss"));
				Pump(() => form.ListBars.All(b => b.ThereIsComunication), 5000);
				// With count=40 the second page starts at sensor 33, so bars 0 to 7 stand for
				// sensors 33 to 40. Bar 8 has no sensor behind it, hence its emitter at 0.
				Assert.Equal("33", form.ListBars[0].UNumber);
				Assert.Equal(100f, form.ListBars[7].UPorcentEmisorResu);
				Assert.Equal(0f, form.ListBars[8].UPorcentEmisorResu);

				Click(Field<Control>(form, "buttonExit"));
				Pump(() => form.IsDisposed, 2000);
				Assert.True(form.IsDisposed);
				// The form's closing alone is not enough: the exit key's command must be the last
				// line the device got.
				Assert.StartsWith("$PNSRQ,0,0", module.Received.Last());
			}
			finally { Shut(form); }
		}
	}

	[Fact]
	public void InfoSensorShowsTheRegistersOfTheSelectedSensor()
	{
		using (var module = DeviceStandIn.Start("seedmodule", "count=8", "fail=4"))
		{
			var form = new _SeedConfInfoSensor.InfoSensor(module.PortName, 19200, 0);
			try
			{
				form.Show();
				// Three presses step the selection from index 0 to 3. The label is one-based, so
				// it reads "Sensor : 4", the sensor started failing with fail=4, hence 0 volts.
				for (int i = 0; i < 3; i++) Click(Field<Control>(form, "ButtonMore"));
				Pump(() => form.L0.Text == "T:3", 3000);
				Assert.Equal("Sensor : 4", form.labelSensorNumber.Text);
				Assert.Equal((0f).ToString("f") + " Volt", form.L1.Text);
				Assert.Equal((0.05f * 200).ToString("f") + " mm", form.L8.Text);

				// sensor 3 - 1 - 10 wraps to the last sensor, which is not fitted
				Click(Field<Control>(form, "ButtonLess"));
				// 3 - 1 - 10 is below zero and lands on index 95, shown one-based as 96.
				Click(Field<Control>(form, "ButtonLessLess"));
				Pump(() => form.L0.Text == "  T:xx", 3000);
				Assert.Equal("Sensor : 96", form.labelSensorNumber.Text);
				Click(Field<Control>(form, "ButtonConfSave"));
				Pump(() => form.IsDisposed, 2000);
				Assert.True(form.IsDisposed);
			}
			finally { Shut(form); }
		}
	}

	[Fact]
	public void FeedBackCheckEndsByItselfWhenAllSensorsAreReady()
	{
		using (var module = DeviceStandIn.Start("seedmodule", "count=8"))
		{
			var form = new _FeedBackCheck.FeedBackCheck(module.PortName, 19200, 0, new[] { 0xFF, 0 }, 128, 178, true);
			try
			{
				form.Show();
				// No key is pressed, so the form must dispose itself. InfoFromModule is static and
				// still holds the result after the form is gone.
				Pump(() => form.IsDisposed, 8000);
				Assert.True(form.IsDisposed);
				Assert.Equal(_FeedBackCheck.FeedBackCheck.TResuModule.AllOk, _FeedBackCheck.FeedBackCheck.InfoFromModule.Resu);
				Assert.Equal(8, _FeedBackCheck.FeedBackCheck.InfoFromModule.CountOk);
				Assert.StartsWith("../00,F9,00", module.Received.Last());
			}
			finally { Shut(form); }
		}
	}

	// The message and the report open modally over a check: reads the report, closes both.
	static Timer CloseReports(Form form, List<string> report)
	{
		// Every 100 ms the tick presses OK on each other visible form, first copying a
		// ReportInfo's item texts into report. A Windows Forms timer ticks on the UI thread, so it
		// also runs inside a modal form's loop. The caller disposes it to stop it.
		var closer = new Timer { Interval = 100 };
		closer.Tick += (s, e) =>
		{
			// ToList copies the forms first, because pressing OK closes them and changes
			// Application.OpenForms during the loop.
			foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList())
			{
				var info = other as _ReportInfo.ReportInfo;
				if (info != null) report.AddRange(info.ListReport.Items.Cast<ListViewItem>().Select(i => i.Text));
				Press(other, "OK");
			}
		};
		closer.Start();
		return closer;
	}

	// A check that ends with a sensor not ready reports it and ends; so does the next window, also
	// when the module's first answer is already the result (one sensor).
	[Fact]
	public void FeedBackCheckReportsTheSensorNotReadyInEveryWindow()
	{
		// One failing sensor and two forms in turn on the same device. Each gets its own report
		// list and timer.
		using (var module = DeviceStandIn.Start("seedmodule", "count=1", "fail=1"))
			for (int window = 0; window < 2; window++)
			{
				var form = new _FeedBackCheck.FeedBackCheck(module.PortName, 19200, 0, new[] { 0xFF, 0 }, 128, 178, true);
				var report = new List<string>();
				var closer = CloseReports(form, report);
				try
				{
					form.Show();
					Pump(() => form.IsDisposed, 8000);
					Assert.True(form.IsDisposed);
					Assert.EndsWith(" 1", report.First());
				}
				finally { closer.Dispose(); Shut(form); }
			}
	}

	[Fact]
	public void VerifyAllSensorReportsTheSensorsInFault()
	{
		// Sensors 3 and 6 fail, so the report must hold exactly two lines, in sensor order.
		using (var module = DeviceStandIn.Start("seedmodule", "count=8", "fail=3,6"))
		{
			var form = new _VerifyAllSensor.VerifyAllSensor(module.PortName, 19200, 0, new[] { 0xFF, 0 });
			try
			{
				var report = new List<string>();
				var closer = CloseReports(form, report);
				form.Show();
				Pump(() => form.IsDisposed, 8000);
				closer.Dispose();
				Assert.True(form.IsDisposed);
				Assert.Equal(2, report.Count);
				Assert.EndsWith(" 3", report[0]);
				Assert.EndsWith(" 6", report[1]);
			}
			finally { Shut(form); }
		}
	}

	[Fact]
	public void ResetPowerSendsTheModeTheModuleConfirmsAndResets()
	{
		using (var module = DeviceStandIn.Start("seedmodule"))
		{
			// ModesJob bit 0 (VQ) on, as Max10SeedConfMain passes it
			var form = new _ResetPower.ResetPower(module.PortName, 19200, 0, 1);
			try
			{
				form.Show();
				var poliSwitch = Field<_TeclaConfMinText.TeclaConfTextMin>(form, "teclaConfTextMin2");
				// The key shows the sent state at once in red. The wait then looks for black, once
				// the module has answered.
				Click(poliSwitch);
				Assert.Equal(Idiomas.RID.RIDOKCMD, poliSwitch.UDato);
				Assert.Equal(System.Drawing.Color.Red, poliSwitch.UDatoColor);
				Pump(() => poliSwitch.UDatoColor == System.Drawing.Color.Black, 3000);
				Assert.Equal(System.Drawing.Color.Black, poliSwitch.UDatoColor);
				// the module's status: VQ and PoliSwitch on, temperature off, supply present
				string on = Idiomas.RID.RIDOKCMD, off = Idiomas.RID.RIDKOCMD;
				Assert.Equal(new[] { on, on, off, on },
					new[] { 11, 12, 13, 14 }.Select(n => Field<Label>(form, "teclaConfTextMin" + n).Text));

				// OK leaves the chosen modes in the Resu fields and must send $PNSRP,RST as the
				// device's last line.
				Click(Field<Control>(form, "OK_but"));
				Pump(() => form.IsDisposed, 3000);
				Assert.True(form.IsDisposed);
				Assert.True(form.ResuPowerVQEnable && form.ResuPowerPoliSwitchEnable && !form.ResuPowerTempreEnable);
				Assert.StartsWith("$PNSRP,RST*", module.Received.Last());
			}
			finally { Shut(form); }
		}
	}

	[Fact]
	public void GetInfoAntennaMatReadsTheAntennaOffsets()
	{
		using (var gps = DeviceStandIn.Start("gps", "-25.46", "-49.31", "90", "12", "4", "5"))
		{
			var form = new _GetInfoAntennaMat.GetInfoAntennaMat(gps.PortName, 19200, "AUF", true, "DON", true, _GetInfoAntennaMat.GetInfoAntennaMat.ActionOnMsns.Normal);
			try
			{
				form.Show();
				Pump(() => form.IsDisposed, 10000);
				Assert.True(_GetInfoAntennaMat.GetInfoAntennaMat.Resu.InfoOK);
				// The trailing carriage return is cut before splitting on commas. The first field
				// echoes the requested name DON.
				string[] values = _GetInfoAntennaMat.GetInfoAntennaMat.Resu.InfoRequested.TrimEnd('\r').Split(',');
				Assert.Equal("DON", values[0]);
				// The tangent of 5 degrees, the receiver's last start argument, with three
				// decimals: tan 5° = 0.0875, written "0.087" or "0.088" by rounding, under the
				// same culture as the form.
				Assert.Equal(Math.Tan(5 * Math.PI / 180).ToString("0.000"), values[1]);
			}
			finally { Shut(form); }
		}
	}

	// A request the receiver does not answer ends by timeout, and the messages switched off for
	// it are switched on again.
	[Fact]
	public void GetInfoAntennaMatSwitchesTheMessagesBackOnAfterATimeout()
	{
		using (var gps = DeviceStandIn.Start("gps", "-25.46", "-49.31", "90", "12"))
		{
			// Unlike the test above, "XYZ" is asked for, and the receiver here leaves it
			// unanswered, so only the timeout ends the dialog.
			var form = new _GetInfoAntennaMat.GetInfoAntennaMat(gps.PortName, 19200, "XYZ", true, "DON", true, _GetInfoAntennaMat.GetInfoAntennaMat.ActionOnMsns.Normal);
			try
			{
				form.Show();
				Pump(() => form.IsDisposed, 12000);
				Assert.True(form.IsDisposed);
				Assert.False(_GetInfoAntennaMat.GetInfoAntennaMat.Resu.InfoOK);
				// Any line sent may match, not only the last one.
				Assert.Contains(gps.Received, l => l.StartsWith("$EIGPQ,RMC,1,"));
			}
			finally { Shut(form); }
		}
	}

	[Fact]
	public void GetInfoAntennaMatEndsByTimeoutWhenThePortFails()
	{
		var form = new _GetInfoAntennaMat.GetInfoAntennaMat("/nonexistent/port", 19200, "AUF", true, "DON", true, _GetInfoAntennaMat.GetInfoAntennaMat.ActionOnMsns.Normal);
		try
		{
			form.Show();
			Pump(() => form.IsDisposed, 8000);
			Assert.True(form.IsDisposed);
			// Resu is static, so this reads what this last dialog left.
			Assert.False(_GetInfoAntennaMat.GetInfoAntennaMat.Resu.InfoOK);
		}
		finally { Shut(form); }
	}

	[Fact]
	public void GetVersionModuloFormReadsTheModuleClock()
	{
		using (var module = DeviceStandIn.Start("seedmodule", "clock=3", "version=3.07"))
		{
			// as SeedConfModulo reads it: modal, closing by itself once the module answers
			var form = new _GetVersionModuloForm.GetVersionModuloForm(module.PortName, 19200, 0, false);
			try
			{
				// ShowDialog returns only once the form has closed, so the results are read with
				// no wait.
				form.ShowDialog();
				Assert.True(form.ResuOK);
				Assert.Equal(_MicroSoport.TClock.cClock8, form.ResuVersion.Clock);
				Assert.Equal("3.07", form.ResuVersion.Number);
			}
			finally { Shut(form); }
		}
	}

	/// <summary>
	/// Reads a public or private instance field declared on the owner's own class by reflection. A
	/// wrong name gives null from GetField and fails with a NullReferenceException; a wrong T fails
	/// the cast.
	/// </summary>
	static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
	}
}
