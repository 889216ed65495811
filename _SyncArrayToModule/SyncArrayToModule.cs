using System;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using _FuncionesRS232;
using _GuruCom;

namespace _SyncArrayToModule
{
	/// <summary>
	/// Sends an array of the job (SeriInfo.GetArrayCompuModule) to the seed module in blocks of
	/// 16 bytes, in the module's line protocol (body + checksum + CR LF):
	///   $PNSYA,&lt;block hex2&gt;,&lt;bytes hex&gt;
	/// and waits for each block's acknowledgement, $PNSYA,ACK,&lt;block&gt;,&lt;count hex2&gt;,&lt;XOR hex2&gt;,..
	/// A block is sent again when no good acknowledgement comes in 1 s; after 3 tries the dialog
	/// closes with ResuOk false.
	/// </summary>
	public class SyncArrayToModule : ModuleDialog
	{
		private const int BlockSize = 16;

		private SerialPort serialPort1;

		private Label textLabel;

		private readonly byte[] data;

		private string frameBack = string.Empty;

		public SyncArrayToModule(string port, int baud, int idioma, string title, string text, byte[] data)
			: base(50, 0, false, true)
		{
			serialPort1 = new SerialPort(components);
			textLabel = new Label();
			textLabel.ForeColor = Color.White;
			textLabel.SetBounds(3, 3, 366, 30);
			Controls.Add(textLabel);
			progressBar.SetBounds(3, 36, 366, 38);
			Text = title;
			textLabel.Text = text;
			this.data = data ?? new byte[0];
			progressBar.Maximum = Math.Max(Blocks, 1);
			try
			{
				serialPort1.PortName = port;
				serialPort1.BaudRate = baud;
				serialPort1.Open();
			}
			catch (Exception)
			{
				// No port: the dialog closes on its first tick with ResuOk false.
				tries = Tries;
			}
			Start();
		}

		private int Blocks
		{
			get { return (data.Length + BlockSize - 1) / BlockSize; }
		}

		private byte[] Block(int index)
		{
			byte[] b = new byte[Math.Min(BlockSize, data.Length - index * BlockSize)];
			Array.Copy(data, index * BlockSize, b, 0, b.Length);
			return b;
		}

		protected override void SendTick()
		{
			Receive();
			NextBlock(Blocks, delegate
			{
				StringBuilder body = new StringBuilder("$PNSYA," + block.ToString("X2") + ",");
				foreach (byte b in Block(block)) body.Append(b.ToString("X2"));
				serialPort1.Write(body + CFuncionesRS232.ChecksumNMEAGenerar(body.ToString()) + "\r\n");
			});
		}

		// Polled from the timer: the answer is awaited only between the blocks this dialog sends.
		private void Receive()
		{
			if (!serialPort1.IsOpen || serialPort1.BytesToRead == 0) return;
			foreach (string line in CLineasRS232.Recibidas(serialPort1, ref frameBack))
			{
				if (!CLineasRS232.ChecksumValido(line)) continue;
				string[] f = line.Split(',');
				if (f.Length < 6 || f[0] != "$PNSYA" || f[1] != "ACK" || block >= Blocks) continue;
				byte[] sent = Block(block);
				byte x = 0;
				foreach (byte b in sent) x ^= b;
				if (int.Parse(f[2], NumberStyles.HexNumber) == block && int.Parse(f[3], NumberStyles.HexNumber) == sent.Length && byte.Parse(f[4], NumberStyles.HexNumber) == x)
				{
					acknowledged = true;
				}
			}
		}

		protected override void Finish(bool ok)
		{
			if (serialPort1.IsOpen) serialPort1.Close();
			base.Finish(ok);
		}
	}
}
