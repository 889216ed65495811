using System;
using System.Collections.Generic;
using System.ComponentModel;
using _FlexCan;
using _GnssUtils;
using _Nmea2KSoport;

namespace _GuruCom
{
	/// <summary>
	/// Link to the CAN steering controller: J1939-style frames (29-bit id = priority, PGN, source
	/// address) through the CAN adapter, decoded into the static state the main window reads
	/// (AGS.*, Status.*, Nmea2Read.*) and into events raised from UpdateEvent on the caller's thread.
	/// </summary>
	public class GuruCom : Component
	{
		// J1939 groups used for requests and the transport protocol.
		public const uint PGN_REQUEST = 59904;     // 0xEA00, PDU1: low byte = destination
		public const uint PGN_TP_CM = 60416;       // 0xEC00, connection management (BAM, ack)
		public const uint PGN_TP_DT = 60160;       // 0xEB00, data packets
		public const uint PGN_SMS_CONFIG = 65472;  // 0xFFC0, the 17 SMS parameter pages
		public const uint PGN_AGS = 65526;         // 0xFFF6, steering status pages
		public const uint PGN_GPS_POSITION_RAPID = 129025;
		public const uint PGN_GPS_COG_SOG_RAPID = 129026;
		public const uint PGN_GNSS_POSITION_DATA = 129029;
		public const byte TP_BAM = 32;
		public const byte TP_END_OF_MSG_ACK = 19;
		const byte AGC_MESSAGE_PAGE = 0x30;

		public static bool EnableModule = true;
		public static bool TimerEventAgsFFF6P00;
		public static bool TimerEventAgsFFF6P01;
		public static List<AgcCommands.AGC_MESSAGE_STEERING_MESSAGE_E> ListFilterAGC_MESSAGE_STEERING_MESSAGE_E = new List<AgcCommands.AGC_MESSAGE_STEERING_MESSAGE_E>();
		public static List<AgcCommands.AGC_MESSAGES_E> ListFilterAGC_MESSAGES_E = new List<AgcCommands.AGC_MESSAGES_E>();

		public FlexCan flexCAN;
		private IContainer components = null;

		public event EventHandler<MyEventArgsBuffer> EventCcFFC0P01, EventCcFFC0P02, EventCcFFC0P03,
			EventCcFFC0P04, EventCcFFC0P05, EventCcFFC0P06, EventCcFFC0P07, EventCcFFC0P08, EventCcFFC0P09,
			EventCcFFC0P0A, EventCcFFC0P0B, EventCcFFC0P0C, EventCcFFC0P0D, EventCcFFC0P0E, EventCcFFC0P0F,
			EventCcFFC0P10, EventCcFFC0P11;
		public event EventHandler<MyEventArgs_FFF6_P00> EventAgsFFF6P00;
		public event EventHandler<MyEventArgsBuffer> EventAgsFFF6P01;
		public event EventHandler<MyEventArgs> EventAgcFFF8P30;
		// Parameter frames of CC and AGC read back from the controller (PilotSyncroInfo checks them).
		public event EventHandler<MyEventArgsFrame> EventParameter;
		// End-of-message acknowledgement of a transport-protocol transfer (PilotSendTpFromBuff).
		public event EventHandler<MyEventArgsFrame> EventTpAck;

		private readonly Dictionary<int, byte[]> fastPackets = new Dictionary<int, byte[]>();
		private readonly Dictionary<int, int> fastPacketFill = new Dictionary<int, int>();
		private AGS.AGS_STEERING_ENGAGE_STATE_E lastEngageState = (AGS.AGS_STEERING_ENGAGE_STATE_E)255;
		private byte fastPacketSequence;

		public GuruCom(IContainer container)
		{
			container.Add(this);
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.flexCAN = new FlexCan();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.flexCAN.Close();
				if (this.components != null) this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Opens CAN channel `port` with `address` as this terminal's source address. The filter
		/// names the receive filter of the original driver; the adapter stand-in passes every frame.
		/// </summary>
		public void OpenPort(uint port, int address, string fileFilter)
		{
			if (!EnableModule) return;
			this.flexCAN.SourceAddress = (byte)address;
			this.flexCAN.Open((int)port);
		}

		public void ClosePort(uint port)
		{
			this.flexCAN.Close();
		}

		/// <summary>Drains the received frames and raises their events.</summary>
		public void UpdateEvent()
		{
			uint id;
			byte[] data;
			while (this.flexCAN.Read(out id, out data))
			{
				try
				{
					this.Dispatch(id, data);
				}
				catch (ArgumentException) { }   // a frame shorter than its layout: dropped
				catch (IndexOutOfRangeException) { }
			}
		}

		private void Dispatch(uint id, byte[] data)
		{
			byte source = (byte)(id & 0xFF);
			if (source == this.flexCAN.SourceAddress) return;
			uint pgn = FlexCan.PgnOf(id);
			Status.ThereIsCommPilotAux = true;
			switch (pgn)
			{
				case PGN_SMS_CONFIG:
					// The SMS controller answers each parameter page on this group.
					if (Setup.AdaptToSms && data.Length > 0) this.RaiseCcPage(data);
					break;
				case PGN_AGS:
					this.ProcessAgs(data);
					break;
				case AGC.PGN_AUTOGUIDE_COMMAND:
					if (data[0] == AGC_MESSAGE_PAGE) this.ProcessAgcMessage(data);
					else if (this.EventParameter != null) this.EventParameter(this, new MyEventArgsFrame(pgn, data));
					break;
				case CC.PGN_CONFIGURE_COMMAND:
					if (this.EventParameter != null) this.EventParameter(this, new MyEventArgsFrame(pgn, data));
					break;
				case PGN_TP_CM:
					if (data[0] == TP_END_OF_MSG_ACK && this.EventTpAck != null) this.EventTpAck(this, new MyEventArgsFrame(pgn, data));
					break;
				case PGN_GPS_POSITION_RAPID:
					if (!Nmea2Read.Enable) break;
					Nmea2Read.LlaCurrent.Latitude = BitConverter.ToInt32(data, 0) * 1e-7;
					Nmea2Read.LlaCurrent.Longitude = BitConverter.ToInt32(data, 4) * 1e-7;
					Nmea2Read.NewMessage = true;
					break;
				case PGN_GPS_COG_SOG_RAPID:
					if (!Nmea2Read.Enable) break;
					// COG in 1e-4 rad, SOG in 0.01 m/s (as NmeaUbloxComSms builds them for sending).
					Nmea2Read.Fast.CourseOverGroundDegree = (float)(BitConverter.ToUInt16(data, 2) * 1e-4 * 180.0 / Math.PI);
					Nmea2Read.Fast.SpeedKmByH = BitConverter.ToUInt16(data, 4) * 0.036f;
					break;
				case PGN_GNSS_POSITION_DATA:
					if (!Nmea2Read.Enable) break;
					byte[] whole = this.AddFastPacket(source, data);
					if (whole != null) Nmea2Read.Decode(whole);
					break;
			}
		}

		private void RaiseCcPage(byte[] data)
		{
			EventHandler<MyEventArgsBuffer> handler = null;
			switch (data[0])
			{
				case 0x01: handler = this.EventCcFFC0P01; break;
				case 0x02: handler = this.EventCcFFC0P02; break;
				case 0x03: handler = this.EventCcFFC0P03; break;
				case 0x04: handler = this.EventCcFFC0P04; break;
				case 0x05: handler = this.EventCcFFC0P05; break;
				case 0x06: handler = this.EventCcFFC0P06; break;
				case 0x07: handler = this.EventCcFFC0P07; break;
				case 0x08: handler = this.EventCcFFC0P08; break;
				case 0x09: handler = this.EventCcFFC0P09; break;
				case 0x0A: handler = this.EventCcFFC0P0A; break;
				case 0x0B: handler = this.EventCcFFC0P0B; break;
				case 0x0C: handler = this.EventCcFFC0P0C; break;
				case 0x0D: handler = this.EventCcFFC0P0D; break;
				case 0x0E: handler = this.EventCcFFC0P0E; break;
				case 0x0F: handler = this.EventCcFFC0P0F; break;
				case 0x10: handler = this.EventCcFFC0P10; break;
				case 0x11: handler = this.EventCcFFC0P11; break;
			}
			if (handler != null) handler(this, new MyEventArgsBuffer(data));
		}

		/// <summary>
		/// Status pages of the controller, byte 0 = page, little-endian values after it. The
		/// engage state and the speed page are raised when they change and when the main window's
		/// timer asks for a refresh (TimerEventAgsFFF6P00/P01).
		/// </summary>
		private void ProcessAgs(byte[] data)
		{
			switch (data[0])
			{
				case 0:
					AGS.AGS_STEERING_ENGAGE_STATE_E state = (AGS.AGS_STEERING_ENGAGE_STATE_E)data[1];
					Status.AGS_STEERING_ENGAGE_STATE = state;
					if (state != this.lastEngageState || TimerEventAgsFFF6P00)
					{
						this.lastEngageState = state;
						TimerEventAgsFFF6P00 = false;
						if (this.EventAgsFFF6P00 != null) this.EventAgsFFF6P00(this, new MyEventArgs_FFF6_P00(state));
					}
					break;
				case 1:
					if (TimerEventAgsFFF6P01)
					{
						TimerEventAgsFFF6P01 = false;
						if (this.EventAgsFFF6P01 != null) this.EventAgsFFF6P01(this, new MyEventArgsBuffer(data));
					}
					break;
				case 2:
					AGS.AntennaStatus1Var.Inclination_i16 = BitConverter.ToInt16(data, 1);
					AGS.AntennaStatus1Var.Offset_i16 = BitConverter.ToInt16(data, 3);
					AGS.AntennaStatus1Var.Displacement_i16 = BitConverter.ToInt16(data, 5);
					break;
				case 3:
					// Roll and yaw in hundredths of a degree.
					AGS.AuxPage3.RollAngleDegree = BitConverter.ToInt16(data, 1) / 100f;
					AGS.AuxPage3.RollAngleRadian = AGS.AuxPage3.RollAngleDegree * Math.PI / 180.0;
					AGS.AuxPage3.YawAngleDegree = BitConverter.ToUInt16(data, 3) / 100f;
					break;
				case 4:
					AGS.AntennaStatus2Var.CorrectionX_i16 = BitConverter.ToInt16(data, 1);
					AGS.AntennaStatus2Var.CorrectionY_i16 = BitConverter.ToInt16(data, 3);
					AGS.AntennaStatus2Var.FilteredHeading_ui16 = BitConverter.ToUInt16(data, 5);
					break;
				case 5:
					AGS.GyroStatus1Var.AngularVelocity_i16 = BitConverter.ToInt16(data, 1);
					AGS.GyroStatus1Var.LimitAngularVelocity_i16 = BitConverter.ToInt16(data, 3);
					AGS.GyroStatus1Var.AngularVelocitySetPoint_i16 = BitConverter.ToInt16(data, 5);
					break;
				case 6:
					AGS.GyroStatus2Var.AngularVelocityError_i16 = BitConverter.ToInt16(data, 1);
					break;
				case 7:
					AGS.PilotStatus1Var.HeadingSetPoint_ui16 = BitConverter.ToUInt16(data, 1);
					AGS.PilotStatus1Var.CurrentHeading_ui16 = BitConverter.ToUInt16(data, 3);
					AGS.PilotStatus1Var.HeadingError_i16 = BitConverter.ToInt16(data, 5);
					break;
				case 8:
					AGS.PilotStatus2Var.DistanceError_i16 = BitConverter.ToInt16(data, 1);
					AGS.PilotStatus2Var.MotorSetPointRPM_i16 = BitConverter.ToInt16(data, 3);
					break;
				case 9:
					// Demo mode: the controller's simulated speed and wheel angle, in hundredths.
					AGS.SimulatorSteer.Demo_Speed_kph = BitConverter.ToInt16(data, 1) / 100f;
					AGS.SimulatorSteer.Demo_WheelAngle_deg = BitConverter.ToInt16(data, 3) / 100f;
					break;
			}
		}

		/// <summary>
		/// A message of the controller: byte 1 = kind, byte 2 = steering message number, bytes 3-6 =
		/// parameter. Kinds and steering numbers listed in the filter lists are not raised.
		/// </summary>
		private void ProcessAgcMessage(byte[] data)
		{
			var e = new MyEventArgs();
			e.AGC_MESSAGES_E1 = (AgcCommands.AGC_MESSAGES_E)data[1];
			e.AGC_MESSAGE_STEERING_MESSAGE_E1 = (AgcCommands.AGC_MESSAGE_STEERING_MESSAGE_E)data[2];
			e.LongParam = BitConverter.ToUInt32(data, 3);
			if (ListFilterAGC_MESSAGES_E.Contains(e.AGC_MESSAGES_E1)) return;
			if (e.AGC_MESSAGES_E1 == AgcCommands.AGC_MESSAGES_E.AGC_MESSAGE_FROM_STEERING
				&& ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.Contains(e.AGC_MESSAGE_STEERING_MESSAGE_E1)) return;
			if (this.EventAgcFFF8P30 != null) this.EventAgcFFF8P30(this, e);
		}

		/// <summary>
		/// NMEA 2000 fast packet: byte 0 = sequence (3 bits) and frame number (5 bits); frame 0
		/// carries the total length in byte 1 and 6 data bytes, the others 7. Returns the whole
		/// payload when its last frame arrives.
		/// </summary>
		private byte[] AddFastPacket(byte source, byte[] data)
		{
			int frame = data[0] & 0x1F;
			if (frame == 0)
			{
				this.fastPackets[source] = new byte[data[1]];
				this.fastPacketFill[source] = 0;
			}
			byte[] whole;
			if (!this.fastPackets.TryGetValue(source, out whole)) return null;
			int at = frame == 0 ? 0 : 6 + (frame - 1) * 7;
			int from = frame == 0 ? 2 : 1;
			int fill = this.fastPacketFill[source];
			// A frame lost in between drops the packet.
			if (at != fill) { this.fastPackets.Remove(source); return null; }
			for (int i = from; i < data.Length && at < whole.Length; i++) whole[at++] = data[i];
			this.fastPacketFill[source] = at;
			if (at < whole.Length) return null;
			this.fastPackets.Remove(source);
			return whole;
		}

		/// <summary>
		/// Sends `data` to `dest` with the transport protocol: a broadcast announce (BAM: size,
		/// packet count, group) and then 7-byte data packets numbered from 1.
		/// </summary>
		public void TpSend(uint pgn, byte dest, byte[] data)
		{
			int packets = (data.Length + 6) / 7;
			byte[] cm = new byte[8];
			cm[0] = TP_BAM;
			BitConverter.GetBytes((ushort)data.Length).CopyTo(cm, 1);
			cm[3] = (byte)packets;
			cm[4] = 0xFF;
			cm[5] = (byte)pgn;
			cm[6] = (byte)(pgn >> 8);
			cm[7] = (byte)(pgn >> 16);
			this.flexCAN.WriteFrame(PGN_TP_CM | dest, 8, cm);
			for (int p = 0; p < packets; p++)
			{
				byte[] dt = new byte[8];
				dt[0] = (byte)(p + 1);
				for (int i = 0; i < 7; i++)
				{
					int k = p * 7 + i;
					dt[1 + i] = k < data.Length ? data[k] : (byte)0xFF;
				}
				this.flexCAN.WriteFrame(PGN_TP_DT | dest, 8, dt);
			}
		}

		/// <summary>Position rapid update (129025): latitude and longitude in 1e-7 degrees.</summary>
		public void SendGpsPositionFast_GPF(ref Nmea2KSoport.N2K_GPS_POSITION_FAST_T position)
		{
			byte[] data = new byte[8];
			BitConverter.GetBytes(position.Latitude).CopyTo(data, 0);
			BitConverter.GetBytes(position.Longitude).CopyTo(data, 4);
			this.flexCAN.WriteFrame(PGN_GPS_POSITION_RAPID, 8, data);
		}

		/// <summary>COG and SOG rapid update (129026): SID, true reference, COG 1e-4 rad, SOG 0.01 m/s.</summary>
		public void SendGpsCourseSpeedGroudFast_GCSGF(ref Nmea2KSoport.N2K_GPS_COURSE_SPEED_GROUND_FAST_T course)
		{
			byte[] data = new byte[] { 0xFF, 0xFC, 0, 0, 0, 0, 0xFF, 0xFF };
			BitConverter.GetBytes(course.CourseOverGround).CopyTo(data, 2);
			BitConverter.GetBytes(course.SpeedOverGround).CopyTo(data, 4);
			this.flexCAN.WriteFrame(PGN_GPS_COG_SOG_RAPID, 8, data);
		}

		/// <summary>Sends the position data stored by FastPacket.UpdateGpd (129029) as a fast packet.</summary>
		public void UpdateNeme2KGpdSend()
		{
			byte[] payload = FastPacket.Encode();
			int sequence = (this.fastPacketSequence++ & 7) << 5;
			int at = 0;
			for (int frame = 0; at < payload.Length; frame++)
			{
				byte[] data = new byte[8];
				for (int i = 0; i < 8; i++) data[i] = 0xFF;
				data[0] = (byte)(sequence | frame);
				int from = 1;
				if (frame == 0)
				{
					data[1] = (byte)payload.Length;
					from = 2;
				}
				for (int i = from; i < 8 && at < payload.Length; i++) data[i] = payload[at++];
				this.flexCAN.WriteFrame(PGN_GNSS_POSITION_DATA, 8, data);
			}
		}

		/// <summary>The bus access: frames of one group to an address, with this terminal as sender.</summary>
		public class FlexCan
		{
			public byte SourceAddress = 128;
			private readonly FlexCanAdapter adapter = new FlexCanAdapter();

			public bool IsOpen { get { return this.adapter.IsOpen; } }

			public void Open(int channel) { this.adapter.Open(channel); }

			public void Close() { this.adapter.Close(); }

			public bool Read(out uint id, out byte[] data) { return this.adapter.Read(out id, out data); }

			/// <summary>Requests group `pgn` from address `dest` (J1939 request, group in 3 bytes).</summary>
			public void WriteFrame(uint pgn, byte dest)
			{
				this.WriteFrame(PGN_REQUEST | dest, 3, new byte[] { (byte)pgn, (byte)(pgn >> 8), (byte)(pgn >> 16) });
			}

			/// <summary>A command frame: three command bytes and a 32-bit value, padded with 0xFF.</summary>
			public void WriteFrame(uint pgn, byte command, byte b1, byte b2, uint value)
			{
				byte[] data = new byte[8];
				data[0] = command;
				data[1] = b1;
				data[2] = b2;
				BitConverter.GetBytes(value).CopyTo(data, 3);
				data[7] = 0xFF;
				this.WriteFrame(pgn, 8, data);
			}

			public void WriteFrame(uint pgn, byte size, byte[] data)
			{
				byte[] frame = new byte[size];
				Array.Copy(data, frame, Math.Min(size, data.Length));
				this.adapter.Write(IdOf(pgn, this.SourceAddress), frame);
			}

			// Priority 6; for PDU1 groups (PF < 240) the low byte of `pgn` is the destination.
			public static uint IdOf(uint pgn, byte source)
			{
				return (6u << 26) | ((pgn & 0x3FFFF) << 8) | source;
			}

			public static uint PgnOf(uint id)
			{
				uint pgn = (id >> 8) & 0x3FFFF;
				if (((pgn >> 8) & 0xFF) < 240) pgn &= 0x3FF00;
				return pgn;
			}
		}

		public class MyEventArgsBuffer : EventArgs
		{
			public byte[] Buffer;

			public MyEventArgsBuffer(byte[] buffer) { this.Buffer = (byte[])buffer.Clone(); }
		}

		public class MyEventArgs_FFF6_P00 : EventArgs
		{
			public AGS.AGS_STEERING_ENGAGE_STATE_E MESSAGES;

			public MyEventArgs_FFF6_P00(AGS.AGS_STEERING_ENGAGE_STATE_E state) { this.MESSAGES = state; }
		}

		public class MyEventArgs : EventArgs
		{
			public AgcCommands.AGC_MESSAGES_E AGC_MESSAGES_E1;
			public AgcCommands.AGC_MESSAGE_STEERING_MESSAGE_E AGC_MESSAGE_STEERING_MESSAGE_E1;
			public uint LongParam;
		}

		public class MyEventArgsFrame : EventArgs
		{
			public uint Pgn;
			public byte[] Data;

			public MyEventArgsFrame(uint pgn, byte[] data) { this.Pgn = pgn; this.Data = data; }
		}

		/// <summary>Autoguide commands and messages (group 0xFFF8); also named AgcCommands.</summary>
		public class AGC
		{
			public const uint PGN_AUTOGUIDE_COMMAND = 65528;

			// Texts of the message kinds and steering messages, loaded from the language files.
			public static string[] ListMESSAGES_E = new string[0];
			public static string[] ListSTEERING_MESSAGE_E = new string[0];

			public enum AGC_VEHICLE_STEER_ACTUATOR_TYPES : byte
			{
				MotorUno = 0,
				DEAD_DUC_STEERING = 1
			}

			public enum AGC_MESSAGES_E : byte
			{
				AGC_MESSAGE_FROM_STEERING = 0,
				PORT_CONFIG_MESSAGE = 1,
				COM_CONFIG_MESSAGE = 2,
				SPEED_FROM_STEER_MESSAGE = 3,
				OPENSESAME_CONFIG_MESSAGE = 4,
				USER_CONFIG_MESSAGE = 5
			}

			// The controller's message numbers; their texts come from ListSTEERING_MESSAGE_E.
			public enum AGC_MESSAGE_STEERING_MESSAGE_E : byte
			{
			}
		}

		public class AgcCommands : AGC
		{
		}

		/// <summary>Configure commands (group 0xFFFA): vehicle geometry pages 240-245.</summary>
		public static class CC
		{
			public const uint PGN_CONFIGURE_COMMAND = 65530;
		}

		/// <summary>Periodic-message configuration of the controller.</summary>
		public static class PCFG
		{
			public const uint PGN_PCFG = 65520;
			public const byte SIZE_PCFG = 8;
		}

		/// <summary>Autoguide status (group 0xFFF6), decoded by page.</summary>
		public static class AGS
		{
			public static string[] ListSTEERING_ENGAGE_STATE_E = new string[0];

			public enum AGS_STEERING_ENGAGE_STATE_E : byte
			{
				SYSTEM_DISENGAGE = 0,
				SYSTEM_DISENGAGE_BY_TIMEOUT = 1,
				SYSTEM_ENGAGE = 2,
				SYSTEM_ENGAGE_FAST = 3
			}

			// The language text of the state when the list has it, else the state's name.
			public static string GetStringSTEERING_ENGAGE_STATE_E(AGS_STEERING_ENGAGE_STATE_E state)
			{
				int i = (int)state;
				if (ListSTEERING_ENGAGE_STATE_E != null && i < ListSTEERING_ENGAGE_STATE_E.Length) return ListSTEERING_ENGAGE_STATE_E[i];
				return state.ToString();
			}

			public static class AntennaStatus1Var
			{
				public static short Inclination_i16, Offset_i16, Displacement_i16;
			}

			public static class AntennaStatus2Var
			{
				public static short CorrectionX_i16, CorrectionY_i16;
				public static ushort FilteredHeading_ui16;
			}

			public static class AuxPage3
			{
				public static float RollAngleDegree, YawAngleDegree;
				public static double RollAngleRadian;
			}

			public static class GyroStatus1Var
			{
				public static short AngularVelocity_i16, LimitAngularVelocity_i16, AngularVelocitySetPoint_i16;
			}

			public static class GyroStatus2Var
			{
				public static short AngularVelocityError_i16;
			}

			public static class PilotStatus1Var
			{
				public static ushort HeadingSetPoint_ui16, CurrentHeading_ui16;
				public static short HeadingError_i16;
			}

			public static class PilotStatus2Var
			{
				public static short DistanceError_i16, MotorSetPointRPM_i16;
			}

			public static class SimulatorSteer
			{
				public static float Demo_Speed_kph, Demo_WheelAngle_deg;
			}
		}

		public static class Status
		{
			public static bool ThereIsCommPilot, ThereIsCommPilotAux, Enganched;
			public static AGS.AGS_STEERING_ENGAGE_STATE_E AGS_STEERING_ENGAGE_STATE;
		}

		public static class Setup
		{
			public static bool AdaptToSms;
			public static int DegreesAverageCount;
		}

		/// <summary>GPS read from the bus (NMEA 2000), used when the receiver sits on the CAN.</summary>
		public static class Nmea2Read
		{
			public static bool Enable, NewMessage;
			public static GnssUtils.LLApointD LlaCurrent;

			public static class Fast
			{
				public static float CourseOverGroundDegree, SpeedKmByH;
			}

			public static class GNSSPositionData
			{
				public static byte GNSSMethod, NumberOfSVs;
				public static float HDOP;
				public static ushort PosDate;
				public static uint PosTime;
			}

			// 129029: SID, date, time, lat/lon 1e-16 deg and altitude 1e-6 m (64 bits each),
			// type (low nibble) and method (high nibble), integrity, satellites, HDOP 0.01 ...
			internal static void Decode(byte[] p)
			{
				GNSSPositionData.PosDate = BitConverter.ToUInt16(p, 1);
				GNSSPositionData.PosTime = BitConverter.ToUInt32(p, 3);
				LlaCurrent.Latitude = BitConverter.ToInt64(p, 7) * 1e-16;
				LlaCurrent.Longitude = BitConverter.ToInt64(p, 15) * 1e-16;
				LlaCurrent.Altitude = BitConverter.ToInt64(p, 23) * 1e-6;
				GNSSPositionData.GNSSMethod = (byte)(p[31] >> 4);
				GNSSPositionData.NumberOfSVs = p[33];
				GNSSPositionData.HDOP = BitConverter.ToInt16(p, 34) / 100f;
				NewMessage = true;
			}
		}

		/// <summary>The position data (129029) the main window hands over for sending.</summary>
		public static class FastPacket
		{
			private static Nmea2KSoport.N2K_GPS_POSITION_DATA_T gpd;

			public static void UpdateGpd(ref Nmea2KSoport.N2K_GPS_POSITION_DATA_T data)
			{
				gpd = data;
			}

			// 43 bytes plus 4 for each reference station (at most one is kept).
			internal static byte[] Encode()
			{
				int stations = gpd.NumberOfReferenceStations > 0 ? 1 : 0;
				byte[] p = new byte[43 + 4 * stations];
				p[0] = gpd.SID;
				BitConverter.GetBytes(gpd.PosDate).CopyTo(p, 1);
				BitConverter.GetBytes(gpd.PosTime).CopyTo(p, 3);
				BitConverter.GetBytes(gpd.LatitudeLow).CopyTo(p, 7);
				BitConverter.GetBytes(gpd.LatitudeHigh).CopyTo(p, 11);
				BitConverter.GetBytes(gpd.LongitudeLow).CopyTo(p, 15);
				BitConverter.GetBytes(gpd.LongitudeHigh).CopyTo(p, 19);
				BitConverter.GetBytes(gpd.AltitudeLow).CopyTo(p, 23);
				BitConverter.GetBytes(gpd.AltitudeHigh).CopyTo(p, 27);
				p[31] = gpd.TypeOfSystem_GNSSMethod;
				p[32] = (byte)gpd.GNSSIntegrity_Rvd;
				p[33] = gpd.NumberOfSVs;
				BitConverter.GetBytes(gpd.HDOP).CopyTo(p, 34);
				BitConverter.GetBytes(gpd.PDOP).CopyTo(p, 36);
				BitConverter.GetBytes(gpd.GeoidalSeparation).CopyTo(p, 38);
				p[42] = (byte)stations;
				if (stations > 0)
				{
					BitConverter.GetBytes(gpd.ReferenceStationType1_ReferenceStationID1).CopyTo(p, 43);
					BitConverter.GetBytes(gpd.AgeOfDGNSSCorrections1).CopyTo(p, 45);
				}
				return p;
			}
		}
	}
}
