using System;
using System.Windows.Forms;

namespace _GetVersionModuloForm
{
	/// <summary>
	/// Reads the seed module's version. It sends `$PNSVR*HH` every 500 ms, up to six times, and
	/// takes the answer `...,VER,<number>,<clock>,...*HH`. ResuOK and ResuVersion hold the result.
	/// With ShowVersion the window stays open on the result until its key is pressed; otherwise
	/// it closes as soon as the answer or the timeout comes.
	/// </summary>
	public class GetVersionModuloForm : ModuloForm
	{
		public bool ResuOK;
		public _MicroSoport.Version ResuVersion = new _MicroSoport.Version();

		private const int MaxRequests = 6;

		private Label labelVersion;
		private bool showVersion;
		private string textTimeOut;
		private int ticks;
		private int requests;
		private bool finished;
		// Written by the port's thread, read by the timer.
		private volatile string[] lastVersion;

		public GetVersionModuloForm(string PortModuleNumber, int PortModuleSpeed, int idioma, bool ShowVersion)
		{
			labelVersion = NewLabel();
			showVersion = ShowVersion;
			textTimeOut = _GetStringIdioma.GetStringIdioma.GetString(idioma, 316);
			Text = _GetStringIdioma.GetStringIdioma.GetString(idioma, 317);
			if (!Abrir(labelVersion, PortModuleNumber, PortModuleSpeed))
			{
				// Left closed: no request goes out and the read ends by timeout.
				labelVersion.Text = "No Comm";
			}
		}

		protected override void Linea(string[] fields)
		{
			if (fields.Length > 4 && fields[1] == "VER")
			{
				lastVersion = fields;
			}
		}

		protected override void TimerModule_Tick(object sender, EventArgs e)
		{
			if (finished)
			{
				return;
			}
			string[] fields = lastVersion;
			if (fields != null)
			{
				try
				{
					ResuVersion.Number = fields[2];
					ResuVersion.Clock = (_MicroSoport.TClock)int.Parse(fields[3]);
					ResuOK = true;
					labelVersion.Text = ResuVersion.Number;
					End();
					return;
				}
				catch
				{
					lastVersion = null;
				}
			}
			ticks++;
			if (ticks % 5 != 1)
			{
				return;
			}
			if (requests == MaxRequests)
			{
				labelVersion.Text = textTimeOut;
				End();
				return;
			}
			requests++;
			Send("$PNSVR*");
		}

		/// <summary>Stops reading; the window closes now unless it is to show the result.</summary>
		private void End()
		{
			finished = true;
			ClosePort();
			if (!showVersion)
			{
				Cerrar();
			}
		}
	}
}
