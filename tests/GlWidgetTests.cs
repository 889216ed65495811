using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using _OpenGLControl;
using _RenderingEngine;
using _SeedHelperClass.SeedHelperClass;

// The GPS key, the seed panels, the reset prompt and the GL key rules they rest on: widgets built as MainForm.Controls builds them, inside a
// mainGlView root, with the form's mouse events routed the way MainForm.KeyHandlers/.10/.12 route them.
public class GlWidgetTests
{
	static OpenGLControl Root(params Control[] children)
	{
		OpenGLControl root = new OpenGLControl();
		root.Size = new Size(1024, 768);
		foreach (Control c in children)
			root.Controls.Add(c);
		return root;
	}

	// One frame of the tree; returns the texts drawn, in order.
	static List<string> Frame(OpenGLControl root)
	{
		List<string> texts = new List<string>();
		Action<OpenGLControl, string> rec = (c, t) => texts.Add(t);
		OpenGLControl.TextDrawn += rec;
		try
		{
			using (Bitmap bmp = new Bitmap(1024, 768))
			using (Graphics g = Graphics.FromImage(bmp))
				root.PaintTree(g);
		}
		finally { OpenGLControl.TextDrawn -= rec; }
		return texts;
	}

	static MouseEventArgs At(int x, int y) { return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0); }

	[Fact] // The top seed panel lays out its bars and a bar shows its row's state and number.
	public void SeedPanelTopShowsEachBarState()
	{
		_PanelSeedTopGl.PanelSeedTopGl panel = new _PanelSeedTopGl.PanelSeedTopGl(true);
		panel.UCountBars = 6; // MainForm.Configuration
		Assert.Equal(6, panel.ListBars.Count);
		// (1012 - 6 * 69) / 7 = 85 between bars, centred in the 130 px panel.
		Assert.Equal(85 + 2 * (69 + 85), panel.ListBars[2].Left);
		Assert.Equal(9, panel.ListBars[2].Top);

		// UpdateBarPanel (MainForm.Steering): the bar takes its CBar from the seed module, then UpdateBar.
		CBar bar = new CBar(3);
		bar.Ok = false;
		bar.Density.Value = 12.5f;
		bar.Density.FailDown = true;
		bar.FertilOne.ToUse = true;
		bar.FertilOne.NoComm = true;
		panel.ListBars[2].Bar = bar;
		panel.UpdateBar(2);
		Assert.Equal("BarSeed\\Seed_Centro_DownVegetative.png", panel.ListBars[2].SeedCentroImgName);
		Assert.Equal("BarSeed\\Ferti_One_NoComms.png", panel.ListBars[2].FertiOneImgName);
		Assert.Equal("BarSeed\\Ferti_Two_Disable.png", panel.ListBars[2].FertiTwoImgName);

		List<string> texts = Frame(Root(panel));
		// Row numbers 01..06, once each (not shifted by one), and the bar's density.
		List<string> numbers = texts.FindAll(t => t.Length == 2);
		numbers.Sort();
		Assert.Equal(new[] { "01", "02", "03", "04", "05", "06" }, numbers.ToArray());
		Assert.Contains("12.50", texts);
	}

	[Fact] // BarSeedJobGl's precedence: disabled beats no comms beats ok beats fail.
	public void BarSeedStatePrecedence()
	{
		_BarSeedJobGl.BarSeedJobGl b = new _BarSeedJobGl.BarSeedJobGl();
		b.Bar.Seed.Fail = true;
		b.UpdateInfo();
		Assert.Equal("BarSeed\\Seed_Centro.png", b.SeedCentroImgName); // Ok is still true
		b.Bar.Seed.NoComm = true;
		b.UpdateInfo();
		Assert.Equal("BarSeed\\Seed_Centro_NoComms.png", b.SeedCentroImgName);
		b.Bar.Seed.Disable = true;
		b.UpdateInfo();
		Assert.Equal("BarSeed\\Seed_Centro_Disable.png", b.SeedCentroImgName);
	}

	static _CentroSeedGl.CentroSeedGl CentroSeed(out OpenGLControl root)
	{
		_CentroSeedGl.CentroSeedGl k = new _CentroSeedGl.CentroSeedGl(); // as MainForm.Controls
		k.Location = new Point(414, 173);
		k.Size = new Size(196, 84);
		k.ItemIndex = 0;
		k.ItemCount = 3;
		k.Click += (s, e) => k.RotateItem();
		root = Root(k);
		return k;
	}

	[Fact] // A click on the form reaches the key under it: down, up.
	public void CentroSeedClickRoutedToNextItem()
	{
		OpenGLControl root;
		_CentroSeedGl.CentroSeedGl k = CentroSeed(out root);
		Assert.True(root.ProcessMouseDown(At(500, 200), true));
		Assert.True(k.Capture);
		Assert.True(root.ProcessMouseUp(At(500, 200), true));
		Assert.Equal(1, k.ItemIndex);
		// The form raises Click before MouseUp: still one click.
		root.ProcessMouseDown(At(500, 200), true);
		root.ProcessClick(At(500, 200), true);
		root.ProcessMouseUp(At(500, 200), true);
		Assert.Equal(2, k.ItemIndex);
		// Outside every key: not taken (the form drags the camera), nothing changes.
		Assert.False(root.ProcessMouseDown(At(5, 700), true));
		Assert.False(root.ProcessMouseUp(At(5, 700), true));
		Assert.Equal(2, k.ItemIndex);
	}

	[Fact] // A held press raises Event3Sec once, and its release is no click.
	public void CentroSeedLongPressFiresEvent3SecNotClick()
	{
		OpenGLControl root;
		_CentroSeedGl.CentroSeedGl k = CentroSeed(out root);
		int fired = 0;
		k.Event3Sec += (s, e) => fired++;
		k.TimerSetMs = 3000;
		root.ProcessMouseDown(At(420, 250), true);
		k.TimerCurrent = k.PressedTickCount + 2999; // MainForm.RefreshTimer pushes the tick
		Assert.Equal(0, fired);
		k.TimerCurrent = k.PressedTickCount + 3000;
		k.TimerCurrent = k.PressedTickCount + 4000;
		root.ProcessMouseUp(At(420, 250), true);
		Assert.Equal(1, fired);
		Assert.Equal(0, k.ItemIndex);
	}

	[Fact] // The job key opens the map manager on a tap and copies to USB on a hold.
	public void JobKeyTapAndHold()
	{
		_KeyMultiInfoGl.KeyMultiInfoGl c = new _KeyMultiInfoGl.KeyMultiInfoGl();
		c.ItemCount = 2;
		c.Location = new Point(210, 173);
		c.Size = new Size(94, 84);
		int taps = 0, holds = 0;
		c.EventClickEx += (s, e) => taps++;
		c.Event3Sec += (s, e) => holds++;
		c.TimerSetMs = 2400;
		OpenGLControl root = Root(c);
		root.ProcessMouseDown(At(250, 200), true);
		root.ProcessMouseUp(At(250, 200), true);
		root.ProcessMouseDown(At(250, 200), true);
		c.TimerCurrent = c.PressedTickCount + 2400;
		root.ProcessMouseUp(At(250, 200), true);
		Assert.Equal(1, taps);
		Assert.Equal(1, holds);

		// RefreshColors (MainForm.Panels): item 1, no value, while no job is open.
		c.UpdateDato_teclaFP1_1teclaFPGestionMapas(false, "lote7");
		Assert.Equal(1, c.ItemIndex);
		c.UpdateDato_teclaFP1_1teclaFPGestionMapas(true, "lote7");
		Assert.Equal(0, c.ItemIndex);
		Assert.Equal("lote7", c.Text);
	}

	[Fact] // The GPS key shows the satellites and fix quality it is given, coloured by link.
	public void GpsKeyShowsStatus()
	{
		_KeyMultiInfoGl.KeyMultiInfoGl gps = new _KeyMultiInfoGl.KeyMultiInfoGl();
		gps.ForeColor = SolidColor.White; // as MainForm.Controls "c_XTE"
		gps.Size = new Size(94, 84);
		gps.TitleTxt0 = "Error";
		OpenGLControl root = Root(gps);

		gps.UpdateDato_teclaFPGps(true, true, "R", "12"); // RefreshPanels (MainForm.Panels)
		Assert.Equal(new[] { "Error", "12", "R" }, Frame(root).ToArray());
		Assert.Equal(SolidColor.White, gps.ContentTxtColor0);

		gps.UpdateDato_teclaFPGps(true, false, "N", "3");
		Assert.Equal("3", gps.Text);
		Assert.Equal(SolidColor.Orange1, gps.ContentTxtColor0);

		gps.UpdateDato_teclaFPGps(false, false, "N", "3");
		Assert.Equal("-", gps.Text);
		Assert.Equal(string.Empty, gps.ContentSmallTxt0);
		Assert.Equal(VertGradientColor.Red2, gps.ContentTxtColor0);
	}

	static _MessageBoxGl.MessageBoxGl Box(out OpenGLControl root)
	{
		_MessageBoxGl.MessageBoxGl box = new _MessageBoxGl.MessageBoxGl(); // as MainForm.Controls
		box.Location = new Point((1024 - box.Width) / 2, (768 - box.Height) / 2);
		root = Root(new _KeyMultiInfoGl.KeyMultiInfoGl(), box);
		return box;
	}

	[Fact] // The reset prompt waits, modal, for a key and returns the one chosen.
	public void MessageBoxReturnsAnswerChosen()
	{
		OpenGLControl root;
		_MessageBoxGl.MessageBoxGl box = Box(out root);
		Assert.False(box.Visible);
		// The operator presses the second key (keys 90 wide from x 8, 98 apart; row 148..192).
		bool shown = false;
		Timer t = new Timer();
		t.Interval = 50;
		t.Tick += (s, e) =>
		{
			t.Stop();
			shown = box.Visible;
			root.ProcessMouseDown(At(box.Left + 150, box.Top + 170), true);
			root.ProcessMouseUp(At(box.Left + 150, box.Top + 170), true);
		};
		t.Start();
		int answer = box.MessageShow("Reset Count", "Do you want to reset the counter?", "Reset", "Reset", "Reset", "Reset");
		Assert.True(shown);
		Assert.Equal(1, answer);
		Assert.False(box.Visible); // MainForm.ModuleEvents's wait on Visible ends at once
		Assert.Equal(root.Controls.Count - 1, root.Controls.GetChildIndex(box)); // shown on top
	}

	[Fact] // A notice returns at once and a tap on it closes it.
	public void MessageBoxNoticeClosesOnTap()
	{
		OpenGLControl root;
		_MessageBoxGl.MessageBoxGl box = Box(out root);
		box.MessageShow("a", "b", "Title", "Line one");
		Assert.True(box.Visible);
		Assert.Equal(new[] { "Title", "Line one" }, Frame(root).ToArray());
		root.ProcessMouseDown(At(box.Left + 10, box.Top + 10), true);
		root.ProcessMouseUp(At(box.Left + 10, box.Top + 10), true);
		Assert.False(box.Visible);
	}
}
