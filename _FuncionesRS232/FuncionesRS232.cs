using System;
using System.Globalization;

namespace _FuncionesRS232
{
    // Checksums and bit helpers of the serial protocols (seed module, section module, GPS, licence
    // programmer). The checksum is the one LicenseMax computed in its own private functions.
    public static class CFuncionesRS232
    {
        // XOR of the characters after the '$' (NMEA) or '*' (licence programmer) that opens the
        // frame, up to the next '*', or to the end when there is none (some frames are sent
        // without '*'; seed-module requests such as "PM" have no opening character).
        // Two uppercase hex digits, without '*'.
        public static string ChecksumNMEAGenerar(string Str)
        {
            byte bCheckSum = 0;
            int i = Str.Length > 0 && (Str[0] == '$' || Str[0] == '*') ? 1 : 0;
            while (i < Str.Length && Str[i] != '*')
            {
                bCheckSum = (byte)(bCheckSum ^ Str[i]);
                i++;
            }
            return string.Format("{0:X02}", bCheckSum);
        }

        // The checksum a received frame carries: the two hex digits after its first '*'.
        public static byte ChecksumNMEAExtract(string Str)
        {
            string[] StrAux = Str.Split('*');
            return byte.Parse(StrAux[1].Substring(0, 2), NumberStyles.HexNumber);
        }

        public static bool IsBitSet(int Value, int Bit)
        {
            return (Value & (1 << Bit)) != 0;
        }

        public static void BitSet(ref byte Value, int Bit)
        {
            Value = (byte)(Value | (1 << Bit));
        }

        public static void BitClear(ref byte Value, int Bit)
        {
            Value = (byte)(Value & ~(1 << Bit));
        }
    }
}
