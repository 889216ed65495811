using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The program's start: Program.Main creates the main window, whose constructor loads the
// settings and runs the licence check, and runs it only if it is still open. With no licence on the
// storage card the user is told, asked whether to load one, and on "No" the window is closed in
// its constructor, before its ports, refresh timer and threads are started.
public class MainWindowStartTests : IDisposable
{
	const string KeyModule = @"Software\LannoFen\ModuleCommunication";
	readonly string sd = Path.Combine(Path.GetTempPath(), "sd-" + Guid.NewGuid().ToString("N"));

	public MainWindowStartTests()
	{
		// A terminal with an SD card that holds no licence.
		Directory.CreateDirectory(sd);
		Cards(sd);
	}

	public void Dispose()
	{
		Cards(string.Empty);
		Directory.Delete(sd, true);
	}

	[Fact]
	public void WithoutLicenceDecliningEndsTheStartBeforePortsAndThreads()
	{
		var messages = new List<string>();
		MainForm window;
		var timer = new Timer { Interval = 100 };
		timer.Tick += (s, e) =>
		{
			CMensajesFP.CMensajeOK box = Application.OpenForms.OfType<CMensajesFP.CMensajeOK>().FirstOrDefault(f => f.Visible);
			if (box == null || box.Tag != null)
				return;
			box.Tag = "answered";
			string keys = string.Join(" ", box.Controls.OfType<Button>().Select(b => b.Text).OrderBy(t => t));
			messages.Add(keys);
			// notices (settings not found on a first start, no licence) are acknowledged, the
			// question "load a licence?" declined
			KeypadTests.Press(box, keys == "OK" ? "OK" : "No");
		};
		timer.Start();
		try
		{
			window = new MainForm();
		}
		finally
		{
			timer.Dispose();
		}

		// the licence notice, then the question, and nothing after it
		Assert.Equal(new[] { "OK", "No Si" }, messages.Skip(messages.Count - 2));
		Assert.True(window.IsDisposed);	// so Program.Main does not run it
		// ApplyPortState (ports and the refresh timer) and the threads come after the check
		Assert.False(Field<Timer>(window, "refreshTimer").Enabled);
		Assert.Null(window.BackgroundThread);
	}

	static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
	}

	static void Cards(string sdCard)
	{
		using (RegistryKey k = Registry.LocalMachine.CreateSubKey(KeyModule))
		{
			k.SetValue("FileNameSDCard", sdCard);
			k.SetValue("FileNamePendrive", string.Empty);
		}
	}
}
