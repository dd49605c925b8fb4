/*
 * Holds one typed SQL value and moves it between the wire and .NET types. Read decodes a value
 * from an FcStream according to a host type and stores it in m_data. Write encodes it back using
 * the same field layouts. The Get methods switch on that host type to convert the stored object,
 * turning format and overflow failures into FcSqlException codes. Numeric and Money values are
 * kept either as a decimal or as an sbyte array plus a length, and are turned into text through
 * FcSqlPacket.ConvNumToString. The host type must be set, by constructor, HostType or Read, before
 * any conversion means anything.
 */
using System;
using System.Text;
using System.Globalization;

namespace Veltalin.SqlClient.Common
{
    /// <summary>
    /// An encapsulation to the datatype and data value
    /// </summary>

    internal sealed class FcValue
    {
        /// <summary>
        /// The stored value, whose runtime type depends on m_hostType: int, short or sbyte for the
        /// integer types, long, float, double, decimal or sbyte array for Numeric and Money, bool,
        /// string, byte array, DateTime or TimeSpan. Null means SQL NULL.
        /// </summary>
        private object m_data;
        /// <summary>
        /// Length that goes with an sbyte-array Numeric or Money value. Only the Numeric and Money
        /// case of Read sets it, so it stays 0 for values built by a constructor.
        /// </summary>
        private int m_length;

        /// <summary>
        /// Second copy of the value for the long types, read only by GetInputStream. Read never
        /// sets it, and the Data setter leaves it alone.
        /// </summary>
        private object m_longData;
        /// <summary>
        /// Selects the branch taken in every conversion, Write and Read(FcStream). The
        /// parameterless constructor leaves it Unknown.
        /// </summary>
        private FcSqlType m_hostType;

        internal object LongData
        {
            get { return m_longData; }
            set { m_longData = value; }
        }

        /// <summary>
        /// For Numeric and Money, the getter returns GetDecimal() rather than the raw object, so
        /// callers see a decimal even when m_data holds packed bytes. A NULL value of those types
        /// reads as 0 here, not null.
        /// </summary>
        internal object Data
        {
            get
            {
                if (m_hostType == FcSqlType.Numeric || m_hostType == FcSqlType.Money)
                    return GetDecimal();

                return m_data;
            }

            set { m_data = value; }
        }
        /// <summary>
        /// Set-only. Changing it reinterprets the existing m_data without converting it, so the new
        /// type must match what m_data actually holds or the casts in the getters and Write fail.
        /// </summary>
        internal FcSqlType HostType
        {
            set { m_hostType = value; }
        }

        /// <summary>
        /// Constructor of FcValue, init HostType.
        /// </summary>
        public FcValue()
        {
            // With Unknown as the type, Read(FcStream) falls to the default case and throws, so
            // HostType must be assigned before that overload is used.
            m_hostType = FcSqlType.Unknown;
        }

        /// <summary>
        /// Constructor of FcValue, init HostType with the giving data and type.
        /// </summary>
        /// <param name="data">the object to be created</param>
        /// <param name="type">the data type of the giving object</param>
        public FcValue(object data, FcSqlType type)
        {
            m_data = data;
            // For the long types the same reference goes into both m_data and m_longData, so
            // GetInputStream can stream the value the caller passed in.
            if (type == FcSqlType.LVarChar || type == FcSqlType.LVarBinary
                || type == FcSqlType.Clob || type == FcSqlType.Blob)
                m_longData = data;
            m_hostType = type;
        }

        /// <summary>
        /// Return if the internal data is null
        /// </summary>
        public bool IsNull()
        {
            return m_data == null;
        }

        /// <summary>
        /// Getters return 0, false or an empty date or time on NULL. Callers that must tell NULL
        /// apart from a real zero call this, or IsNull, first.
        /// </summary>
        internal void CheckForNull()
        {
            if (IsNull())
                throw new FcSqlException("NULL value");
        }

        /// <summary>
        /// Set interal data to null
        /// </summary>
        public void MakeNull()
        {
            // The host type is kept, so the value can be read or written again as a typed NULL of
            // the same kind.
            m_data = null;
            m_longData = null;
        }

        /// <summary>
        /// Get the interal data as a string of the scale provided
        /// </summary>
        public string GetString(int scale)
        {
            // NULL yields a null string here, unlike the numeric getters, which yield 0.
            if (IsNull())
                return null;

            string str = null;
            switch (m_hostType)
            {
                case FcSqlType.Binary:
                case FcSqlType.VarBinary:
                    {
                        // Each byte becomes two lowercase hex digits, high nibble first. For
                        // example, 171 gives 'a' (171 >> 4 = 10) followed by 'b' (171 & 0xf = 11).
                        byte[] a = (byte[])m_data;
                        int len = a.Length;
                        String hex = "0123456789abcdef";
                        char[] data = new char[len * 2];
                        for (int i = 0; i < len; i++)
                        {
                            data[i * 2] = hex[(a[i] >> 4) & 0xf];
                            data[i * 2 + 1] = hex[a[i] & 0xf];
                        }
                        str = new String(data);
                    } break;
                case FcSqlType.Float:
                    // "G" with the invariant culture always uses '.' as the decimal separator,
                    // whatever the thread culture.
                    str = ((double)m_data).ToString("G", System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case FcSqlType.SmallFloat:
                    str = ((float)m_data).ToString("G", System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case FcSqlType.Date:
                    {
                        DateTime date = (DateTime)m_data;
                        // The invariant "d" pattern gives month/day/year with a four-digit year
                        // and no time part.
                        str = date.ToString("d", CultureInfo.InvariantCulture);
                    } break;
                case FcSqlType.Time:
                    {
                        TimeSpan time = ((TimeSpan)m_data);
                        // Only the hour, minute, second and millisecond components are printed, so
                        // any whole days in the TimeSpan are dropped. 10 h 5 m 30 s 7 ms prints as
                        // 10:05:30.007.
                        string t = time.Hours.ToString("00") + ":" + time.Minutes.ToString("00")
                            + ":" + time.Seconds.ToString("00") + "." + time.Milliseconds.ToString("000");
                        str = t;
                    } break;
                case FcSqlType.TimeStamp:
                    {
                        DateTime time = (DateTime)m_data;
                        // The timestamp text is the invariant short date followed by a 24-hour
                        // time with milliseconds, built in two steps from the same DateTime.
                        str = time.ToString("d", CultureInfo.InvariantCulture);
                        str += ((DateTime)m_data).ToString(" HH:mm:ss.fff", CultureInfo.InvariantCulture);

                    } break;
                case FcSqlType.Numeric:
                case FcSqlType.Money:
                    // The scale only affects the packed-byte form; a decimal value ignores it (see
                    // GetNumericAsString(int)).
                    str = GetNumericAsString(scale);
                    break;
                case FcSqlType.SmallInt:
                case FcSqlType.Integer:
                case FcSqlType.TinyInt:
                default://Convert clob to string
                    // Integer, text and any other type with no case of its own fall through to an
                    // invariant-culture Convert.ToString of the stored object.
                    str = Convert.ToString(m_data, CultureInfo.InvariantCulture);
                    break;
            }

            return str;
        }

        /// <summary>
        /// Get the interal data as a byte array
        /// </summary>
        public byte[] GetBytes()
        {
            // NULL returns null rather than an empty array.
            if (IsNull())
                return null;

            byte[] arr = null;
            switch (m_hostType)
            {
                case FcSqlType.Char:
                case FcSqlType.VarChar:
                    // Encoding.ASCII replaces any character above 127 with '?', so non-ASCII text
                    // does not round-trip through this path.
                    return Encoding.ASCII.GetBytes(Convert.ToString(m_data, CultureInfo.InvariantCulture));
                case FcSqlType.Numeric:
                case FcSqlType.Money:
                case FcSqlType.Binary:
                case FcSqlType.LVarBinary:
                case FcSqlType.Blob:
                case FcSqlType.VarBinary:
                    // The stored array is returned directly, not copied, so changes by the caller
                    // show up in this value.
                    arr = (byte[])m_data;
                    break;
                default:
                    // This call always throws, so arr is never returned as null for an unsupported
                    // type.
                    ReportInvalidConvError(m_hostType, FcSqlType.Binary);
                    break;
            }

            return arr;
        }

        /// <summary>
        /// Get the internal data as a decimal
        /// </summary>
        public decimal GetDecimal()
        {
            // NULL maps to 0 rather than throwing; use IsNull to tell the two apart.
            if (IsNull())
                return new decimal(0);

            try
            {
                switch (m_hostType)
                {
                    case FcSqlType.Char:
                    case FcSqlType.SmallInt:
                    case FcSqlType.Integer:
                    case FcSqlType.SmallFloat:// changed to keep cast op same as C#
                    case FcSqlType.Float:
                    case FcSqlType.Date:
                    case FcSqlType.Time:
                    case FcSqlType.TimeStamp:
                    case FcSqlType.TinyInt:
                    case FcSqlType.BigInt:
                    case FcSqlType.VarChar:
                        // Strings are parsed with invariant rules, so "1.5" parses but "1,5"
                        // raises a FormatException, reported as JDBC_ERR_INVNUMBER.
                        return Convert.ToDecimal(m_data, CultureInfo.InvariantCulture);
                    case FcSqlType.Numeric:
                    case FcSqlType.Money:
                        // Numeric and Money go through text so that both the decimal form and the
                        // packed sbyte-array form convert the same way.
                        return Convert.ToDecimal(GetNumericAsString(), CultureInfo.InvariantCulture);
                    case FcSqlType.Bit:
                        // Bit is handled explicitly, mapping true to 1 and false to 0.
                        if ((bool)m_data == true)
                            return (decimal)1.0;
                        else
                            return (decimal)0.0;
                    default:
                        ReportInvalidConvError(m_hostType, FcSqlType.BigInt);
                        return (decimal)0.0;
                }
            }
            catch (FormatException)
            {
                // The three handlers turn .NET conversion failures into driver error codes, so
                // callers only need to catch FcSqlException.
                throw new FcSqlException(FcError.JDBC_ERR_INVNUMBER);
            }
            catch (OverflowException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
            }
            catch (FcSqlException)
            {
                // Any FcSqlException inside the try, including the one from
                // ReportInvalidConvError, is rethrown with the JDBC_ERR_OVERFLOW code, so an
                // unsupported source type surfaces here as an overflow.
                throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
            }
        }

        /// <summary>
        /// Get the interal data as a long
        /// </summary>
        public long GetLong()
        {
            if (IsNull())
                return (Int64)0;

            try
            {
                switch (m_hostType)
                {
                    case FcSqlType.SmallInt:
                    case FcSqlType.Integer:
                    case FcSqlType.Date:
                    case FcSqlType.Time:
                    case FcSqlType.TimeStamp:
                    case FcSqlType.TinyInt:
                    case FcSqlType.BigInt:
                        return Convert.ToInt64(m_data, CultureInfo.InvariantCulture);
                    case FcSqlType.SmallFloat:
                        // Float values are rounded to the nearest integer with ties going to even,
                        // so 2.5 gives 2 and 3.5 gives 4, rather than being truncated.
                        return Convert.ToInt64((float)m_data, CultureInfo.InvariantCulture);
                    case FcSqlType.Float:
                        return Convert.ToInt64((double)m_data, CultureInfo.InvariantCulture);
                    case FcSqlType.Numeric:
                    case FcSqlType.Money:
                        // The numeric text must be a plain integer. A value such as "12.5" makes
                        // Convert.ToInt64 throw FormatException, which becomes JDBC_ERR_INVNUMBER,
                        // so fractional numerics cannot be read as long.
                        return Convert.ToInt64(GetNumericAsString(), CultureInfo.InvariantCulture);
                    case FcSqlType.Bit:
                        if ((bool)m_data == true)
                            return 1;
                        else
                            return 0;
                    case FcSqlType.Char:
                    case FcSqlType.VarChar:
                        // Text is parsed with invariant rules and must be an integer literal
                        // within the long range.
                        return Convert.ToInt64((String)m_data, CultureInfo.InvariantCulture);
                    default:
                        ReportInvalidConvError(m_hostType, FcSqlType.BigInt);
                        return (long)0.0;
                }
            }
            catch (FormatException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_INVNUMBER);
            }
            catch (OverflowException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
            }
        }
        /// <summary>
        /// Like GetLong, but the result must fit in 32 bits. Bit goes through Convert, where true
        /// gives 1, and float types round with ties to even.
        /// </summary>
        public int GetInteger()
        {
            if (IsNull())
                return 0;

            try
            {
                switch (m_hostType)
                {
                    case FcSqlType.Char:
                    case FcSqlType.SmallInt:
                    case FcSqlType.Integer:
                    case FcSqlType.SmallFloat:// changed to keep cast op same as C#
                    case FcSqlType.Float:
                    case FcSqlType.Date:
                    case FcSqlType.Time:
                    case FcSqlType.TimeStamp:
                    case FcSqlType.TinyInt:
                    case FcSqlType.Bit:
                    case FcSqlType.BigInt:
                    case FcSqlType.VarChar:
                        // A BigInt above int.MaxValue, such as 3000000000, raises an
                        // OverflowException, reported as JDBC_ERR_OVERFLOW.
                        return Convert.ToInt32(m_data, CultureInfo.InvariantCulture);
                    case FcSqlType.Numeric:
                    case FcSqlType.Money:
                        // As in GetLong, the numeric text must contain no fractional part, or the
                        // parse fails with JDBC_ERR_INVNUMBER.
                        return Convert.ToInt32(GetNumericAsString(), CultureInfo.InvariantCulture);
                    default:
                        ReportInvalidConvError(m_hostType, FcSqlType.Integer);
                        return 0;
                }
            }
            catch (FormatException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_INVNUMBER);
            }
            catch (OverflowException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
            }
        }
        /// <summary>
        /// Every type except the binary ones is handed straight to Convert.ToInt16. For example, an
        /// Integer value of 40000 exceeds the short range and is reported as JDBC_ERR_OVERFLOW.
        /// </summary>
        public short GetShort()
        {
            if (IsNull())
                return 0;

            try
            {
                switch (m_hostType)
                {
                    case FcSqlType.Binary:
                    case FcSqlType.LVarBinary:
                    case FcSqlType.Blob:
                    case FcSqlType.VarBinary:
                        ReportInvalidConvError(m_hostType, FcSqlType.SmallInt);
                        return 0;

                    case FcSqlType.Numeric:
                    case FcSqlType.Money:
                        // Numeric and Money are converted through their text form, so fractional
                        // values fail to parse.
                        return Convert.ToInt16(GetNumericAsString(), CultureInfo.InvariantCulture);
                    default:
                        return
                            Convert.ToInt16(m_data, CultureInfo.InvariantCulture);
                }
            }
            catch (FormatException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_INVNUMBER);
            }
            catch (OverflowException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
            }
        }

        /// <summary>
        /// The result is a signed byte, so only -128 to 127 converts; an Integer value of 200
        /// overflows.
        /// </summary>
        public sbyte GetByte()
        {
            if (IsNull())
                return 0;

            try
            {
                switch (m_hostType)
                {
                    case FcSqlType.Binary:
                    case FcSqlType.LVarBinary:
                    case FcSqlType.Blob:
                    case FcSqlType.VarBinary:
                        ReportInvalidConvError(m_hostType, FcSqlType.TinyInt);
                        return 0;
                    default:
                        // Numeric and Money have no text path here, so they are passed to Convert
                        // as the stored object.
                        return
                            Convert.ToSByte(m_data, CultureInfo.InvariantCulture);
                }
            }

            catch (FormatException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_INVNUMBER);
            }
            catch (OverflowException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
            }

        }
        /// <summary>
        /// Numbers convert as nonzero is true. Strings must be "True" or "False", ignoring case;
        /// anything else is a FormatException, reported as JDBC_ERR_INVNUMBER.
        /// </summary>
        public bool GetBoolean()
        {
            if (IsNull())
                return false;

            try
            {
                switch (m_hostType)
                {
                    case FcSqlType.Binary:
                    case FcSqlType.LVarBinary:
                    case FcSqlType.Blob:
                    case FcSqlType.VarBinary:
                        ReportInvalidConvError(m_hostType, FcSqlType.Bit);
                        return false;
                    default:
                        return
                            Convert.ToBoolean(m_data, CultureInfo.InvariantCulture);
                }
            }

            catch (FormatException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_INVNUMBER);
            }
            catch (OverflowException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
            }

        }
        /// <summary>
        /// Double values outside the float range convert to infinity rather than overflowing.
        /// </summary>
        public float GetFloat()
        {
            if (IsNull())
                return 0;
            try
            {
                switch (m_hostType)
                {
                    case FcSqlType.Numeric:
                    case FcSqlType.Money:
                        // Numeric text is parsed as float, so precision beyond about seven
                        // significant digits is lost.
                        return Convert.ToSingle(GetNumericAsString(), CultureInfo.InvariantCulture);
                    case FcSqlType.Binary:
                    case FcSqlType.LVarBinary:
                    case FcSqlType.Blob:
                    case FcSqlType.VarBinary:
                        ReportInvalidConvError(m_hostType, FcSqlType.Bit);
                        return 0;
                    default:
                        return
                            Convert.ToSingle(m_data, CultureInfo.InvariantCulture);
                }
            }
            catch (FormatException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_INVNUMBER);
            }
            catch (OverflowException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
            }
        }
        public double GetDouble()
        {
            if (IsNull())
                return 0;
            try
            {
                switch (m_hostType)
                {
                    case FcSqlType.Numeric:
                    case FcSqlType.Money:
                        return Convert.ToDouble(GetNumericAsString(), CultureInfo.InvariantCulture);
                    case FcSqlType.Binary:
                    case FcSqlType.LVarBinary:
                    case FcSqlType.Blob:
                    case FcSqlType.VarBinary:
                        ReportInvalidConvError(m_hostType, FcSqlType.Bit);
                        return 0;
                    default:
                        return
                            Convert.ToDouble(m_data, CultureInfo.InvariantCulture);
                }
            }
            catch (FormatException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_INVNUMBER);
            }
            catch (OverflowException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
            }
        }
        /// <summary>
        /// Numeric source types are rejected up front. Text and Date values go through
        /// Convert.ToDateTime with invariant rules, and NULL returns the default DateTime, i.e.
        /// DateTime.MinValue.
        /// </summary>
        public DateTime GetDate()
        {
            if (IsNull())
                return new DateTime();

            switch (m_hostType)
            {
                case FcSqlType.Numeric:
                case FcSqlType.SmallInt:
                case FcSqlType.Integer:
                case FcSqlType.SmallFloat:
                case FcSqlType.Float:
                case FcSqlType.Money:
                case FcSqlType.TinyInt:
                case FcSqlType.Bit:
                case FcSqlType.BigInt:
                    ReportInvalidConvError(m_hostType, FcSqlType.Date);
                    break;

                case FcSqlType.Char:
                case FcSqlType.Date:
                case FcSqlType.VarChar:
                    {
                        try
                        {
                            // A Date value is returned as stored, while a Char or VarChar string
                            // is parsed with the invariant culture.
                            return
                                Convert.ToDateTime(m_data, CultureInfo.InvariantCulture);
                        }
                        catch (System.Exception) { }
                        // Any parse failure is swallowed and replaced with this single
                        // JDBC_ERR_NOTSUP error, so the original exception detail is not carried
                        // along.
                        throw new FcSqlException("Improper format of the date string", FcError.JDBC_ERR_NOTSUP);
                    }
                default:
                    ReportInvalidConvError(m_hostType, FcSqlType.Date);
                    break;
            }
            return new DateTime();
        }
        /// <summary>
        /// NULL returns TimeSpan.Zero.
        /// </summary>
        public TimeSpan GetTime()
        {
            if (IsNull())
                return new TimeSpan();

            switch (m_hostType)
            {
                case FcSqlType.Numeric:
                case FcSqlType.SmallInt:
                case FcSqlType.Integer:
                case FcSqlType.SmallFloat:
                case FcSqlType.Float:
                case FcSqlType.Money:
                case FcSqlType.TinyInt:
                case FcSqlType.Bit:
                case FcSqlType.BigInt:
                    ReportInvalidConvError(m_hostType, FcSqlType.Date);
                    break;

                case FcSqlType.Char:
                case FcSqlType.Time:
                case FcSqlType.VarChar:
                    {
                        try
                        {
                            // Text is parsed with TimeSpan.Parse; a value that is neither a string
                            // nor a TimeSpan fails the cast and ends in the error below.
                            if (m_data is string)
                                return TimeSpan.Parse((string)m_data, CultureInfo.InvariantCulture);
                            return (TimeSpan)m_data;
                        }
                        catch (System.Exception) { }
                        throw new FcSqlException("Improper format of the time string", FcError.JDBC_ERR_NOTSUP);
                    }
                default:
                    ReportInvalidConvError(m_hostType, FcSqlType.Time);
                    break;
            }
            return new TimeSpan();
        }

        /// <summary>
        /// Same rules as GetDate, but accepting TimeStamp instead of Date as the typed source.
        /// </summary>
        public DateTime GetTimeStamp()
        {
            if (IsNull())
                return new DateTime();

            switch (m_hostType)
            {
                case FcSqlType.Numeric:
                case FcSqlType.SmallInt:
                case FcSqlType.Integer:
                case FcSqlType.SmallFloat:
                case FcSqlType.Float:
                case FcSqlType.Money:
                case FcSqlType.TinyInt:
                case FcSqlType.Bit:
                case FcSqlType.BigInt:
                    ReportInvalidConvError(m_hostType, FcSqlType.Date);
                    break;

                case FcSqlType.Char:
                case FcSqlType.TimeStamp:
                case FcSqlType.VarChar:
                    {
                        try
                        {
                            return
                                Convert.ToDateTime(m_data, CultureInfo.InvariantCulture);
                        }
                        catch (System.Exception) { }
                        throw new FcSqlException("Improper format of the timestamp string", FcError.JDBC_ERR_NOTSUP);
                    }
                default:
                    ReportInvalidConvError(m_hostType, FcSqlType.TimeStamp);
                    break;
            }
            return new DateTime();
        }

        /// <summary>
        /// Only m_longData is consulted, so a value filled by Read, which sets only m_data, yields
        /// whatever LongData held before, or an empty stream if nothing was set.
        /// </summary>
        public FcStream GetInputStream()
        {
            if (m_longData == null)
                return new FcStream();
            if (m_hostType == FcSqlType.LVarBinary || m_hostType == FcSqlType.Blob)
                return new FcStream((byte[])m_longData);
            else
                return new FcStream((string)m_longData);

        }

        /// <summary>
        /// Always throws, so the return statements placed after its calls do not run.
        /// </summary>
        private void ReportInvalidConvError(FcSqlType fromType, FcSqlType toType)
        {
            throw new FcSqlException("Invalid conversion error from " +
                fromType + " to " + toType, FcError.JDBC_ERR_NOTSUP);
        }

        /// <summary>
        /// Serialize FcValue into the related FcSqlPacket based on the type infomation
        /// </summary>

        public void Write(FcStream dout)
        {
            // Each type has its own wire layout, matched field for field by Read. Types with no
            // case here, such as Unknown, write nothing and raise no error.
            try
            {
                switch (m_hostType)
                {
                    case FcSqlType.SmallInt:
                    case FcSqlType.Integer:
                    case FcSqlType.TinyInt:
                        // TinyInt, SmallInt and Integer all take a full int on the wire; Read
                        // narrows them back afterwards.
                        dout.Write(Convert.ToInt32(m_data));
                        break;

                    case FcSqlType.BigInt:
                        {
                            // A long is split into two ints, low half first. The >> binds tighter
                            // than &, so the mask applies to the shifted value. For example, -1
                            // writes -1 and then -1.
                            long dat = Convert.ToInt64(m_data);
                            dout.Write((int)dat);
                            dout.Write((int)(dat >> 32 & 0xFFFFFFFFL));
                            break;
                        }

                    case FcSqlType.SmallFloat:
                        dout.Write(Convert.ToSingle(m_data));
                        break;

                    case FcSqlType.Float:
                        dout.Write(Convert.ToDouble(m_data));
                        break;

                    case FcSqlType.Numeric:
                    case FcSqlType.Money:
                        if (IsCharType(m_hostType))
                        {
                            FcSqlPacket.WriteString(dout, m_data.ToString());
                        }
                        else if (m_data is sbyte[])
                        {
                            // Packed numeric bytes are turned back into text using the length
                            // saved by Read, and then written as a number.
                            string val = FcSqlPacket.ConvNumToString((sbyte[])m_data, m_length, -1);
                            FcSqlPacket.WriteNum(val, dout);
                        }
                        else
                        {
                            // A decimal or other non-array value is written through its
                            // invariant-culture text.
                            FcSqlPacket.WriteNum(Convert.ToString(m_data, CultureInfo.InvariantCulture), dout);
                        }
                        break;

                    case FcSqlType.Bit:
                        {
                            // A Bit is an int 1, then the boolean, then three zero bytes; Read
                            // skips the int and the three bytes in the same order.
                            dout.Write(1);
                            dout.Write(Convert.ToBoolean(m_data));
                            byte[] unuseddat = { 0, 0, 0 };
                            dout.Write(unuseddat, 0, 3);
                            break;
                        }

                    case FcSqlType.Char:
                    case FcSqlType.LVarChar:
                    case FcSqlType.VarChar:
                    case FcSqlType.Clob:
                        // The single-byte and long character types share the FcWriteUTF encoding.
                        FcSqlPacket.FcWriteUTF(dout, m_data.ToString());
                        break;

                    case FcSqlType.NChar:
                    case FcSqlType.NVarChar:
                    case FcSqlType.NCharCS:
                    case FcSqlType.NVarCharCS:
                        // The wide character types use WriteString instead of FcWriteUTF.
                        FcSqlPacket.WriteString(dout, m_data.ToString());
                        break;

                    case FcSqlType.Binary:
                    case FcSqlType.VarBinary:
                        {
                            // A non-array value is stored as the ASCII bytes of its invariant
                            // text, so characters above 127 become '?'.
                            byte[] dat = null;
                            if (m_data is byte[])
                                dat = (byte[])m_data;
                            else
                                dat = Encoding.ASCII.GetBytes(Convert.ToString(m_data, CultureInfo.InvariantCulture));

                            // The layout is the length, then the raw bytes, then zero padding up
                            // to a multiple of 4. A 5-byte value gets 3 padding bytes, and a
                            // 4-byte value gets none.
                            dout.Write(dat.Length);
                            byte[] prefix = { 0, 0, 0, 0 };
                            dout.Write(dat, 0, dat.Length);
                            int mod = dat.Length % 4;
                            if (mod > 0)
                                dout.Write(prefix, 0, 4 - mod);
                            break;
                        }

                        // these values are already wide strings
                    case FcSqlType.LVarBinary:
                    case FcSqlType.Blob:
                        FcSqlPacket.WriteString(dout, (string)m_data);
                        break;

                    case FcSqlType.Date:
                        {
                            if (IsCharType(m_hostType))
                            {
                                FcSqlPacket.WriteString(dout, (string)m_data);
                            }
                            else
                            {
                                DateTime date = (DateTime)m_data;
                                // The date is packed into one int as year in the upper 16 bits,
                                // then month and day in one byte each. Month 12 and day 31 give
                                // low bits of 12 * 256 + 31 = 3103.
                                int ret = date.Year * 65536 + date.Month * 256 + date.Day;
                                dout.Write(ret);
                            }
                            break;
                        }
                    case FcSqlType.Time:
                        {
                            if (IsCharType(m_hostType))
                            {
                                FcSqlPacket.WriteString(dout, (string)m_data);
                            }
                            else
                            {
                                TimeSpan time = (TimeSpan)m_data;
                                // Milliseconds go first, then seconds, minutes and hours packed
                                // high to low. For example, 10:05:30 packs to 30 * 65536 + 5 * 256
                                // + 10 = 1967370.
                                dout.Write(time.Milliseconds);
                                int ret = time.Seconds * 65536 + time.Minutes * 256 + time.Hours;
                                dout.Write(ret);
                            }
                            break;
                        }
                    case FcSqlType.TimeStamp:
                        {
                            if (IsCharType(m_hostType))
                            {
                                FcSqlPacket.WriteString(dout, (string)m_data);
                            }
                            else
                            {
                                // Three ints are written: the packed date as in the Date case,
                                // then milliseconds, then the packed time as in the Time case.
                                DateTime time = (DateTime)m_data;
                                int ret = time.Year * 65536 + time.Month * 256 + time.Day;
                                dout.Write(ret);
                                dout.Write(time.Millisecond);
                                ret = time.Second * 65536 + time.Minute * 256 + time.Hour;
                                dout.Write(ret);
                            }
                            break;
                        }
                }
            }
            catch (FormatException)
            {
                // As in the getters, Convert failures become driver error codes.
                throw new FcSqlException(FcError.JDBC_ERR_INVNUMBER);
            }
            catch (OverflowException)
            {
                throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
            }
        }

        /// <summary>
        /// Uses the already stored host type, so that type must be set first.
        /// </summary>
        public void Read(FcStream isSt)
        {
            Read(isSt, m_hostType);
        }

        /// <summary>
        /// Serialize FcValue out of the related FcSqlPacket with giving type information
        /// </summary>

        public void Read(FcStream din, FcSqlType hosttype)
        {
            // The type is stored before decoding, which fixes how every later getter and Write
            // interpret m_data.
            m_hostType = hosttype;
            switch (m_hostType)
            {
                case FcSqlType.TinyInt:
                    // Each integer type arrives as a full int and is narrowed by cast. In an
                    // unchecked context, out-of-range bits are dropped, so 300 becomes 44 as
                    // sbyte.
                    m_data = (sbyte)din.ReadInt32();
                    break;

                case FcSqlType.SmallInt:
                    m_data = (short)din.ReadInt32();
                    break;

                case FcSqlType.Integer:
                    m_data = din.ReadInt32();
                    break;

                case FcSqlType.BigInt:
                    {
                        // The low half is masked to avoid sign extension. Without the mask, a low
                        // int of -1 would subtract 1 instead of adding 4294967295. Reading -1 and
                        // -1 gives 4294967295 + (-4294967296) = -1.
                        long dat = (din.ReadInt32() & 0xFFFFFFFFL) + (((long)din.ReadInt32()) << 32);
                        m_data = dat;
                    }
                    break;

                case FcSqlType.SmallFloat:
                    m_data = din.ReadSingle();
                    break;

                case FcSqlType.Float:
                    m_data = din.ReadDouble();
                    break;

                case FcSqlType.Numeric:
                case FcSqlType.Money:
                    // Along with the value, this also sets m_length, which GetNumericAsString and
                    // Write need later to decode the bytes.
                    m_data = FcSqlPacket.ReadNum(din, out m_length);
                    break;


                case FcSqlType.Bit:
                    // The leading int and the three trailing bytes are consumed and discarded, so
                    // the stream stays positioned as the Bit layout in Write expects.
                    din.ReadInt32();
                    m_data = din.ReadBoolean();
                    din.ReadBytes(3);
                    break;

                case FcSqlType.Char:
                case FcSqlType.VarChar:
                    // Char and VarChar come back as string, which is the form that GetDate,
                    // GetTime and the integer getters parse.
                    m_data = FcSqlPacket.ReadString(din);
                    break;

                    //wide
                case FcSqlType.NChar:
                case FcSqlType.NVarChar:
                case FcSqlType.NCharCS:
                case FcSqlType.NVarCharCS:
                    // Wide types are read as a char array and then wrapped in a string.
                    m_data = new String(FcSqlPacket.ReadStringAsChars(din));
                    break;

                case FcSqlType.Binary:
                case FcSqlType.VarBinary:
                    {
                        // The byte count comes first. The padding to a multiple of 4 that Write
                        // adds is skipped afterwards, so the next field starts aligned.
                        byte[] dat = FcSqlPacket.ReadBytes(din, din.ReadInt32());
                        int mod = dat.Length % 4;

                        if (mod > 0)
                            din.SkipBytes(4 - mod);

                        m_data = dat;
                        break;
                    }

                case FcSqlType.LVarChar:
                case FcSqlType.LVarBinary:
                case FcSqlType.Blob:
                case FcSqlType.Clob:
                    // just read in directly 
                    m_data = FcSqlPacket.ReadString(din);
                    break;

                case FcSqlType.Date:
                    try
                    {
                        // This reverses the Date packing. 3103 in the low 16 bits gives month 3103
                        // / 256 = 12 and day 3103 % 256 = 31.
                        int tmp = din.ReadInt32();
                        int year = tmp / 65536;
                        tmp %= 65536;
                        int month = tmp / 256;
                        int day = tmp % 256;
                        m_data = new DateTime(year, month, day);
                    }
                    catch (FormatException)
                    {
                        throw new FcSqlException(FcError.JDBC_ERR_INVNUMBER);
                    }
                    catch (OverflowException)
                    {
                        throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
                    }
                    break;

                case FcSqlType.Time:
                    try
                    {
                        // The variable named hour receives the top field, which Write fills with
                        // seconds, and sec receives the low byte, the hours. Passing sec in the
                        // hours position and hour in the seconds position restores the original
                        // order. 1967370 decodes to 10 h 5 m 30 s.
                        int millisec = din.ReadInt32();
                        int tmp = din.ReadInt32();
                        int hour = tmp / 65536;
                        tmp %= 65536;
                        int minu = tmp / 256;
                        int sec = tmp % 256;
                        m_data = new TimeSpan(0, sec, minu, hour, millisec);
                    }
                    catch (FormatException)
                    {
                        throw new FcSqlException(FcError.JDBC_ERR_INVNUMBER);
                    }
                    catch (OverflowException)
                    {
                        throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
                    }
                    break;

                case FcSqlType.TimeStamp:
                    {
                        try
                        {
                            // The same packing as the Date and Time cases, read in Write's order:
                            // date, milliseconds, time. The swapped names cancel out through the
                            // argument positions, as in the Time case.
                            int tmp = din.ReadInt32();
                            int year = tmp / 65536;
                            tmp %= 65536;
                            int month = tmp / 256;
                            int day = tmp % 256;

                            int millisec = din.ReadInt32();

                            tmp = din.ReadInt32();
                            int hour = tmp / 65536;
                            tmp %= 65536;
                            int minu = tmp / 256;
                            int sec = tmp % 256;

                            m_data = new DateTime(year, month, day, sec, minu, hour, millisec);
                        }
                        catch (FormatException)
                        {
                            throw new FcSqlException(FcError.JDBC_ERR_INVNUMBER);
                        }
                        catch (OverflowException)
                        {
                            throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
                        }
                        break;
                    }

                default:
                    // Any type without a case, including Unknown, throws here, after m_hostType
                    // has already been overwritten.
                    throw new FcSqlException("Unknown type error " + m_hostType, FcError.JDBC_ERR_NOTSUP);
            }
        }

        /// <summary>
        /// Only these four types count as character data; the long and case-sensitive wide types do
        /// not.
        /// </summary>
        public static bool IsCharType(FcSqlType type)
        {
            switch (type)
            {
                case FcSqlType.Char:
                case FcSqlType.NChar:
                case FcSqlType.VarChar:
                case FcSqlType.NVarChar:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Produces text for Numeric and Money, either from a decimal using invariant formatting or
        /// from the packed bytes and m_length. Any other stored type fails the cast.
        /// </summary>
        private string GetNumericAsString()
        {
            if (m_data is Decimal)
            {
                Decimal dec = (Decimal)(m_data);
                return dec.ToString(CultureInfo.InvariantCulture);
            }
            return FcSqlPacket.ConvNumToString((sbyte[])m_data, m_length, -1);
        }

        /// <summary>
        /// A decimal is formatted without applying the scale; only the packed-byte form passes the
        /// scale on to ConvNumToString.
        /// </summary>
        private string GetNumericAsString(int scale)
        {
            if (m_data is Decimal)
            {
                Decimal dec = (Decimal)(m_data);
                return dec.ToString(CultureInfo.InvariantCulture);
            }
            return FcSqlPacket.ConvNumToString((sbyte[])m_data, m_length, scale);
        }
    }

}
