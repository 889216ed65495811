/*
 * Encodes guidance patterns, either one straight line or a chain of parametric cubic segments,
 * into byte buffers made of 69-byte packs, and decodes such buffers back into sampled curve points
 * shifted to a new reference position. Each buffer starts with a header pack that holds the
 * reference latitude, longitude and altitude as offset, scaled unsigned integers. Each pack after
 * it carries coefficients in a sign-flagged form of integer part plus scaled fraction. Decoding
 * goes through shared static state: a load method fills GeneralCoeficients, OffsetLLA and the
 * Status flags, and the curve and validity methods read them right after that load, since the next
 * load overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using _CanonicLine;
using _FileFuntions;
using _GnssUtils;
using TypesPoint;

namespace _PilotHelper
{
	/// <summary>
	/// All members are static, so the loaded segments, the reference offset and the error flags
	/// form one shared set, and every caller sees the result of the latest load.
	/// </summary>
	public static class PilotHelper
	{
		/// <summary>
		/// Chooses how the offset is subtracted during coordinate conversion: CorrectRefModeMatu
		/// pairs offset x with X and y with Y, while CorrectRefModeMaxX pairs them crosswise.
		/// </summary>
		public enum ConfClass : byte
		{
			CorrectRefModeMaxX = 0,
			CorrectRefModeMatu = 1
		}

		/// <summary>
		/// The two load methods raise each flag before its check and clear it once the check
		/// passes, so after an early return exactly the failing flag is true; both false means the
		/// last load succeeded.
		/// </summary>
		public static class Status
		{
			public static bool ErrorSizeWrong = false;

			public static bool ErrorBufferNull = false;
		}

		/// <summary>
		/// Coefficients of one segment, evaluated for t from 0 to 1 as X(t) = XCubic t^3 +
		/// XQuadratic t^2 + XLinear t + XConstant, and likewise for Y. In a pack the four X values
		/// come before the four Y values.
		/// </summary>
		public struct CubicCoeficients
		{
			public double YCubic;

			public double YQuadratic;

			public double YLinear;

			public double YConstant;

			public double XCubic;

			public double XQuadratic;

			public double XLinear;

			public double XConstant;
		}

		public static class PatronGuide
		{
			/// <summary>
			/// The numeric values double as type bytes: 0 starts the header pack, 1 the line pack
			/// and 3 each cubic segment pack.
			/// </summary>
			public enum ABGC_DATA_TYPES_E : byte
			{
				ABGC_HEADER_DT,
				ABGC_LINE_DT,
				ABGC_BEZIER_2ND_DT,
				ABGC_BEZIER_3RD_DT,
				ABGC_CIRCLE_DT,
				ABGC_HEADLAND_CONFIG,
				ABGC_LAST_DT
			}

			internal struct PackedCoordinate
			{
				/// <summary>
				/// Integer part of the magnitude shifted left by two, with the low two bits holding
				/// the sign flag: 1 for zero or positive, 0 for negative. Magnitudes of 2^30 or
				/// more lose their top bits in the shift. Example: -2.5 gives 2 &lt;&lt; 2 | 0 = 8.
				/// </summary>
				public uint IntegerPart;

				/// <summary>
				/// Fractional digits of the magnitude, taken as 0.f, multiplied by 4.2110812E+09
				/// and truncated; 0.25 gives about 1052770300. Decoders divide by the same factor.
				/// </summary>
				public uint FractionPart;
			}

			/// <summary>
			/// Builds the 69-byte header pack. Every byte starts at 255, then the code writes byte
			/// 0, two 16-bit fields, the segment count at byte 5 and the scaled reference position
			/// at bytes 7 to 18. Multi-byte fields use BitConverter's machine byte order. Altitude
			/// is always encoded as zero.
			/// </summary>
			public static byte[] GetHeaderCansteer(double PointLatRef, double PointLongRef, ushort CountPacksPatron, ABGC_DATA_TYPES_E HeaderForTypePatron)
			{
				float altituderef = 0f;
				_ = new byte[8];
				byte[] PackAux = new byte[ 0x45];
				int I = 0;
				int loopTo = PackAux.Length - 1;
				for (I = 0; I <= loopTo; I++)
				{
					PackAux[I] = 255;
				}
				PackAux[0] = 0;
				byte[] PacAux2 = BitConverter.GetBytes((ushort)0);
				Array.Copy(PacAux2, 0, PackAux, 1, 2);
				ushort val2 = ushort.MaxValue;
				PacAux2 = BitConverter.GetBytes(val2);
				Array.Copy(PacAux2, 0, PackAux, 3, 2);
				ushort Aux = CountPacksPatron;
				PacAux2 = BitConverter.GetBytes(Aux);
				Array.Copy(PacAux2, 0, PackAux, 5, 2);
				uint LatAux = 0u;
				// Latitude is shifted by 90 so valid values are not negative, then scaled to steps
				// of 1e-7 degree; 40.5 gives 130.5 * 1e7 = 1305000000. Longitude is shifted by 180
				// in the same way and reaches at most 3600000000, which still fits in a uint.
				LatAux = (uint)((PointLatRef + 90.0) * 1E+07);
				PacAux2 = BitConverter.GetBytes(LatAux);
				Array.Copy(PacAux2, 0, PackAux, 7, 4);
				uint LongAux = 0u;
				LongAux = (uint)((PointLongRef + 180.0) * 1E+07);
				PacAux2 = BitConverter.GetBytes(LongAux);
				Array.Copy(PacAux2, 0, PackAux, 11, 4);
				uint AltiAux = 0u;
				// Altitude is shifted by 2000000 and stored in thousandths, so the zero altitude
				// here becomes 2000000000. ExtratLLArefCanSteer reverses all three offsets.
				AltiAux = (uint)(((double)altituderef + 2000000.0) * 1000.0);
				PacAux2 = BitConverter.GetBytes(AltiAux);
				Array.Copy(PacAux2, 0, PackAux, 15, 4);
				// Only ABGC_LINE_DT and ABGC_BEZIER_3RD_DT set bytes 19 and 20, to 0 and 252 or to
				// 1 and 253. Any other type leaves both at 255.
				ABGC_DATA_TYPES_E headerForTypePatron = HeaderForTypePatron;
				if (headerForTypePatron == ABGC_DATA_TYPES_E.ABGC_LINE_DT)
				{
					PackAux[19] = 0;
				}
				else if (headerForTypePatron == ABGC_DATA_TYPES_E.ABGC_BEZIER_3RD_DT)
				{
					PackAux[19] = 1;
				}
				ABGC_DATA_TYPES_E headerForTypePatron2 = HeaderForTypePatron;
				if (headerForTypePatron2 == ABGC_DATA_TYPES_E.ABGC_LINE_DT)
				{
					PackAux[20] = 252;
				}
				else if (headerForTypePatron2 == ABGC_DATA_TYPES_E.ABGC_BEZIER_3RD_DT)
				{
					PackAux[20] = 253;
				}

				return PackAux;
			}

			/// <summary>
			/// Builds a 138-byte buffer of two packs. The first is a header for ABGC_LINE_DT with a
			/// count of 1, written inline with the same layout GetHeaderCansteer produces. The
			/// second, at byte 69, holds the coefficients a, b and c of the line through PointA and
			/// PointB, each as a PackedCoordinate at bytes 74, 82 and 90.
			/// </summary>
			public static byte[] GetFullLineCanSteer(double PointLatRef, double PointLongRef, CPointF PointA, CPointF PointB)
			{
				float altituderef = 0f;
				var PacAux2 = new byte[ 0x08];
				var PackAux = new byte[ 0x8A];
				int I = 0;
				int loopTo = PackAux.Length - 1;
				for (I = 0; I <= loopTo; I++)
				{
					PackAux[I] = 255;
				}
				PackAux[0] = 0;
				ushort CountPack = 0;
				PacAux2 = BitConverter.GetBytes(CountPack);
				Array.Copy(PacAux2, 0, PackAux, 1, 2);
				ushort val2 = ushort.MaxValue;
				PacAux2 = BitConverter.GetBytes(val2);
				Array.Copy(PacAux2, 0, PackAux, 3, 2);
				ushort Aux = 1;
				PacAux2 = BitConverter.GetBytes(Aux);
				Array.Copy(PacAux2, 0, PackAux, 5, 2);
				uint LatAux = 0u;
				LatAux = (uint)((PointLatRef + 90.0) * 1E+07);
				PacAux2 = BitConverter.GetBytes(LatAux);
				Array.Copy(PacAux2, 0, PackAux, 7, 4);
				uint LongAux = 0u;
				LongAux = (uint)((PointLongRef + 180.0) * 1E+07);
				PacAux2 = BitConverter.GetBytes(LongAux);
				Array.Copy(PacAux2, 0, PackAux, 11, 4);
				uint AltiAux = 0u;
				AltiAux = (uint)(((double)altituderef + 2000000.0) * 1000.0);
				PacAux2 = BitConverter.GetBytes(AltiAux);
				Array.Copy(PacAux2, 0, PackAux, 15, 4);
				PackAux[19] = 0;
				PackAux[20] = 252;
				// Line pack fields: type byte 1, index 1 and 0xFFFF, in the positions that cubic
				// segment packs also use after their type byte.
				PackAux[69] = 1;
				Aux = 1;
				PacAux2 = BitConverter.GetBytes(Aux);
				Array.Copy(PacAux2, 0, PackAux, 70, 2);
				val2 = ushort.MaxValue;
				PacAux2 = BitConverter.GetBytes(val2);
				Array.Copy(PacAux2, 0, PackAux, 72, 2);
				float a = 0f;
				float b = 0f;
				float c = 0f;
				float aux_a = 0f;
				float aux_b = 0f;
				float aux_c = 0f;
				// CanonicLine returns the line as float coefficients. Each magnitude is encoded on
				// its own, and its sign goes into the flag bits.
				CanonicLine.GetLineFromTwoPoints(PointA, PointB, ref a, ref b, ref c);
				aux_a = Math.Abs(a);
				aux_b = Math.Abs(b);
				aux_c = Math.Abs(c);

				PackedCoordinate AuxFloats = default(PackedCoordinate);
				// This branch only settles the sign flag in the low two bits. The integer bits set
				// here are replaced two steps later.
				if (a < 0f)
				{
					AuxFloats.IntegerPart = (uint)aux_a;
					AuxFloats.IntegerPart <<= 2;
					AuxFloats.IntegerPart = AuxFloats.IntegerPart & uint.MaxValue - 3;
				}
				else
				{
					AuxFloats.IntegerPart = (uint)a;
					AuxFloats.IntegerPart <<= 2;
					AuxFloats.IntegerPart = AuxFloats.IntegerPart & uint.MaxValue - 3;
					AuxFloats.IntegerPart |= 1u;
				}

				// The integer and fraction digits both come from the same text rounded to seven
				// decimals, so the two parts stay consistent when rounding carries into the
				// integer digits. The parsed integer is shifted and combined with the sign flag
				// kept from the branch above.
				var text = aux_a.ToString("0.0000000", CultureInfo.InvariantCulture);
				var partsA = text.Split(new[] { '.' });
				AuxFloats.IntegerPart = ((uint)double.Parse(partsA[0], CultureInfo.InvariantCulture) << 2) | (AuxFloats.IntegerPart & 3u);
				// Convert.ToSingle keeps about seven significant digits, so the fraction is only
				// that precise before it is scaled.
				AuxFloats.FractionPart = (uint)(Convert.ToSingle("0." + partsA[1], CultureInfo.InvariantCulture) * 4.2110812E+09f);
				PacAux2 = BitConverter.GetBytes(AuxFloats.IntegerPart);
				Array.Copy(PacAux2, 0, PackAux, 74, 4);
				PacAux2 = BitConverter.GetBytes(AuxFloats.FractionPart);
				Array.Copy(PacAux2, 0, PackAux, 78, 4);

				if (b < 0f)
				{
					AuxFloats.IntegerPart = (uint)aux_b;
					AuxFloats.IntegerPart <<= 2;
					AuxFloats.IntegerPart = AuxFloats.IntegerPart & uint.MaxValue - 3;
				}
				else
				{
					AuxFloats.IntegerPart = (uint)b;
					AuxFloats.IntegerPart <<= 2;
					AuxFloats.IntegerPart = AuxFloats.IntegerPart & uint.MaxValue - 3;
					AuxFloats.IntegerPart |= 1u;
				}

				text = aux_b.ToString("0.0000000", CultureInfo.InvariantCulture);
				var partsB = text.Split(new[] { '.' });
				AuxFloats.IntegerPart = ((uint)double.Parse(partsB[0], CultureInfo.InvariantCulture) << 2) | (AuxFloats.IntegerPart & 3u);
				AuxFloats.FractionPart = (uint)(Convert.ToSingle("0." + partsB[1], CultureInfo.InvariantCulture) * 4.2110812E+09f);
				PacAux2 = BitConverter.GetBytes(AuxFloats.IntegerPart);
				Array.Copy(PacAux2, 0, PackAux, 82, 4);
				PacAux2 = BitConverter.GetBytes(AuxFloats.FractionPart);
				Array.Copy(PacAux2, 0, PackAux, 86, 4);

				if (c < 0f)
				{
					AuxFloats.IntegerPart = (uint)aux_c;
					AuxFloats.IntegerPart <<= 2;
					AuxFloats.IntegerPart = AuxFloats.IntegerPart & uint.MaxValue - 3;
				}
				else
				{
					AuxFloats.IntegerPart = (uint)c;
					AuxFloats.IntegerPart <<= 2;
					AuxFloats.IntegerPart = AuxFloats.IntegerPart & uint.MaxValue - 3;
					AuxFloats.IntegerPart |= 1u;
				}

				text = aux_c.ToString("0.0000000", CultureInfo.InvariantCulture);
				var partsC = text.Split(new[] { '.' });
				AuxFloats.IntegerPart = ((uint)double.Parse(partsC[0], CultureInfo.InvariantCulture) << 2) | (AuxFloats.IntegerPart & 3u);
				AuxFloats.FractionPart = (uint)(Convert.ToSingle("0." + partsC[1], CultureInfo.InvariantCulture) * 4.2110812E+09f);
				PacAux2 = BitConverter.GetBytes(AuxFloats.IntegerPart);
				Array.Copy(PacAux2, 0, PackAux, 90, 4);
				PacAux2 = BitConverter.GetBytes(AuxFloats.FractionPart);
				Array.Copy(PacAux2, 0, PackAux, 94, 4);

				return PackAux;
			}

			/// <summary>
			/// Builds the buffer for a chain of cubic segments: a header pack with the segment
			/// count, then one 69-byte pack per entry of coeficients, in array order. An empty
			/// array gives a header-only buffer of 69 bytes. Each segment pack holds type byte 3, a
			/// 16-bit index, 0xFFFF, then eight values from converter, X cubic through X constant
			/// followed by Y cubic through Y constant; 5 + 8 * 8 fills the 69 bytes exactly.
			/// </summary>
			public static byte[] GetBezier3erCansteer(double PointLatRef, double PointLongRef, CubicCoeficients[] coeficients)
			{
				int countpacks = default;
				var PackAux = new byte[ (coeficients.Length + 1) * 69];
				var PacAux2 = new byte[ 0x08];

				int I = 0;
				int loopTo = PackAux.Length - 1;
				for (I = 0; I <= loopTo; I++)
				{
					PackAux[I] = 255;
				}

				// The header count is the number of segments and does not include the header pack
				// itself.
				byte[] arr = GetHeaderCansteer(PointLatRef, PointLongRef, (ushort)coeficients.Length, ABGC_DATA_TYPES_E.ABGC_BEZIER_3RD_DT);
				Array.Copy(arr, 0, PackAux, 0, 69);

				// The index is raised before it is written, so the first segment pack carries 2,
				// the second 3, and so on.
				ushort bandera = 1;
				int loopTo1 = coeficients.Length - 1;
				for (int bucle = 0; bucle <= loopTo1; bucle++)
				{
					// Segment k starts at byte 69 * (k + 1); for k = 1 that is byte 138.
					countpacks = 69 + bucle * 69;
					PackAux[countpacks] = 3;
					countpacks += 1; bandera += (ushort)(1);
					PacAux2 = BitConverter.GetBytes(bandera); Array.Copy(PacAux2, 0, PackAux, countpacks, 2);

					countpacks += 2; PacAux2 = BitConverter.GetBytes((ushort)65535); Array.Copy(PacAux2, 0, PackAux, countpacks, 2);
					countpacks += 2; PacAux2 = _PilotHelper.PilotHelper.PatronGuide.converter(coeficients[bucle].XCubic); Array.Copy(PacAux2, 0, PackAux, countpacks, 8);
					countpacks += 8; PacAux2 = _PilotHelper.PilotHelper.PatronGuide.converter(coeficients[bucle].XQuadratic); Array.Copy(PacAux2, 0, PackAux, countpacks, 8);
					countpacks += 8; PacAux2 = _PilotHelper.PilotHelper.PatronGuide.converter(coeficients[bucle].XLinear); Array.Copy(PacAux2, 0, PackAux, countpacks, 8);
					countpacks += 8; PacAux2 = _PilotHelper.PilotHelper.PatronGuide.converter(coeficients[bucle].XConstant); Array.Copy(PacAux2, 0, PackAux, countpacks, 8);
					countpacks += 8; PacAux2 = _PilotHelper.PilotHelper.PatronGuide.converter(coeficients[bucle].YCubic); Array.Copy(PacAux2, 0, PackAux, countpacks, 8);
					countpacks += 8; PacAux2 = _PilotHelper.PilotHelper.PatronGuide.converter(coeficients[bucle].YQuadratic); Array.Copy(PacAux2, 0, PackAux, countpacks, 8);
					countpacks += 8; PacAux2 = _PilotHelper.PilotHelper.PatronGuide.converter(coeficients[bucle].YLinear); Array.Copy(PacAux2, 0, PackAux, countpacks, 8);
					countpacks += 8; PacAux2 = _PilotHelper.PilotHelper.PatronGuide.converter(coeficients[bucle].YConstant); Array.Copy(PacAux2, 0, PackAux, countpacks, 8);
				}

				return PackAux;
			}

			/// <summary>
			/// Encodes one double in the 8-byte PackedCoordinate form: the integer word in bytes 0
			/// to 3 and the fraction word in bytes 4 to 7. The sign flag comes from the branch
			/// below, and the magnitude comes from the formatted text.
			/// </summary>
			private static byte[] converter(double value)
			{
				PackedCoordinate AuxFloats = default(PackedCoordinate);
				var packed = new byte[ 0x08];

				if (value < 0.0)
				{
					AuxFloats.IntegerPart = (uint)Math.Abs(value);
					AuxFloats.IntegerPart <<= 2;
					AuxFloats.IntegerPart = AuxFloats.IntegerPart & uint.MaxValue - 3;
				}
				else
				{
					AuxFloats.IntegerPart = (uint)value;
					AuxFloats.IntegerPart <<= 2;
					AuxFloats.IntegerPart = AuxFloats.IntegerPart & uint.MaxValue - 3;
					AuxFloats.IntegerPart |= 1u;
				}

				double aux = Math.Abs(value);
				// Nine decimals leave room for the single-precision product to stay below
				// uint.MaxValue, since 0.999999999 * 4.211e9 is still under 2^32. The text is
				// formatted and parsed with the invariant culture, so '.' is always the separator.
				var text = aux.ToString("0.000000000", CultureInfo.InvariantCulture);
				var parts = text.Split(new[] { '.' });
				// Example: 2.9999999999 formats as 3.000000000, which gives integer word 3 << 2 |
				// 1 = 13 and fraction 0, so a rounding carry reaches the integer part. For -2.25
				// the words are 8 and about 1052770300.
				AuxFloats.IntegerPart = ((uint)double.Parse(parts[0], CultureInfo.InvariantCulture) << 2) | (AuxFloats.IntegerPart & 3u);
				AuxFloats.FractionPart = (uint)(Convert.ToSingle("0." + parts[1], CultureInfo.InvariantCulture) * 4.2110812E+09f);

				var PacAux2 = new byte[ 0x04];
				PacAux2 = BitConverter.GetBytes(AuxFloats.IntegerPart);
				Array.Copy(PacAux2, 0, packed, 0, 4);

				PacAux2 = BitConverter.GetBytes(AuxFloats.FractionPart);
				Array.Copy(PacAux2, 0, packed, 4, 4);

				return packed;
			}

			/// <summary>
			/// Reads the reference position back from a header pack and undoes the offsets and
			/// scales of GetHeaderCansteer; 1305000000 at byte 7 gives latitude 40.5. A buffer
			/// shorter than one pack returns the default point with every field zero.
			/// </summary>
			public static GnssUtils.LLApointD ExtratLLArefCanSteer(byte[] Buff)
			{
				GnssUtils.LLApointD @default = default(GnssUtils.LLApointD);

				if (Buff.Length < 69)
				{
					return @default;
				}

				uint LatAux = BitConverter.ToUInt32(Buff, 7);
				@default.Latitude = LatAux / 1E+07 - 90.0;

				uint LongAux = BitConverter.ToUInt32(Buff, 11);
				@default.Longitude = LongAux / 1E+07 - 180.0;

				uint AltiAux = BitConverter.ToUInt32(Buff, 15);
				@default.Altitude = AltiAux / 1000.0 - 2000000.0;
				return @default;
			}
		}

		/// <summary>
		/// Reference position read from the header pack of the last successful load; the conversion
		/// methods measure the shift to a new reference from it. A load that fails or has no packs
		/// leaves it unchanged.
		/// </summary>
		private static GnssUtils.LLApointD OffsetLLA;

		/// <summary>
		/// Selects the axis pairing used by both conversion methods. Because it is public and
		/// static, a change affects every later conversion.
		/// </summary>
		public static ConfClass ConfClass1 = ConfClass.CorrectRefModeMaxX;

		/// <summary>
		/// Segments of the last successful load, in pack order with the header excluded. The list
		/// is cleared only after the size check passes, so a failed load leaves the previous
		/// segments in place.
		/// </summary>
		private static List<CubicCoeficients> GeneralCoeficients = new List<CubicCoeficients>();

		/// <summary>
		/// Reads the file with FileFuntions.GetBytesFromFile and decodes it exactly as
		/// CalcCubicCoeficientsFromBuffer does, filling OffsetLLA, GeneralCoeficients and Status.
		/// </summary>
		private static void CalcCubicCoeficientsFromFile(string FileFull)
		{
			Status.ErrorSizeWrong = false;
			Status.ErrorBufferNull = true;
			byte[] Buff = FileFuntions.GetBytesFromFile(FileFull);
			if (Buff == null)
			{
				return;
			}

			Status.ErrorBufferNull = false;
			Status.ErrorSizeWrong = true;
			// Only whole packs are accepted: 138 bytes pass and 140 fail. A zero-length buffer
			// passes and yields no segments.
			if (Buff.Length % 69 != 0)
			{
				return;
			}

			Status.ErrorSizeWrong = false;

			GeneralCoeficients.Clear();
			int numPacks = default;
			int i = Buff.Length / 69;
			for (numPacks = 0; numPacks < i; numPacks++)
			{
				CubicCoeficients CubicCoeficientsStruct = default(CubicCoeficients);

				int numPackPos = numPacks * 69;
				// Pack 0 is the header, and its reference is read at the same offsets
				// ExtratLLArefCanSteer uses. Every pack after it is decoded as one cubic segment.
				if (numPacks == 0)
				{
					uint LatAux = BitConverter.ToUInt32(Buff, 7);
					OffsetLLA.Latitude = LatAux / 1E+07 - 90.0;

					uint LongAux = BitConverter.ToUInt32(Buff, 11);
					OffsetLLA.Longitude = LongAux / 1E+07 - 180.0;

					uint AltiAux = BitConverter.ToUInt32(Buff, 15);
					OffsetLLA.Altitude = AltiAux / 1000.0 - 2000000.0;
				}
				else
				{
					// Value j sits at pack offset 5 + 8j, the layout GetBezier3erCansteer writes,
					// and j maps to X cubic through Y constant in that same order.
					for (int j = 0; j < 8; j++)
					{
						uint data = BitConverter.ToUInt32(Buff, numPackPos + 5 + j * 8);
						// The low two bits are the sign flag, and only 0 means negative. Example:
						// integer word 8 and fraction word 1052770300 give 2 + 0.25, negated to
						// -2.25.
						uint sign = 3u & data;
						data >>= 2;
						uint decimales = BitConverter.ToUInt32(Buff, numPackPos + 5 + j * 8 + 4);
						// As a float, 4.2110812E+09 equals 4211081216 exactly, so this divides by
						// the same factor the encoders multiply by.
						double num = (double)decimales / 4.211081216E+09;
						num = data + num;
						if (sign == 0)
						{
							num *= -1.0;
						}
						switch (j)
						{
							case 0:
								CubicCoeficientsStruct.XCubic = num;
								break;
							case 1:
								CubicCoeficientsStruct.XQuadratic = num;
								break;
							case 2:
								CubicCoeficientsStruct.XLinear = num;
								break;
							case 3:
								CubicCoeficientsStruct.XConstant = num;
								break;
							case 4:
								CubicCoeficientsStruct.YCubic = num;
								break;
							case 5:
								CubicCoeficientsStruct.YQuadratic = num;
								break;
							case 6:
								CubicCoeficientsStruct.YLinear = num;
								break;
							case 7:
								CubicCoeficientsStruct.YConstant = num;
								break;
						}
					}
					GeneralCoeficients.Add(CubicCoeficientsStruct);
				}
			}
		}

		/// <summary>
		/// Uses the same decoding as CalcCubicCoeficientsFromFile on a buffer already in memory,
		/// and updates the same shared fields and flags.
		/// </summary>
		private static void CalcCubicCoeficientsFromBuffer(byte[] Buff)
		{
			Status.ErrorSizeWrong = false;
			Status.ErrorBufferNull = true;
			if (Buff == null)
			{
				return;
			}

			Status.ErrorBufferNull = false;
			Status.ErrorSizeWrong = true;
			if (Buff.Length % 69 != 0)
			{
				return;
			}

			Status.ErrorSizeWrong = false;
			GeneralCoeficients.Clear();
			int numPacks = default;
			int i = Buff.Length / 69;
			for (numPacks = 0; numPacks < i; numPacks++)
			{
				CubicCoeficients CubicCoeficientsStruct = default(CubicCoeficients);

				int numPackPos = numPacks * 69;
				if (numPacks == 0)
				{
					uint LatAux = BitConverter.ToUInt32(Buff, 7);
					OffsetLLA.Latitude = LatAux / 1E+07 - 90.0;

					uint LongAux = BitConverter.ToUInt32(Buff, 11);
					OffsetLLA.Longitude = LongAux / 1E+07 - 180.0;

					uint AltiAux = BitConverter.ToUInt32(Buff, 15);
					OffsetLLA.Altitude = AltiAux / 1000.0 - 2000000.0;
				}
				else
				{
					for (int j = 0; j < 8; j++)
					{
						uint data = BitConverter.ToUInt32(Buff, numPackPos + 5 + j * 8);
						uint sign = 3u & data;
						data >>= 2;
						uint decimales = BitConverter.ToUInt32(Buff, numPackPos + 5 + j * 8 + 4);
						double num = (double)decimales / 4.211081216E+09;
						num = data + num;
						if (sign == 0)
						{
							num *= -1.0;
						}
						switch (j)
						{
							case 0:
								CubicCoeficientsStruct.XCubic = num;
								break;
							case 1:
								CubicCoeficientsStruct.XQuadratic = num;
								break;
							case 2:
								CubicCoeficientsStruct.XLinear = num;
								break;
							case 3:
								CubicCoeficientsStruct.XConstant = num;
								break;
							case 4:
								CubicCoeficientsStruct.YCubic = num;
								break;
							case 5:
								CubicCoeficientsStruct.YQuadratic = num;
								break;
							case 6:
								CubicCoeficientsStruct.YLinear = num;
								break;
							case 7:
								CubicCoeficientsStruct.YConstant = num;
								break;
						}
					}
					GeneralCoeficients.Add(CubicCoeficientsStruct);
				}
			}
		}

		/// <summary>
		/// Loads a file, checks it, and returns its segments sampled at 10 points each, shifted by
		/// the offset between the file's reference and NewRef. On a read, size or continuity
		/// failure, IsValid is false and null is returned. The first and last segments are included
		/// only when ReturnInitEndLines is true; with a single segment, that segment counts as
		/// both.
		/// </summary>
		public static CPointD[] GetCurveFromFileD(string FileFull, int PointsPerPortion, GnssUtils.LLApointD NewRef, bool ReturnInitEndLines, out bool IsValid)
		{
			var listPixelPointDTemp = new List<CPointD>();

			CalcCubicCoeficientsFromFile(FileFull);
			listPixelPointDTemp.Clear();
			bool first = true;

			IsValid = true;
			// Short-circuiting checks the status flags first, so a failed load is never validated
			// against stale segments.
			if (Status.ErrorBufferNull || Status.ErrorSizeWrong || IsValidFunction(GeneralCoeficients) == false)
			{
				IsValid = false;
				return null;
			}

			int cnt = 0;
			foreach (CubicCoeficients excpline in GeneralCoeficients)
			{
				cnt += 1;
				// Example with three segments: false yields the middle segment's 10 points, and
				// true yields 10 + 9 + 9 = 28, because each included segment after the first drops
				// its start point, which repeats the previous end.
				if (cnt == 1 || cnt == GeneralCoeficients.Count)
				{
					if (ReturnInitEndLines)
					{
						listPixelPointDTemp.AddRange(CalcPointsFromCoeficients(excpline, 10, first));
						if (first)
						{
							first = false;
						}
					}
				}
				else
				{
					listPixelPointDTemp.AddRange(CalcPointsFromCoeficients(excpline, 10, first));
					if (first)
					{
						first = false;
					}
				}
			}

			// CalcCoorFromLL2NED_Func shifts the array in place and returns that same array.
			return CalcCoorFromLL2NED_Func(listPixelPointDTemp.ToArray(), NewRef);
		}

		/// <summary>
		/// Selects and samples segments as GetCurveFromFileD does; only the final conversion
		/// differs, producing single-precision points.
		/// </summary>
		public static CPointF[] GetCurveFromFileF(string FileFull, int PointsPerPortion, GnssUtils.LLApointD NewRef, bool ReturnInitEndLines, out bool IsValid)
		{
			var listPixelPointDTemp = new List<CPointD>();

			CalcCubicCoeficientsFromFile(FileFull);
			listPixelPointDTemp.Clear();
			bool first = true;

			IsValid = true;
			if (Status.ErrorBufferNull || Status.ErrorSizeWrong || IsValidFunction(GeneralCoeficients) == false)
			{
				IsValid = false;
				return null;
			}

			int cnt = 0;
			foreach (CubicCoeficients excpline in GeneralCoeficients)
			{
				cnt += 1;
				if (cnt == 1 || cnt == GeneralCoeficients.Count)
				{
					if (ReturnInitEndLines)
					{
						listPixelPointDTemp.AddRange(CalcPointsFromCoeficients(excpline, 10, first));
						if (first)
						{
							first = false;
						}
					}
				}
				else
				{
					listPixelPointDTemp.AddRange(CalcPointsFromCoeficients(excpline, 10, first));
					if (first)
					{
						first = false;
					}
				}
			}

			return CalcCoorFromLL2NED_Funcf(listPixelPointDTemp.ToArray(), NewRef);
		}

		/// <summary>
		/// Samples each segment only at t = 0 and t = 1, and fails when any segment starts more
		/// than 10 units, in X or in Y, from where the previous one ends. Example: an end at (100,
		/// 50) followed by a start at (105, 61) fails on Y. The first segment is compared with
		/// itself, and an empty list is valid.
		/// </summary>
		public static bool IsValidFunction(List<CubicCoeficients> coeficients)
		{
			double last_x = 0;
			double last_y = 0;
			bool first_in = true;

			foreach (CubicCoeficients coef in coeficients)
			{
				List<CPointD> points = CalcPointsFromCoeficients(coef, 2, first: true);
				if (first_in)
				{
					first_in = false;
					last_x = points[0].X;
					last_y = points[0].Y;
				}

				if (Math.Abs(last_x - points[0].X) > 10.0 || Math.Abs(last_y - points[0].Y) > 10.0)
				{
					return false;
				}

				last_x = points.Last().X;
				last_y = points.Last().Y;
			}

			return true;
		}

		/// <summary>
		/// After this check, the loaded segments and reference stay in the shared state for later
		/// calls, as with any load.
		/// </summary>
		public static bool IsValidFunction(byte[] BuffFull)
		{
			double last_x = 0;
			double last_y = 0;
			bool first_in = true;

			// The buffer is loaded before the check. If loading fails, the buffer is reported
			// as invalid.
			CalcCubicCoeficientsFromBuffer(BuffFull);
			if (Status.ErrorBufferNull || Status.ErrorSizeWrong)
			{
				return false;
			}
			foreach (CubicCoeficients coef in GeneralCoeficients)
			{
				List<CPointD> points = CalcPointsFromCoeficients(coef, 2, first: true);
				if (first_in)
				{
					first_in = false;
					last_x = points[0].X;
					last_y = points[0].Y;
				}

				if (Math.Abs(last_x - points[0].X) > 10.0 || Math.Abs(last_y - points[0].Y) > 10.0)
				{
					return false;
				}

				last_x = points.Last().X;
				last_y = points.Last().Y;
			}

			return true;
		}

		/// <summary>
		/// Evaluates both cubics at evenly spaced t from 0 to 1 and returns the points; the callers
		/// here pass 2 or 10. When first is false, the t = 0 point is removed so that joined
		/// segments do not repeat their shared point.
		/// </summary>
		private static List<CPointD> CalcPointsFromCoeficients(CubicCoeficients coeficient, int pointsCount, bool first)
		{
			var listPixelPointD = new List<CPointD>();
			double a = coeficient.XCubic;
			double b = coeficient.XQuadratic;
			double c = coeficient.XLinear;
			double d = coeficient.XConstant;
			double A = coeficient.YCubic;
			double B = coeficient.YQuadratic;
			double C = coeficient.YLinear;
			double D = coeficient.YConstant;

			listPixelPointD.Clear();
			// The step 1/(pointsCount - 1) is added repeatedly, so rounding can push the last t
			// just past 1.0 and end the loop one point short.
			for (double i = 0.0; i <= 1.0; i += 1.0 / (double)(pointsCount - 1))
			{
				double X2 = a * (double)Math.Pow(i, 3.0) + b * (double)Math.Pow(i, 2.0) + c * i + d;
				double Y2 = A * (double)Math.Pow(i, 3.0) + B * (double)Math.Pow(i, 2.0) + C * i + D;
				listPixelPointD.Add(new CPointD(X2, Y2));
			}

			// Appends the t = 1 point, where each cubic equals the sum of its four coefficients,
			// whenever the loop stopped short.
			if (listPixelPointD.Count < pointsCount)
			{
				listPixelPointD.Add(new CPointD(a + b + c + d, A + B + C + D));
			}

			if (!first)
			{
				listPixelPointD.RemoveAt(0);
			}

			return listPixelPointD;
		}

		/// <summary>
		/// Gets the offset between NewRef and OffsetLLA from GnssUtils.LLAtoNED_LLAref, subtracts
		/// it from every point, and returns the same array modified in place.
		/// </summary>
		private static CPointD[] CalcCoorFromLL2NED_Func(CPointD[] Points, GnssUtils.LLApointD NewRef)
		{
			_GnssUtils.GnssUtils.pointD xymm = GnssUtils.LLAtoNED_LLAref(NewRef, OffsetLLA);
			for (int numpt = 0; numpt < Points.Length; numpt++)
			{
				// CorrectRefModeMatu subtracts x from X and y from Y, and the default
				// CorrectRefModeMaxX subtracts y from X and x from Y.
				if (ConfClass1 == ConfClass.CorrectRefModeMatu)
				{
					CPointD[] array = Points;
					int num = numpt;
					array[num].X -= xymm.x;
					CPointD[] array2 = Points;
					int num2 = numpt;
					array2[num2].Y -= xymm.y;
				}
				else
				{
					CPointD[] array3 = Points;
					int num3 = numpt;
					array3[num3].X -= xymm.y;
					CPointD[] array4 = Points;
					int num4 = numpt;
					array4[num4].Y -= xymm.x;
				}
			}
			return Points;
		}

		/// <summary>
		/// Applies the same shift as CalcCoorFromLL2NED_Func but writes into a new single-precision
		/// array and leaves the input untouched.
		/// </summary>
		private static CPointF[] CalcCoorFromLL2NED_Funcf(CPointD[] points, GnssUtils.LLApointD newRef)
		{
			var xymm = new CPointF[points.Length];
			_GnssUtils.GnssUtils.pointD nedOffset = GnssUtils.LLAtoNED_LLAref(newRef, OffsetLLA);

			for (int i = 0; i < points.Length; i++)
			{
				if (ConfClass1 == ConfClass.CorrectRefModeMatu)
				{
					// The subtraction runs in double before the cast, so narrowing to float
					// happens only after the offset is removed.
					xymm[i].X = (float)(points[i].X - nedOffset.x);
					xymm[i].Y = (float)(points[i].Y - nedOffset.y);
				}
				else
				{
					xymm[i].X = (float)(points[i].X - nedOffset.y);
					xymm[i].Y = (float)(points[i].Y - nedOffset.x);
				}
			}

			return xymm;
		}
	}
}
