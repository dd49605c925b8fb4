/*
 * Value-to-text conversions wrap one native call in a delegate and hand it to Text, which supplies
 * the output buffer and turns the native status into a string. Text-to-value conversions parse
 * into a local and copy it into the caller's ref or array only when the native status is 0, then
 * return that status. Number values travel as raw byte arrays laid out as tagCTNUMBER.
 */
namespace TorraTra.Isam
{
    using System;

    /// <summary>
    /// Conversions between the engine's date, time, time stamp, money, currency and number values
    /// and their text, through the converter natives. Dates are month/day/year (mm/dd/yyyy) and
    /// times hours:minutes:seconds, as the editors expect them.
    /// </summary>
    public partial class Converters
    {
        public const int DATE_MDCY = 1;
        public const int TIME_HMS = 1;

        /// <summary>
        /// Receives the output buffer and its length in bytes, and returns the native status, where
        /// 0 means success.
        /// </summary>
        private unsafe delegate short ToText(sbyte* pStr, Int32 size);

        private static unsafe string Text(ToText convert)
        {
            // 64 bytes is the whole space any conversion gets, and text.Length passes that limit
            // to the native call.
            byte[] text = new byte[64];
            short ret;
            fixed (byte* p = text)
            {
                ret = convert((sbyte*)p, text.Length);
            }
            // Any non-zero status gives "", so a caller cannot tell a failed conversion from an
            // empty result.
            return ret == 0 ? ByteArrayToString(text) : "";
        }

        public static unsafe string ConvertDateToString(UInt32 date)
        {
            return Text(delegate(sbyte* p, int size) { return ctdbDateToString(date, DATE_MDCY, p, size); });
        }

        public static unsafe string ConvertTimeToString(UInt32 time)
        {
            return Text(delegate(sbyte* p, int size) { return ctdbTimeToString(time, TIME_HMS, p, size); });
        }

        public static unsafe string ConvertTimesToString(Double times)
        {
            return Text(delegate(sbyte* p, int size) { return ctdbDateTimeToString(times, DATE_MDCY, TIME_HMS, p, size); });
        }

        public static unsafe string ConvertMoneyToString(Int32 money)
        {
            return Text(delegate(sbyte* p, int size) { return ctdbMoneyToString(money, p, size); });
        }

        public static unsafe string ConvertCurrencyToString(Int64 currency)
        {
            return Text(delegate(sbyte* p, int size) { return ctdbCurrencyToString(currency, p, size); });
        }

        /// <summary>
        /// number holds the engine's number value (at least its 20 bytes are read when longer).
        /// </summary>
        public static unsafe string ConvertNumberToString(byte[] number)
        {
            // Copying into a buffer of exactly the struct size keeps the native read inside
            // managed memory, so a shorter caller array is padded with zeros instead of being
            // overrun.
            byte[] n = new byte[sizeof(tagCTNUMBER)];
            Array.Copy(number, n, Math.Min(number.Length, n.Length));
            // n is pinned only for the duration of the native call inside the delegate.
            return Text(delegate(sbyte* p, int size) { fixed (byte* q = n) return ctdbNumberToString((tagCTNUMBER*)q, p, size); });
        }

        public static unsafe int ConvertStringToDate(string value, ref UInt32 date)
        {
            UInt32 d = 0;
            short ret = ctdbStringToDate(value, DATE_MDCY, &d);
            // On failure the caller's date keeps its previous value.
            if (ret == 0) date = d;
            return ret;
        }

        public static unsafe int ConvertStringToTime(string value, ref UInt32 time)
        {
            UInt32 t = 0;
            short ret = ctdbStringToTime(value, TIME_HMS, &t);
            if (ret == 0) time = t;
            return ret;
        }

        public static unsafe int ConvertStringToDateTime(string value, ref Double times)
        {
            Double t = 0;
            short ret = ctdbStringToDateTime(value, &t, DATE_MDCY, TIME_HMS);
            if (ret == 0) times = t;
            return ret;
        }

        public static unsafe int ConvertStringToCurrency(string value, ref Int64 currency)
        {
            Int64 c = 0;
            short ret = ctdbStringToCurrency(value, &c);
            if (ret == 0) currency = c;
            return ret;
        }

        /// <summary>
        /// Writes the engine's number value for the text into number (as many bytes as fit).
        /// </summary>
        public static unsafe int ConvertStringToNumber(string value, byte[] number)
        {
            tagCTNUMBER n;
            byte* q = (byte*)&n;
            // The struct is zeroed first, so any bytes the parser leaves unwritten read as zero.
            for (int i = 0; i < sizeof(tagCTNUMBER); i++) q[i] = 0;
            short ret = ctdbStringToNumber(value, &n);
            if (ret == 0)
                for (int i = 0; i < number.Length && i < sizeof(tagCTNUMBER); i++) number[i] = q[i];
            return ret;
        }
    }
}
