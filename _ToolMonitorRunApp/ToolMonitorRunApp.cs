using System;
using System.ComponentModel;
using Microsoft.Win32;
using _FuncionesRS232;

namespace _ToolMonitorRunApp
{
	/// <summary>
	/// Tells the tool monitor that the program runs: the monitor asks $PTMON,&lt;n&gt; and each
	/// valid question is answered $PTMAK,&lt;n&gt; (lines body*HH CR LF); a monitor left without
	/// answers knows the terminal's program stopped. The port is the setting
	/// HKEY_USERS\Software\ToolMonitor, value PortName (the main window only opens and closes it).
	/// </summary>
	public class ToolMonitorRunApp : ComponenteRS232
	{
		public const string SettingsKey = @"Software\ToolMonitor";

		public bool EnableModule;

		public ToolMonitorRunApp(IContainer container) : base(container, 9600)
		{
			PortFromSettings();
		}

		private void PortFromSettings()
		{
			using (RegistryKey key = Registry.Users.OpenSubKey(SettingsKey))
			{
				string name = key == null ? null : key.GetValue("PortName") as string;
				if (!string.IsNullOrEmpty(name)) serialPort1.PortName = name;
			}
		}

		protected override void Linea(string line)
		{
			string[] f = line.Split('*')[0].Split(',');
			if (f.Length < 2 || f[0] != "$PTMON") return;
			string body = "$PTMAK," + f[1];
			serialPort1.Write(body + "*" + CFuncionesRS232.ChecksumNMEAGenerar(body) + "\r\n");
		}
	}
}
