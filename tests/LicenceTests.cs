using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using _GetID;
using Microsoft.Win32;
using Xunit;

// The licence check at start (and the pilot key Max10SeedConfMain gates on) and the licence service tool
// LicenseMax. The storage cards are the SD card and pendrive folders named in the registry; no licence
// that passes is ever made: every licence here is one the check must refuse.
public class LicenceTests : IDisposable
{
	const string KeyModule = @"Software\LannoFen\ModuleCommunication";
	readonly string sd = NewDir(), usb = NewDir();

	public LicenceTests()
	{
		Cards(sd, null);
	}

	public void Dispose()
	{
		Cards(null, null);
		Directory.Delete(sd, true);
		Directory.Delete(usb, true);
	}

	[Fact]
	public void WithoutLicenceTheStartCheckFailsAndTheLoaderRefusesTheNumber()
	{
		Assert.False(AppState.DisplayLic());
		GetID.ItemLic slot = Assert.Single(GetID.ListItemLic);
		Assert.Equal("DSK1:", slot.Dsk);
		Assert.Equal(sd + "1.mapeadorLic", slot.PathFile);

		// MainForm's loop with one slot: the loader for slot 0, where the user types a number
		var loader = new _LicenseLoadSpecial.LicenseLoadSpecial(0, slot.PathFile, slot.Key, 0, slot.Dsk);
		bool stillOpen = false;
		KeypadTests.WhileModal<_LicenseLoadSpecial.LicenseLoadSpecial>(f =>
		{
			KeypadTests.WhileModal<_CargarNumHexa.CargarNumHexa>(k => KeypadTests.Press(k, "1", "2", "A", "B", "OK"), () => KeypadTests.Press(f, "..."));
			KeypadTests.WhileModal<CMensajesFP.CMensajeOK>(m => KeypadTests.Press(m, "OK"), () => KeypadTests.Press(f, "Accept"));
			stillOpen = f.Visible;
			KeypadTests.Press(f, "Exit");
		}, () => loader.ShowDialog());
		Assert.True(stillOpen); // refused: the loader stays open
		Assert.False(File.Exists(slot.PathFile));
		Assert.False(AppState.DisplayLic());
	}

	[Fact]
	public void LicenceFileOfAnotherCardIsRefusedAndKeepsThePilotOff()
	{
		AppState.DisplayLic();
		GetID.ItemLic slot = GetID.ListItemLic[0];
		File.WriteAllLines(slot.PathFile, new[] { "0123456789ABCDEF0123456789ABCDEF", "1234ABCD" });
		Assert.False(AppState.DisplayLic());
		Assert.False(GetID.CheckIDValided("0123456789ABCDEF0123456789ABCDEF"));
		Assert.True(GetID.CheckIDValided(slot.Key));

		// MainForm after the loop: the pilot key (Max10SeedConfMain's licensePilot) stays off
		AppState.LicenseInfo.PathFile = slot.PathFile;
		Assert.False(AppState.SetCanMode());
		Assert.False(AppState.License.Key3);

		// a licence stays with its card: once the card is gone its ID no longer checks
		Cards(null, usb);
		Assert.False(GetID.CheckIDValided(slot.Key));
	}

	[Fact]
	public void TwoCardsGiveTwoSlotsAndTheSecondCanBePicked()
	{
		Cards(sd, usb);
		Assert.False(AppState.DisplayLic());
		Assert.Equal(new[] { "DSK1:", "DSK2:" }, GetID.ListItemLic.Select(s => s.Dsk));
		Assert.Equal(usb + "1.mapeadorLic", GetID.ListItemLic[1].PathFile);
		Assert.NotEqual(GetID.ListItemLic[0].Key, GetID.ListItemLic[1].Key);

		var select = new LicenseSelectForm();
		KeypadTests.WhileModal<LicenseSelectForm>(f => KeypadTests.Click(f.Controls.OfType<Button>().Single(b => b.Text.StartsWith("DSK2:"))), () => select.ShowDialog());
		Assert.True(select.UseSecondKey);
	}

	[Fact]
	public void ServiceToolShowsTheStatusAndTheProgrammerRefuses()
	{
		Cards(sd, usb);
		string cwd = Directory.GetCurrentDirectory();
		using (var programmer = DeviceStandIn.Start("licenceprogrammer"))
		{
			var tool = new _LicenseMax10Dll.LicenseMax(0);
			try
			{
				tool.Show();
				ComboBox areas = Field<ComboBox>(tool, "comboAreas");
				Label id = Field<Label>(tool, "labMACID"), number = Field<Label>(tool, "labNumAcceso");
				KeypadTests.Pump(() => areas.Items.Count == 2, 3000);
				Assert.Equal(new object[] { "DSK1:", "DSK2:" }, areas.Items.Cast<object>());
				Assert.False(Field<CheckBox>(tool, "chbxMapeador").Checked);
				areas.SelectedIndex = 0;
				KeypadTests.Pump(() => id.Text.Replace("-", "") == GetID.GetStringCardID("DSK1:"), 3000);
				Assert.Equal(GetID.GetStringCardID("DSK1:"), id.Text.Replace("-", ""));

				// saving a licence is behind the service password
				KeypadTests.WhileModal<_CargarNum.CargarNum>(k => KeypadTests.Press(k, "1", "OK"), () =>
					KeypadTests.WhileModal<CMensajesFP.CMensajeOK>(m => KeypadTests.Press(m, "OK"), () =>
						KeypadTests.Click(Field<Button>(tool, "btLiAccept"))));
				Assert.False(File.Exists(@"\SDCard\MapeadorLic.dat"));

				// the serial exchange on COM2: a link to the stand-in in the working directory, as the start
				// script makes in its run folder
				Directory.SetCurrentDirectory(sd);
				System.Diagnostics.Process.Start("ln", "-s " + programmer.PortName + " COM2").WaitForExit();
				Field<ComboBox>(tool, "comboSerialPort").SelectedIndex = 1;
				KeypadTests.Pump(() => number.Text != "none", 5000);
				Assert.Equal("", number.Text);
				Assert.Contains("*00", programmer.Received);
				Assert.False(File.Exists(@"\SDCard\MapeadorLic.dat"));
			}
			finally
			{
				Directory.SetCurrentDirectory(cwd);
				KeypadTests.Shut(tool);
			}
		}
	}

	static T Field<T>(object form, string name)
	{
		return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
	}

	static string NewDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "lic-" + Guid.NewGuid().ToString("N").Substring(0, 8));
		Directory.CreateDirectory(dir);
		return dir + Path.DirectorySeparatorChar;
	}

	// The card folders the terminal's settings name (null: no such card).
	static void Cards(string sdCard, string pendrive)
	{
		using (RegistryKey k = Registry.LocalMachine.CreateSubKey(KeyModule))
		{
			k.SetValue("FileNameSDCard", sdCard ?? string.Empty);
			k.SetValue("FileNamePendrive", pendrive ?? string.Empty);
		}
	}
}
