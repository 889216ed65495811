using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The keys, keypads and lists the configuration dialogs are built from, driven as a user does:
// each dialog opens modally from its caller and its keys are pressed while it waits.
public class KeypadTests
{
	[Fact]
	public void EditNumberKeepsTheTypedNumberWithinTheKeypadRules()
	{
		var key = new _TeclaConfIbTdLight.TeclaConfIbTdLight { Dato = "1.50" };
		bool ok = false;
		// a second point and a sign after the first digit are ignored
		WhileModal<_CargarNum.CargarNum>(f => Press(f, "2", ".", "5", ".", "-", "5", "OK"), () => ok = key.EditNumber("0.00", key.Dato));
		Assert.True(ok);
		Assert.Equal("2.55", key.Dato);

		WhileModal<_CargarNum.CargarNum>(f => Press(f, Enumerable.Repeat("9", 15).Concat(new[] { "OK" }).ToArray()), () => ok = key.EditNumber("0.00", key.Dato));
		Assert.Equal(new string('9', 12), key.Dato);

		WhileModal<_CargarNum.CargarNum>(f => Press(f, "7", "ESC"), () => ok = key.EditNumber("0.00", key.Dato));
		Assert.False(ok);
		Assert.Equal(new string('9', 12), key.Dato);
	}

	[Fact]
	public void PasswordKeypadRefusesTheEntry()
	{
		var keypad = new _CargarNum.CargarNum("541", "444 - 541") { PasswordEnabled = true };
		string shown = null;
		WhileModal<_CargarNum.CargarNum>(f =>
		{
			Press(f, "1", "2", "3", "4");
			shown = f.Controls.OfType<Label>().Last().Text;
			Press(f, "OK");
		}, () => keypad.ShowDialog());
		Assert.Equal("****", shown);
		Assert.False(keypad.Resu);
	}

	[Fact]
	public void SelectItemFromListReturnsTheItemNumber()
	{
		var list = new _SelectItemFromList.SelectItemFromList("456", new[] { "Lightbar", "Optional pilot 2" }, new[] { 1, 2 }, 1, 477, 55, 20f);
		WhileModal<_SelectItemFromList.SelectItemFromList>(f => Press(f, "Optional pilot 2"), () => list.ShowDialog());
		Assert.Equal(2, list.ResuSelected);

		list = new _SelectItemFromList.SelectItemFromList("456", new[] { "Lightbar", "Optional pilot 2" }, new[] { 1, 2 }, 1, 477, 55, 20f);
		WhileModal<_SelectItemFromList.SelectItemFromList>(f => Press(f, "ESC"), () => list.ShowDialog());
		Assert.Equal(1, list.ResuSelected);
	}

	[Fact]
	public void UnlicensedItemsAreLockedAndOfferTheLicence()
	{
		// Max10SeedConfMain passes the licence flags: pilot licensed, the others not
		var list = new _SetItemsFromList.SetItemsFromList(0, "456", new[] { "P", "M", "C" }, new[] { false, true, true }, new[] { true, false, false }, 477, 55, 20f);
		WhileModal<_SetItemsFromList.SetItemsFromList>(f => Press(f, "P", "M"), () => list.ShowDialog());
		Assert.Equal(new[] { true, true, true }, list.ResuItemsSelected);
		Assert.True(list.ResuCreateLicense);

		list = new _SetItemsFromList.SetItemsFromList(0, "456", new[] { "P", "M" }, new[] { true, false }, new[] { true, true }, 477, 55, 20f);
		WhileModal<_SetItemsFromList.SetItemsFromList>(f => Press(f, "P", "M", "OK"), () => list.ShowDialog());
		Assert.Equal(new[] { false, true }, list.ResuItemsSelected);
		Assert.False(list.ResuCreateLicense);
	}

	// Runs answer on the open dialog of type T while show() waits in its modal loop.
	internal static void WhileModal<T>(Action<T> answer, Action show) where T : Form
	{
		var timer = new System.Windows.Forms.Timer { Interval = 100 };
		bool done = false;
		timer.Tick += (s, e) =>
		{
			T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
			if (form != null && !done)
			{
				done = true;
				answer(form);
			}
		};
		timer.Start();
		try { show(); }
		finally { timer.Dispose(); }
	}

	// Presses the dialog's keys by their captions, as a touch does (the key's Click).
	internal static void Press(Form form, params string[] keys)
	{
		foreach (string key in keys)
			Click(Descendants(form).OfType<ButtonBase>().First(c => c.Text == key));
	}

	static IEnumerable<Control> Descendants(Control parent)
	{
		return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
	}

	internal static void Click(Control control)
	{
		typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
	}

	// Ends a dialog a test leaves open (its timers and ports too), so it cannot disturb the next test.
	internal static void Shut(Form form)
	{
		foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
		{
			object value = field.GetValue(form);
			if (value is System.Windows.Forms.Timer) ((System.Windows.Forms.Timer)value).Stop();
			if (value is System.IO.Ports.SerialPort && ((System.IO.Ports.SerialPort)value).IsOpen) ((System.IO.Ports.SerialPort)value).Close();
		}
		form.Dispose();
	}

	// Lets the forms' timers and the serial pump run until done() or the time is up.
	internal static void Pump(Func<bool> done, int ms)
	{
		var watch = Stopwatch.StartNew();
		while (!done() && watch.ElapsedMilliseconds < ms)
		{
			Application.DoEvents();
			Thread.Sleep(10);
		}
	}
}
