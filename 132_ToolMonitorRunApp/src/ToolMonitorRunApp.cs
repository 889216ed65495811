using System;
using System.ComponentModel;
using System.Globalization;
using System.IO.Ports;
using System.Text;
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
	public class ToolMonitorRunApp : Component
	{
		public const string SettingsKey = @"Software\ToolMonitor";

		public bool EnableModule;

		public SerialPort serialPort1;

		private IContainer components = null;

		private string frameBack = string.Empty;

		public ToolMonitorRunApp()
		{
			InitializeComponent();
		}

		public ToolMonitorRunApp(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			try
			{
				byte[] buffer = new byte[serialPort1.BytesToRead];
				serialPort1.Read(buffer, 0, buffer.Length);
				frameBack += Encoding.UTF8.GetString(buffer);
				string[] lines = frameBack.Split('\n');
				frameBack = lines[lines.Length - 1];
				for (int i = 0; i < lines.Length - 1; i++)
				{
					string line = lines[i].TrimEnd('\r');
					if (line.IndexOf('*') < 0 || CFuncionesRS232.ChecksumNMEAExtract(line) != byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(line), NumberStyles.HexNumber)) continue;
					string[] f = line.Split('*')[0].Split(',');
					if (f.Length < 2 || f[0] != "$PTMON") continue;
					string body = "$PTMAK," + f[1];
					serialPort1.Write(body + "*" + CFuncionesRS232.ChecksumNMEAGenerar(body) + "\r\n");
				}
			}
			catch (Exception)
			{
				frameBack = string.Empty;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			serialPort1 = new SerialPort(components);
			serialPort1.BaudRate = 9600;
			using (RegistryKey key = Registry.Users.OpenSubKey(SettingsKey))
			{
				string name = key == null ? null : key.GetValue("PortName") as string;
				if (!string.IsNullOrEmpty(name)) serialPort1.PortName = name;
			}
			serialPort1.DataReceived += new SerialDataReceivedEventHandler(serialPort1_DataReceived);
		}
	}
}
