// Stands in for CWinceSpecial.CTalkBar, the Windows CE helper of the main window (MainForm) and the
// seed menu (Max10SeedConfMain): it hid the CE task bar and the cursor and ran the rear-camera program cam.exe in
// a window over the map. Here the task bar and cursor calls do nothing; the camera program is started
// as a process (the stand-in stubs/wince/cam), and whether its window shows is kept as a flag, since
// the stand-in has no window to move or hide.
using System.Diagnostics;
using System.IO;

namespace CWinceSpecial
{
	public class CTalkBar
	{
		private Process camera;
		private bool cameraVisible;

		public void Hide()
		{
		}

		public void Show()
		{
		}

		public void ShowCursorEx(bool show)
		{
		}

		// exePath as MainForm builds it (DirApp + "\\cam.exe"): the backslash is the CE separator.
		public void CamaraOpen(string exePath)
		{
			CamaraClose();
			ProcessStartInfo info = new ProcessStartInfo(exePath.Replace('\\', Path.DirectorySeparatorChar));
			info.UseShellExecute = false;
			camera = Process.Start(info);
			cameraVisible = true;
		}

		public void CamaraMoveWindow(int x, int y, int width, int height)
		{
		}

		public void CamaraShow()
		{
			cameraVisible = camera != null && !camera.HasExited;
		}

		public void CamaraHide()
		{
			cameraVisible = false;
		}

		public bool IsCamaraVisible()
		{
			return cameraVisible && camera != null && !camera.HasExited;
		}

		public void CamaraClose()
		{
			if (camera != null)
			{
				try
				{
					if (!camera.HasExited)
					{
						camera.Kill();
						camera.WaitForExit();
					}
				}
				catch (System.InvalidOperationException)
				{
					// it ended between the check and the kill
				}
				camera.Dispose();
				camera = null;
			}
			cameraVisible = false;
		}
	}
}
