using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using _MapJobJr;
using _ShpAppJr;

namespace _GestionMapPilot
{
	// What the operator chose for each of the three items. KeepFile is also the answer when the
	// dialog is left without a choice.
	public enum GestionMapStates
	{
		KeepFile,
		LoadFile,
		NewFile,
	}

	// The job/map management dialog: the job (new with a name, open one of the jobs in the job
	// folder, or keep the current one), the application map (load one of the shapefiles of the
	// map folder, or keep) and the range name of the job (pick a known one or type a new one). It
	// only reports the choices (ResuKeyGestion*, ResuItemSelected*); MainForm carries them out. The
	// known range names are kept in the registry under the key given at creation.
	public class GestionMapPilot : Form
	{
		public GestionMapStates ResuKeyGestionJob;
		public GestionMapStates ResuKeyGestionApp;
		public GestionMapStates ResuKeyGestionRange;
		public string ResuItemSelectedJob = "";
		public string ResuItemSelectedApp = "";
		public string ResuItemSelectedRange = "";

		private readonly string keyRegistry;
		private readonly Label titleJob = new Label();
		private readonly Label titleApp = new Label();
		private readonly ListBox lstJobs = new ListBox();
		private readonly ListBox lstApps = new ListBox();
		private readonly ListBox lstRanges = new ListBox();
		private readonly TextBox txtJobName = new TextBox();
		private readonly TextBox txtRange = new TextBox();
		private readonly Button btnJobNew, btnJobOpen, btnJobKeep, btnAppLoad, btnAppKeep, btnRange;

		public GestionMapPilot(string registryKey)
		{
			keyRegistry = registryKey + "\\GestionMap";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			BackColor = Color.Navy;
			ClientSize = new Size(792, 440);
			Font = new Font("Arial", 12f, FontStyle.Bold);

			Place(titleJob, "titleJob", 4, 4, 384, 24);
			titleJob.ForeColor = Color.White;
			Place(lstJobs, "lstJobs", 4, 30, 384, 280);
			Place(txtJobName, "txtJobName", 4, 316, 384, 30);
			btnJobNew = AddButton("btnJobNew", "Nuevo", 4, 354);
			btnJobOpen = AddButton("btnJobOpen", "Abrir", 134, 354);
			btnJobKeep = AddButton("btnJobKeep", "Mantener", 264, 354);

			Place(titleApp, "titleApp", 404, 4, 384, 24);
			titleApp.ForeColor = Color.White;
			Place(lstApps, "lstApps", 404, 30, 384, 130);
			btnAppLoad = AddButton("btnAppLoad", "Cargar", 404, 166);
			btnAppKeep = AddButton("btnAppKeep", "Mantener", 534, 166);

			Place(lstRanges, "lstRanges", 404, 230, 384, 80);
			Place(txtRange, "txtRange", 404, 316, 254, 30);
			btnRange = AddButton("btnRange", "Rango", 664, 312);
			Button ok = AddButton("btnOk", "OK", 664, 384);

			btnJobNew.Click += delegate { SetJob(GestionMapStates.NewFile, txtJobName.Text.Trim()); };
			btnJobOpen.Click += delegate { SetJob(GestionMapStates.LoadFile, lstJobs.SelectedItem as string); };
			btnJobKeep.Click += delegate { SetJob(GestionMapStates.KeepFile, ""); };
			btnAppLoad.Click += delegate { SetApp(GestionMapStates.LoadFile, lstApps.SelectedItem as string); };
			btnAppKeep.Click += delegate { SetApp(GestionMapStates.KeepFile, ""); };
			btnRange.Click += OnRangeClick;
			lstRanges.SelectedIndexChanged += delegate { if (lstRanges.SelectedItem != null) txtRange.Text = (string)lstRanges.SelectedItem; };
			ok.Click += delegate { Close(); };
		}

		private void Place(Control c, string name, int x, int y, int w, int h)
		{
			c.Name = name;
			c.SetBounds(x, y, w, h);
			Controls.Add(c);
		}

		private Button AddButton(string name, string text, int x, int y)
		{
			Button b = new Button();
			b.Text = text;
			b.BackColor = Color.White;
			Place(b, name, x, y, 124, 50);
			return b;
		}

		// Fills the lists again and clears the previous answers; the job keys say whether a job is
		// open now. The last argument is not used by this dialog (MainForm passes false).
		public void GestionMapPilotUpdate(string titleJobs, string titleApps, bool jobOpen, bool unused)
		{
			titleJob.Text = titleJobs;
			titleApp.Text = titleApps;
			ResuKeyGestionJob = GestionMapStates.KeepFile;
			ResuKeyGestionApp = GestionMapStates.KeepFile;
			ResuKeyGestionRange = GestionMapStates.KeepFile;
			ResuItemSelectedJob = "";
			ResuItemSelectedApp = "";
			ResuItemSelectedRange = "";
			Fill(lstJobs, MapJobJr.PathWorks, "*.map");
			Fill(lstApps, ShpAppJr.PathWorks, "*.shp");
			lstRanges.Items.Clear();
			lstRanges.Items.AddRange(ReadRanges());
			txtRange.Text = "";
			// A new job is offered the first name MapN that is not taken.
			int n = 0;
			while (lstJobs.Items.Contains("Map" + n))
			{
				n++;
			}
			txtJobName.Text = "Map" + n;
			foreach (Button b in new Button[] { btnJobNew, btnJobOpen, btnJobKeep, btnAppLoad, btnAppKeep, btnRange })
			{
				b.BackColor = Color.White;
			}
			btnJobKeep.Text = jobOpen ? "Mantener" : "Cerrar";
		}

		private static void Fill(ListBox list, string folder, string pattern)
		{
			list.Items.Clear();
			if (!Directory.Exists(folder))
			{
				return;
			}
			List<string> names = new List<string>();
			foreach (string file in Directory.GetFiles(folder, pattern))
			{
				names.Add(Path.GetFileNameWithoutExtension(file));
			}
			names.Sort(StringComparer.OrdinalIgnoreCase);
			list.Items.AddRange(names.ToArray());
		}

		// A choice without a name (no job selected, empty new name) changes nothing.
		private void SetJob(GestionMapStates state, string item)
		{
			if (state != GestionMapStates.KeepFile && string.IsNullOrEmpty(item))
			{
				return;
			}
			ResuKeyGestionJob = state;
			ResuItemSelectedJob = item;
			Mark(state == GestionMapStates.NewFile ? btnJobNew : (state == GestionMapStates.LoadFile ? btnJobOpen : btnJobKeep), btnJobNew, btnJobOpen, btnJobKeep);
		}

		private void SetApp(GestionMapStates state, string item)
		{
			if (state != GestionMapStates.KeepFile && string.IsNullOrEmpty(item))
			{
				return;
			}
			ResuKeyGestionApp = state;
			ResuItemSelectedApp = item;
			Mark(state == GestionMapStates.LoadFile ? btnAppLoad : btnAppKeep, btnAppLoad, btnAppKeep);
		}

		private void OnRangeClick(object sender, EventArgs e)
		{
			string name = txtRange.Text.Trim();
			if (name == "")
			{
				return;
			}
			ResuKeyGestionRange = GestionMapStates.LoadFile;
			ResuItemSelectedRange = name;
			if (!lstRanges.Items.Contains(name))
			{
				lstRanges.Items.Add(name);
				string[] ranges = new string[lstRanges.Items.Count];
				lstRanges.Items.CopyTo(ranges, 0);
				using (RegistryKey rk = Registry.Users.CreateSubKey(keyRegistry))
				{
					rk.SetValue("Ranges", ranges, RegistryValueKind.MultiString);
				}
			}
			Mark(btnRange, btnRange);
		}

		private string[] ReadRanges()
		{
			using (RegistryKey rk = Registry.Users.OpenSubKey(keyRegistry))
			{
				string[] ranges = rk == null ? null : rk.GetValue("Ranges") as string[];
				return ranges ?? new string[0];
			}
		}

		private static void Mark(Button chosen, params Button[] group)
		{
			foreach (Button b in group)
			{
				b.BackColor = b == chosen ? Color.LimeGreen : Color.White;
			}
		}
	}
}
