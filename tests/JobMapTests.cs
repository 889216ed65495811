using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using TypesPoint;
using Xunit;
using _FlagGl;
using _GestionMapPilot;
using _MapCsv;
using _MapJobJr;
using _MiniMapGl;
using _SeriInfoPilot;
using _ShpAppJr;

// Job files, worked map, flags, meters and the prescription minimap, driven
// the way MainForm drives them (MainForm.Configuration setup, MainForm.Commands CreateNewJob / SaveAndCloseJob, MainForm.Steering render loop).
public class JobMapTests
{
	static string NewFolder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "jobmap-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		MapJobJr.PathWorks = dir;
		MapCsv.PathWorks = dir;
		FlagGl.PathWorks = dir;
		MapJobJr.DistanceMinimumTwoPoint = 0.5f;
		MapJobJr.DistanceMaximumTwoPoint = 50f;
		MapJobJr.Setup.SectionsToUse = true;
		MapJobJr.ProcessSects.ModeAuto = false;
		MapJobJr.UpdateSectionsLists(2, new float[] { 3f, 3f, 0f });
		return dir;
	}

	// Positions every metre from (x, y0) to (x, y1), with the sections given by mask.
	static void Drive(float x, float y0, float y1, int mask)
	{
		MapJobJr.ProcessSects.UpdateSectionsPaint(mask);
		int steps = (int)Math.Abs(y1 - y0);
		for (int i = 0; i <= steps; i++)
			MapJobJr.PointCurrentRelative = new CPointF(x, y0 + Math.Sign(y1 - y0) * i);
	}

	static void Work(string job)
	{
		MapJobJr.CreateNewWork(job, new CPointD(-60.5, -33.2));
		MapCsv.CreateNewWork(job);
		MapCsv.AddLine("Mapeador1 - Prot2 - 0.1");
		MapJobJr.PlayMapeo = true;
		Drive(0f, 0f, 100f, 3);
		MapJobJr.PlayMapeo = false;
		MapJobJr.PointCurrentRelative = new CPointF(0f, 100f);
		MapJobJr.UpdateHectares();
	}

	// The dialog as the map key opens it: shown modally, the operator's keys pressed on it.
	static GestionMapPilot RunDialog(bool jobOpen, Action<GestionMapPilot> press)
	{
		GestionMapPilot dialog = new GestionMapPilot("jobmap-tests");
		dialog.GestionMapPilotUpdate("Trabajos", "Mapas", jobOpen, false);
		dialog.Shown += delegate { press(dialog); ((Button)dialog.Controls["btnOk"]).PerformClick(); };
		dialog.ShowDialog();
		return dialog;
	}

	[Fact]
	public void JobWorkedSavedClosedAndOpenedAgainGivesBackItsAreaAndLists()
	{
		string dir = NewFolder();
		Work("Map0");
		// Two 3 m sections over 100 m.
		Assert.Equal(600f, MapJobJr.Hectareas, 0);
		Assert.Equal(2, MapJobJr.ListPolygons.Count);
		int points = MapJobJr.CountPointMap();
		// New points raise the flag on which MainForm.RefreshTimer logs a CSV row.
		Assert.True(MapJobJr.NewDataWasAdded);

		// SaveAndCloseJob, then the dialog: open the job just worked.
		MapJobJr.CloseMap();
		MapJobJr.ClearAllLists();
		GestionMapPilot dialog = RunDialog(false, d =>
		{
			((ListBox)d.Controls["lstJobs"]).SelectedItem = "Map0";
			((Button)d.Controls["btnJobOpen"]).PerformClick();
		});
		Assert.Equal(GestionMapStates.LoadFile, dialog.ResuKeyGestionJob);
		Assert.Equal(GestionMapStates.KeepFile, dialog.ResuKeyGestionApp);

		Assert.True(MapJobJr.LoadListsFromFileV1(dialog.ResuItemSelectedJob));
		Assert.Equal(600f, MapJobJr.Hectareas, 0);
		Assert.Equal(points, MapJobJr.CountPointMap());
		Assert.Equal(-60.5, MapJobJr.MainFileHeader.PointRef.X);
		Assert.Equal("Mapeador1 - Prot2 - 0.1", File.ReadAllLines(Path.Combine(dir, "Map0.csv"))[0]);

		// New job: the dialog offers the next free name; a range typed in is kept for next time.
		dialog = RunDialog(true, d =>
		{
			((Button)d.Controls["btnJobNew"]).PerformClick();
			d.Controls["txtRange"].Text = "Lote 7";
			((Button)d.Controls["btnRange"]).PerformClick();
		});
		Assert.Equal(GestionMapStates.NewFile, dialog.ResuKeyGestionJob);
		Assert.Equal("Map1", dialog.ResuItemSelectedJob);
		Assert.Equal(GestionMapStates.LoadFile, dialog.ResuKeyGestionRange);
		dialog = RunDialog(true, d => { });
		Assert.Contains("Lote 7", ((ListBox)dialog.Controls["lstRanges"]).Items.Cast<string>());
		Assert.Equal(GestionMapStates.KeepFile, dialog.ResuKeyGestionRange);
	}

	[Fact]
	public void WorkedGroundIsNotCountedTwiceAndAutoSectionsStopOverIt()
	{
		NewFolder();
		Work("Overlap");
		MapJobJr.PlayMapeo = true;
		// Back over the same strip with the left section only: all overlap.
		Drive(0f, 100f, 0f, 1);
		MapJobJr.UpdateHectares();
		Assert.Equal(600f, MapJobJr.Hectareas, 0);
		// A new strip beside it counts.
		MapJobJr.PlayMapeo = false;
		MapJobJr.PointCurrentRelative = new CPointF(6f, 0f);
		MapJobJr.PlayMapeo = true;
		Drive(6f, 0f, 50f, 3);
		MapJobJr.UpdateHectares();
		Assert.Equal(900f, MapJobJr.Hectareas, 0);

		// With automatic sections nothing is painted over worked ground.
		int points = MapJobJr.CountPointMap();
		MapJobJr.ProcessSects.ModeAuto = true;
		MapJobJr.PlayMapeo = false;
		MapJobJr.PointCurrentRelative = new CPointF(0f, 0f);
		MapJobJr.PlayMapeo = true;
		Drive(0f, 0f, 50f, 3);
		Assert.Equal(points, MapJobJr.CountPointMap());
		MapJobJr.PlayMapeo = false;
	}

	[Fact]
	public void DroppedFlagIsSavedAndReloaded()
	{
		NewFolder();
		FlagGl.CreateNewWork("Flags");
		FlagGl.SumarBandera(new CPointF(12.5f, -3f));
		FlagGl.SaveToFile1("Flags");
		FlagGl.ClearListBanderas();
		FlagGl.LoadFromFile1("Flags");
		Assert.Equal(new List<CPointF> { new CPointF(12.5f, -3f) }, FlagGl.ListBanderas);
		// A new work starts with no flags, on disk too.
		FlagGl.CreateNewWork("Flags");
		FlagGl.LoadFromFile1("Flags");
		Assert.Empty(FlagGl.ListBanderas);
	}

	[Fact]
	public void MetersAreKeptPerJobAndReset()
	{
		string csv = NewFolder();
		SeriInfo info = new SeriInfo(csv);
		info.MainInfoCompu.LoteMap.Hectareas = 1.5f;
		info.MainInfoCompu.LoteMap.Tiempo = 2.75;
		info.SetNameRange("Lote 4");
		info.Save("Map0");
		info = new SeriInfo(csv);
		info.Load("Map0");
		Assert.Equal(1.5f, info.MainInfoCompu.LoteMap.Hectareas);
		Assert.Equal(2.75, info.MainInfoCompu.LoteMap.Tiempo);
		Assert.Equal("Lote 4", info.MainInfoCompu.NameRange);

		// ResetInfoOnConfirm (MainForm.ModuleEvents).
		info.ResetInfoMap();
		info.ResetInfoCompu();
		info.Save("Map0");
		info.Load("Map0");
		Assert.Equal(0f, info.MainInfoCompu.LoteMap.Hectareas);
		Assert.Equal(0d, info.MainInfoCompu.LoteMap.Tiempo);
	}

	[Fact]
	public void MinimapReferenceFollowsTheGpsPosition()
	{
		string dir = NewFolder();
		ShpAppJr.PathWorks = dir;
		ShpAppJr.DosisCol = 0;
		// Two zones 0.001 degree wide side by side, west dose 100, east dose 200.
		GeometryFactory gf = new GeometryFactory();
		List<Feature> zones = new List<Feature>();
		for (int i = 0; i < 2; i++)
		{
			double x0 = -60.5 + i * 0.001;
			Polygon p = gf.CreatePolygon(new[] { new Coordinate(x0, -33.2), new Coordinate(x0 + 0.001, -33.2), new Coordinate(x0 + 0.001, -33.199), new Coordinate(x0, -33.199), new Coordinate(x0, -33.2) });
			AttributesTable at = new AttributesTable();
			at.Add("DOSIS", 100.0 * (i + 1));
			zones.Add(new Feature(p, at));
		}
		Shapefile.WriteAllFeatures(zones, Path.Combine(dir, "Lote.shp"));

		GestionMapPilot dialog = RunDialog(false, d =>
		{
			((ListBox)d.Controls["lstApps"]).SelectedItem = "Lote";
			((Button)d.Controls["btnAppLoad"]).PerformClick();
		});
		Assert.Equal(GestionMapStates.LoadFile, dialog.ResuKeyGestionApp);

		// OnReferenceViewClick: referenced to the job's GPS reference (the map's south-west corner).
		MiniMapGl miniMap = new MiniMapGl();
		miniMap.ToReferenceToGps = true;
		ShpAppJr.LoadListsFromFile(dialog.ResuItemSelectedApp, true, new CPointD(-60.5, -33.2));
		Assert.True(ShpAppJr.ToReferenceToGps);
		miniMap.GpsX = 40f;
		miniMap.GpsY = 50f;
		Assert.Equal(100f, miniMap.GetCenterDosis());
		miniMap.GpsX = 140f;
		Assert.Equal(200f, miniMap.GetCenterDosis());
		// Drawn: the zone under the machine in the low-dose colour (green), at the centre mark.
		miniMap.Size = new Size(247, 222);
		miniMap.PositionMachine = new System.Drawing.Point(123, 111);
		miniMap.GpsX = 40f;
		ShpAppJr.ZoomGrf = 4f;
		using (Bitmap bmp = new Bitmap(247, 222))
		{
			using (Graphics g = Graphics.FromImage(bmp))
				miniMap.PaintTree(g);
			Color c = bmp.GetPixel(103, 111);
			Assert.True(c.G > 200 && c.R < 50, c.ToString());
		}
		miniMap.GpsX = -40f;
		Assert.True(float.IsNaN(miniMap.GetCenterDosis()));
		Assert.Equal(-60.499, ShpAppJr.InfoMap.PointCentralGrade.X, 6);
	}
}
