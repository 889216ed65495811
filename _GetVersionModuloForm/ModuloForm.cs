using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using _FuncionesRS232;

namespace _GetVersionModuloForm
{
	/// <summary>
	/// The frame of the seed module's small dialogs (GetVersionModuloForm, SeedScanIntegrity,
	/// SyncDeviceToModuleEE): a navy strip with the dialog's body on the left and the exit key
	/// on the right, the module port, and a 100 ms timer that drives the dialog's requests. The
	/// module's lines whose checksum is right reach Linea split in fields.
	/// </summary>
	public abstract class ModuloForm : Form
	{
		private System.ComponentModel.IContainer components;
		protected SerialPort serialPortModule;
		protected Timer timerModule;
		private _TeclaFPSimple.TeclaFPSimple teclaExit;
		// Written by the port's thread only.
		private string receiveBuffer = string.Empty;

		protected ModuloForm()
		{
			components = new System.ComponentModel.Container();
			serialPortModule = new SerialPort(components);
			timerModule = new Timer(components);
			teclaExit = new _TeclaFPSimple.TeclaFPSimple();
			serialPortModule.DataReceived += SerialPortModule_DataReceived;
			timerModule.Interval = 100;
			timerModule.Tick += TimerModule_Tick;
			teclaExit.BackColor = Color.FromArgb(255, 255, 192);
			teclaExit.Name = "Exit";
			teclaExit.SetBounds(323, 6, 60, 60);
			teclaExit.Click += TeclaExit_Click;
			BackColor = Color.Navy;
			ClientSize = new Size(386, 72);
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
		}

		/// <summary>The text box of the version and scan dialogs.</summary>
		protected static Label NewLabel()
		{
			Label label = new Label();
			label.BackColor = Color.White;
			label.Font = new Font("Tahoma", 14f, FontStyle.Bold);
			label.SetBounds(3, 6, 314, 60);
			label.TextAlign = ContentAlignment.MiddleCenter;
			return label;
		}

		/// <summary>
		/// Puts the body left of the exit key, opens the module port and starts the timer. False
		/// when the port did not open: it stays closed, nothing is sent and the dialog ends by its
		/// own timeout.
		/// </summary>
		protected bool Abrir(Control body, string PortModuleNumber, int PortModuleSpeed)
		{
			Controls.Add(body);
			Controls.Add(teclaExit);
			serialPortModule.PortName = PortModuleNumber;
			serialPortModule.BaudRate = PortModuleSpeed;
			bool open = true;
			try
			{
				serialPortModule.Open();
				serialPortModule.DiscardInBuffer();
				serialPortModule.DiscardOutBuffer();
			}
			catch
			{
				open = false;
			}
			timerModule.Enabled = true;
			return open;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>Sends body + checksum + CR LF while the port is open.</summary>
		protected void Send(string body)
		{
			if (serialPortModule.IsOpen)
			{
				serialPortModule.Write(body + CFuncionesRS232.ChecksumNMEAGenerar(body) + "\r\n");
			}
		}

		protected void ClosePort()
		{
			if (serialPortModule.IsOpen)
			{
				serialPortModule.Close();
			}
		}

		/// <summary>Stops the timer, closes the port and the dialog.</summary>
		protected void Cerrar()
		{
			timerModule.Enabled = false;
			ClosePort();
			Close();
		}

		/// <summary>A line from the module, checksum checked, on the port's thread.</summary>
		protected abstract void Linea(string[] fields);

		protected abstract void TimerModule_Tick(object sender, EventArgs e);

		protected virtual void TeclaExit_Click(object sender, EventArgs e)
		{
			Cerrar();
		}

		private void SerialPortModule_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			try
			{
				foreach (string line in CLineasRS232.Recibidas(serialPortModule, ref receiveBuffer))
				{
					if (CLineasRS232.ChecksumValido(line))
					{
						Linea(line.Split(','));
					}
				}
			}
			catch
			{
				// A broken line is dropped; the dialog's next request asks again.
			}
		}
	}
}
