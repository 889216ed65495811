using System;
using System.Text;
using System.Windows.Forms;
using _GetVersionModuloForm;

namespace _SyncDeviceToModuloEE
{
	/// <summary>
	/// Writes a byte image (Max10SeedConfMain GetArrayOfStruct, MainForm SerializeSyncroInfo: the marshalled
	/// BackInfoSeedToSyncro) into the seed module's EEPROM, in blocks of 16 bytes:
	/// `$PNSEE,<block hex2>,<bytes hex>` + checksum, each answered
	/// `$PNSEE,ACK,<block hex2>,<bytes kept hex2>,<XOR of the bytes hex2>,...*HH`. A block whose
	/// answer is missing or does not match is sent again, up to 3 times; ResuOk is true only when
	/// every block was acknowledged.
	/// </summary>
	public class SyncDeviceToModuleEE : ModuloForm
	{
		public bool ResuOk;

		private const int BlockSize = 16;
		private const int MaxTries = 3;
		// Timer ticks (100 ms) to wait for a block's answer.
		private const int AnswerTicks = 5;

		private ProgressBar progressSync;
		private readonly byte[] data;
		private readonly int blocks;
		private int block;
		private int tries;
		private int wait;
		// The last acknowledgement read by the port's thread: block, count, XOR.
		private volatile string lastAck;

		public SyncDeviceToModuleEE(string PortModuleNumber, int PortModuleSpeed, int idioma, byte[] Data)
		{
			progressSync = new ProgressBar();
			progressSync.SetBounds(3, 20, 314, 30);
			data = Data ?? new byte[0];
			blocks = (data.Length + BlockSize - 1) / BlockSize;
			progressSync.Maximum = Math.Max(1, blocks);
			// Left closed: no block is acknowledged and the sync ends as failed.
			Abrir(progressSync, PortModuleNumber, PortModuleSpeed);
		}

		protected override void Linea(string[] fields)
		{
			if (fields.Length > 5 && fields[0].EndsWith("PNSEE") && fields[1] == "ACK")
			{
				lastAck = fields[2] + "," + fields[3] + "," + fields[4];
			}
		}

		protected override void TimerModule_Tick(object sender, EventArgs e)
		{
			if (block == blocks)
			{
				ResuOk = true;
				Cerrar();
				return;
			}
			int start = block * BlockSize;
			int count = Math.Min(BlockSize, data.Length - start);
			string ack = lastAck;
			if (ack != null && wait > 0)
			{
				byte x = 0;
				for (int i = 0; i < count; i++) x ^= data[start + i];
				lastAck = null;
				if (ack == block.ToString("X2") + "," + count.ToString("X2") + "," + x.ToString("X2"))
				{
					block++;
					progressSync.Value = block;
					tries = 0;
					wait = 0;
					return;
				}
			}
			if (wait > 0 && --wait > 0)
			{
				return;
			}
			if (tries == MaxTries)
			{
				Cerrar();
				return;
			}
			tries++;
			wait = AnswerTicks;
			StringBuilder body = new StringBuilder("$PNSEE," + block.ToString("X2") + ",");
			for (int i = 0; i < count; i++) body.Append(data[start + i].ToString("X2"));
			Send(body.ToString());
		}
	}
}
