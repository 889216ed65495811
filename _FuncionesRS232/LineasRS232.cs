using System;
using System.ComponentModel;
using System.Globalization;
using System.IO.Ports;
using System.Text;

namespace _FuncionesRS232
{
    // The reading of the modules' line protocols (body*HH CR LF), shared by the links and dialogs
    // that talk to them: SeedCom, MasterFlowRs232Com, SwicherRs232Com and ToolMonitorRunApp through
    // ComponenteRS232, GetVersionModuloForm, SeedScanIntegrity and SyncDeviceToModuleEE through ModuloForm.
    public static class CLineasRS232
    {
        // Adds what the port holds to the buffer and returns the lines it completes, without
        // their CR. Bytes may arrive mid-line: the last piece stays in the buffer for the next read.
        public static string[] Recibidas(SerialPort port, ref string buffer)
        {
            byte[] data = new byte[port.BytesToRead];
            port.Read(data, 0, data.Length);
            buffer += Encoding.UTF8.GetString(data, 0, data.Length);
            string[] lines = buffer.Split('\n');
            buffer = lines[lines.Length - 1];
            string[] complete = new string[lines.Length - 1];
            for (int i = 0; i < complete.Length; i++)
            {
                complete[i] = lines[i].TrimEnd('\r');
            }
            return complete;
        }

        // The line has a '*' and the two hex digits after it are the checksum of the text before
        // it. Digits that are not hex throw, as ChecksumNMEAExtract does.
        public static bool ChecksumValido(string line)
        {
            return line.IndexOf('*') >= 0
                && CFuncionesRS232.ChecksumNMEAExtract(line) == byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(line), NumberStyles.HexNumber);
        }
    }

    // A component of the main window that owns one serial port and takes the lines of its module
    // (SeedCom, MasterFlowRs232Com, SwicherRs232Com, ToolMonitorRunApp). The port
    // is serialPort1, as the main window opens and closes it.
    public abstract class ComponenteRS232 : Component
    {
        public SerialPort serialPort1;

        private IContainer components = null;

        // Where the piece of a line that has not ended waits for the next read.
        private string resto = string.Empty;

        protected ComponenteRS232(IContainer container, int baudRate)
        {
            container.Add(this);
            InitializeComponent(baudRate);
        }

        // A complete line whose checksum is right.
        protected abstract void Linea(string line);

        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                foreach (string line in CLineasRS232.Recibidas(serialPort1, ref resto))
                {
                    if (CLineasRS232.ChecksumValido(line))
                    {
                        Linea(line);
                    }
                }
            }
            catch (Exception)
            {
                resto = string.Empty;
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

        private void InitializeComponent(int baudRate)
        {
            components = new Container();
            serialPort1 = new SerialPort(components);
            serialPort1.BaudRate = baudRate;
            serialPort1.DataReceived += new SerialDataReceivedEventHandler(serialPort1_DataReceived);
        }
    }
}
