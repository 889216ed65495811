// Stands in for the CAN bus adapter driver behind GuruCom.flexCAN (the terminal's FlexCAN
// controller). It carries each 29-bit CAN frame over a serial port in the text
// form of serial CAN adapters: 'T' + 8 hex digits of the id + 1 digit length + the data in hex +
// CR. The port is the setting HKEY_USERS\Software\CanAdapter, value PortName (the start script
// points it at a pty link; the steering controller stand-in sits on the other end).
// Like a bus driver it may be opened by several users at once (the main window and a dialog):
// one serial port per channel, every open handle gets its own copy of each received frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;
using Microsoft.Win32;

namespace _FlexCan
{
	public sealed class FlexCanAdapter
	{
		public const string SettingsKey = @"Software\CanAdapter";

		static readonly Dictionary<int, Channel> channels = new Dictionary<int, Channel>();

		readonly Queue<KeyValuePair<uint, byte[]>> received = new Queue<KeyValuePair<uint, byte[]>>();
		Channel channel;

		public bool IsOpen { get { return channel != null; } }

		// The serial port the adapter is reached on, read from the settings.
		public static string GetPortName()
		{
			using (RegistryKey key = Registry.Users.OpenSubKey(SettingsKey))
			{
				return key == null ? null : key.GetValue("PortName") as string;
			}
		}

		public void Open(int channelNumber)
		{
			if (channel != null) return;
			lock (channels)
			{
				Channel c;
				if (!channels.TryGetValue(channelNumber, out c))
				{
					c = new Channel(channelNumber);
					c.Port = new SerialPort(GetPortName(), 115200);
					c.Port.Open();
					channels[channelNumber] = c;
				}
				else if (c.Port.PortName != GetPortName())
				{
					// the setting names another port: the bus follows it, for every user
					try { c.Port.Close(); } catch (Exception) { }
					c.Port = new SerialPort(GetPortName(), 115200);
					c.Port.Open();
				}
				c.Users.Add(this);
				channel = c;
			}
		}

		public void Close()
		{
			lock (channels)
			{
				if (channel == null) return;
				channel.Users.Remove(this);
				if (channel.Users.Count == 0)
				{
					channels.Remove(channel.Number);
					try { channel.Port.Close(); } catch (Exception) { }
				}
				channel = null;
				received.Clear();
			}
		}

		public void Write(uint id, byte[] data)
		{
			var text = new StringBuilder("T");
			text.Append((id & 0x1FFFFFFF).ToString("X8")).Append(data.Length);
			foreach (byte b in data) text.Append(b.ToString("X2"));
			text.Append('\r');
			lock (channels)
			{
				// A closed channel sends nothing (the driver reports an error code, which callers ignore).
				if (channel == null) return;
				try
				{
					channel.Port.Write(text.ToString());
				}
				catch (IOException) { }       // nobody on the bus: the frame is lost, as on a CAN
				catch (TimeoutException) { }
			}
		}

		// The next received frame, or false when none is waiting (never blocks).
		public bool Read(out uint id, out byte[] data)
		{
			lock (channels)
			{
				if (channel != null) channel.Poll();
				if (received.Count == 0)
				{
					id = 0;
					data = null;
					return false;
				}
				KeyValuePair<uint, byte[]> f = received.Dequeue();
				id = f.Key;
				data = f.Value;
				return true;
			}
		}

		sealed class Channel
		{
			public readonly int Number;
			public SerialPort Port;
			public readonly List<FlexCanAdapter> Users = new List<FlexCanAdapter>();
			readonly StringBuilder line = new StringBuilder();

			public Channel(int number) { Number = number; }

			public void Poll()
			{
				int n;
				var buffer = new byte[0];
				try
				{
					n = Port.IsOpen ? Port.BytesToRead : 0;
					if (n == 0) return;
					buffer = new byte[n];
					n = Port.Read(buffer, 0, n);
				}
				catch (IOException) { return; }   // the adapter's line is gone: nothing received
				for (int i = 0; i < n; i++)
				{
					char c = (char)buffer[i];
					if (c != '\r' && c != '\n') { line.Append(c); continue; }
					try
					{
						Parse(line.ToString());
					}
					catch (FormatException) { }   // a garbled line is not a frame
					line.Clear();
				}
			}

			void Parse(string text)
			{
				if (text.Length < 10 || text[0] != 'T') return;
				uint id;
				if (!uint.TryParse(text.Substring(1, 8), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out id)) return;
				int length = text[9] - '0';
				if (length < 0 || length > 8 || text.Length < 10 + 2 * length) return;
				var data = new byte[length];
				for (int i = 0; i < length; i++)
					data[i] = byte.Parse(text.Substring(10 + 2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
				foreach (FlexCanAdapter user in Users)
					user.received.Enqueue(new KeyValuePair<uint, byte[]>(id, (byte[])data.Clone()));
			}
		}
	}
}
