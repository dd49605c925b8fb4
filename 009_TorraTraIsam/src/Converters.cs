/*
 * Declares cdecl bindings into the native library that convert currency, money, number, date, time
 * and date-time values to and from text. It also offers a managed helper that turns a
 * zero-terminated byte buffer into a string. The helper scans from a start index to the first zero
 * byte, or to the end of the buffer, and decodes only the bytes before that point with the shared
 * ISO-8859-1 encoding.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace TorraTra.Isam
{
	public class Converters
	{
		/// <summary>
		/// Each ToString binding writes its text into a caller-supplied sbyte buffer, whose
		/// capacity in bytes is passed as size, and returns an Int16 code.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("ctreestd.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern unsafe Int16 ctdbCurrencyToString(Int64 Number, sbyte* pStr, Int32 size);

		[System.Runtime.InteropServices.DllImport("ctreestd.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern unsafe Int16 ctdbMoneyToString(Int32 Number, sbyte* pStr, Int32 size);

		[System.Runtime.InteropServices.DllImport("ctreestd.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern unsafe Int16 ctdbNumberToString(TorraTra.Isam.tagCTNUMBER* pNumber, sbyte* pStr, Int32 size);

		[System.Runtime.InteropServices.DllImport("ctreestd.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern unsafe Int16 ctdbDateToString(UInt32 date, Int32 datetype, sbyte* pStr, Int32 size);

		[System.Runtime.InteropServices.DllImport("ctreestd.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern unsafe Int16 ctdbTimeToString(UInt32 time, Int32 timetype, sbyte* pStr, Int32 size);

		[System.Runtime.InteropServices.DllImport("ctreestd.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern unsafe Int16 ctdbDateTimeToString(Double times, Int32 datetype, Int32 timetype, sbyte* pStr, Int32 size);

		/// <summary>
		/// Each StringTo binding marshals the managed string as an ANSI LPStr and writes the parsed
		/// value through the pointer it receives.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("ctreestd.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern unsafe Int16 ctdbStringToMoney([MarshalAs(UnmanagedType.LPStr)]String Value, Int32* Number);

		[System.Runtime.InteropServices.DllImport("ctreestd.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        //get back a ctonumber based on string
        private static extern unsafe Int16 ctdbStringToNumber([MarshalAs(UnmanagedType.LPStr)]String Value, TorraTra.Isam.tagCTNUMBER* pNumber);

		[System.Runtime.InteropServices.DllImport("ctreestd.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern unsafe Int16 ctdbStringToCurrency([MarshalAs(UnmanagedType.LPStr)]String Value, Int64* Number);

		[System.Runtime.InteropServices.DllImport("ctreestd.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern unsafe Int16 ctdbStringToDate([MarshalAs(UnmanagedType.LPStr)]String Value, Int32 datetype, UInt32* date);

		[System.Runtime.InteropServices.DllImport("ctreestd.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern unsafe Int16 ctdbStringToTime([MarshalAs(UnmanagedType.LPStr)]String Value, Int32 datetype, UInt32* time);

		[System.Runtime.InteropServices.DllImport("ctreestd.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern unsafe Int16 ctdbStringToDateTime([MarshalAs(UnmanagedType.LPStr)]String Value, Double* datetime, Int32 datetype, Int32 timetype);

		/// <summary>
		/// ISO-8859-1 maps each byte 0 to 255 to the character with the same code, so decoding
		/// never fails and yields exactly one character per byte.
		/// </summary>
		static Encoding iso = Encoding.GetEncoding( 28591 /*"iso-8859-1"*/ );


        /// <summary>
        /// Static Function to convert a zero-terminated Byte Array to String,
        /// decoded as ISO-8859-1.
        /// </summary>
        /// <param name="Buffer">
        /// A byte buffer.  Iso is typically used when retrieving strings directly from
        /// the server.
        /// </param>
        /// <param name="StartIndex">
        /// Starting position.
        /// </param>
        /// <returns>
        /// String converted from data in the byte array.
        /// </returns>
        public static String ByteArrayToString(byte[] Buffer, int StartIndex)
        {
            // Pos ends at the terminator or at Buffer.Length, so Pos - StartIndex is the number of
            // bytes to decode. A null Buffer throws here, and a negative StartIndex throws at the
            // first index read.
            int Pos = StartIndex;
            int maxLength = Buffer.Length;

            // When StartIndex equals Buffer.Length, the scan is skipped and an empty string comes
            // back. A StartIndex past the end makes GetString throw.
            if (StartIndex < maxLength)
            {
                while (Buffer[Pos] != 0)
                {
                    Pos = Pos + 1;
                    // The check stops the scan before it reads Buffer[Length] when no zero byte is
                    // present; the rest of the buffer is then decoded whole.
                    if (Pos >= maxLength) break;
                }
            }
            // Worked example: for {0x41, 0x42, 0x00, 0x43} and start 0, Pos stops at 2 and the
            // result is "AB". The terminator is never part of the string.
            return iso.GetString(Buffer, StartIndex, Pos - StartIndex);
        }

        public static String ByteArrayToString( byte[] Buffer )
        {
            // Decodes from the first byte up to the first zero byte.
            return ByteArrayToString( Buffer, 0 );
        }

	}
}
