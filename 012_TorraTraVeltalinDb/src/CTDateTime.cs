using System;
using System.Text;

namespace TorraTra.VeltalinDb
{
    /// <summary>
    /// Wraps a double used by c-treeDB representing a datetime
    /// </summary>
    public class CTDateTime
    {
        /// <summary>
        /// These are never assigned, so every exception from this class reports zero for file and
        /// line.
        /// </summary>
        static int __FILE__;
        static int __LINE__;

        /// <summary>
        /// Raw engine value; arithmetic, comparison and equality all work directly on this double,
        /// with no unpacking.
        /// </summary>
        public double m_datetime;



        /// <summary>
        /// Leaves the raw value at zero without calling the engine, so no packing error can occur
        /// here.
        /// </summary>
        public CTDateTime()
        {
            m_datetime = 0;
        }

        /// <summary>
        /// Initializes this CTDateTime from a year, month, day values
        /// </summary>
        /// <param name="Year">Year</param>
        /// <param name="Month">Month</param>
        /// <param name="Day">Day</param>
        public CTDateTime(int Year, int Month, int Day)
        {
            // Midnight is used for the time part; an invalid date throws CTException from Pack.
            Pack(Year, Month, Day, 0, 0, 0);
        }

        /// <summary>
        /// Initializes this CTDateTime instance a packed date
        /// </summary>
        /// <param name="Date">Packed date</param>
        public CTDateTime(uint Date)
        {
            // The time part is packed as zero, which is passed through the engine's time unpack
            // like any other packed time.
            SetDateTime(Date, 0);
        }

        /// <summary>
        /// Initializes this CTDateTime instance from a packed date and a packed time
        /// </summary>
        /// <param name="Date">Packed date</param>
        /// <param name="Time">Packed time</param>
        public CTDateTime(uint Date, uint Time)
        {
            SetDateTime(Date, Time);
        }

        /// <summary>
        /// Initializes a new CTDateTime from a double
        /// </summary>
        /// <param name="Date">Value</param>
        public CTDateTime(double Date)
        {
            SetDateTime(Date);
        }

        /// <summary>
        /// Initializes a new CTDateTime instance based on a CTDate instance
        /// </summary>
        /// <param name="Date">CTDate instance</param>
        public CTDateTime(CTDate Date)
        {
            // A freshly constructed CTTime supplies the time part, so the result depends on that
            // type's default.
            SetDateTime(Date, new CTTime());
        }

        /// <summary>
        /// Initializes a new CTDateTime instance based on a CTDate instance and a CTTime instance
        /// </summary>
        /// <param name="Date">CTDate instance</param>
        /// <param name="Time">CTTime instance</param>
        public CTDateTime(CTDate Date, CTTime Time)
        {
            SetDateTime(Date, Time);
        }

        /// <summary>
        /// Initializes a new CTDateTime instance based on another CTDateTime instance.
        /// </summary>
        /// <param name="DateTime">CTDateTime</param>
        public CTDateTime(CTDateTime DateTime)
        {
            // Copies only the raw double, so the two instances stay independent afterwards.
            SetDateTime(DateTime);
        }

        /// <summary>
        /// Create a new CTDateTime instance based on an existing double
        /// </summary>
        /// <param name="value">Value</param>
        public static explicit operator CTDateTime(double value)
        {
            CTDateTime datatime = new CTDateTime(value);
            return datatime;
        }

        /// <summary>
        /// Initializes the current CTDateTime instance from a packed date and packed time
        /// </summary>
        /// <param name="Date">Packed Date</param>
        /// <param name="Time">Packed Time</param>
        public void SetDateTime(uint Date, uint Time)
        {
            // Date, time and combined pack run in order; the first failure stops the chain and its
            // code is thrown.
            int Year, Month, Day, Hour, Minute, Second;
            CTDBRET retval;

            if ((retval = ctdb.DateUnpack(Date, out Year, out Month, out Day)) == CTDBRET.OK)
            {
                if ((retval = ctdb.TimeUnpack(Time, out Hour, out Minute, out Second)) == CTDBRET.OK)
                {
                    if ((retval = ctdb.DateTimePack(out m_datetime, Year, Month, Day,
                                                    Hour, Minute, Second)) == CTDBRET.OK)
                    {
                        return;
                    }
                }
            }
            // Reached only when one of the three engine calls did not return OK, so retval holds
            // that failing code.
            throw new CTException((int)retval, "Can't set the date and time", __FILE__, __LINE__);

        }

        /// <summary>
        /// Initializes the current CTDateTime instance from a CTDate instance and a CTTime instance
        /// </summary>
        /// <param name="Date">CTDate instance</param>
        /// <param name="Time">CTTime instance</param>
        public void SetDateTime(CTDate Date, CTTime Time)
        {
            int Year, Month, Day;
            // Both parts are unpacked through their own classes before the engine packs them into
            // one double.
            Date.Unpack(out Year, out Month, out Day);

            int Hour, Minute, Second;
            Time.Unpack(out Hour, out Minute, out Second);

            CTDBRET retval;
            if ((retval = ctdb.DateTimePack(out m_datetime, Year, Month, Day,
                                            Hour, Minute, Second)) != CTDBRET.OK)
                throw new CTException((int)retval, "Can't set the date and time", __FILE__, __LINE__);
        }

        /// <summary>
        /// Stores the double as given, with no engine check, so an invalid value shows up only at
        /// the next Unpack.
        /// </summary>
        public void SetDateTime(double DateTime)
        {
            m_datetime = DateTime;
        }

        /// <summary>
        /// Initializes the current CTDaeTime instance from another CTDateTime instance
        /// </summary>
        /// <param name="DateTime">CTDateTime instance</param>
        public void SetDateTime(CTDateTime DateTime)
        {
            m_datetime = DateTime.m_datetime;
        }

        /// <summary>
        /// Packs the current CTDateTime from its component values.
        /// </summary>
        /// <param name="year">Year</param>
        /// <param name="month">Month</param>
        /// <param name="day">Day</param>
        /// <param name="hour">Hour</param>
        /// <param name="minute">Minute</param>
        /// <param name="second">Second</param>
        public void Pack(int year, int month, int day, int hour,
                         int minute, int second)
        {
            CTDBRET retval;
            if ((retval = ctdb.DateTimePack(out m_datetime, year, month, day,
                                            hour, minute, second)) != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't pack the date and time", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Unpacks the current CTDAteTime into its component values.
        /// </summary>
        /// <param name="year">Year</param>
        /// <param name="month">Month</param>
        /// <param name="day">Day</param>
        /// <param name="hour">Hour</param>
        /// <param name="minute">Minute</param>
        /// <param name="second">Second</param>
        public void Unpack(out int year, out int month, out int day, out int hour,
                           out int minute, out int second)
        {
            CTDBRET retval;
            // A local copy is passed because m_datetime is a public field.
            double datatime = m_datetime;
            if ((retval = ctdb.DateTimeUnpack(datatime, out year, out month, out day,
                                              out hour, out minute, out second)) != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't unpack the date and time", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Retrieves the CTDate portion of the current CTDateTime
        /// </summary>
        /// <returns>CTDate</returns>
        public CTDate GetDate()
        {
            CTDate date = new CTDate();
            int iYear, iMonth, iDay, iHour, iMinute, iSecond;
            // Unpacks all six parts and keeps only year, month and day, so the time part is
            // dropped.
            Unpack(out iYear, out iMonth, out iDay, out iHour, out iMinute, out iSecond);
            date.Pack(iYear, iMonth, iDay);
            return date;
        }

        /// <summary>
        /// Retrieves the CTTime protion of the current CTDateTime
        /// </summary>
        /// <returns>CTTime</returns>
        public CTTime GetTime()
        {
            CTTime time = new CTTime();
            int iYear, iMonth, iDay, iHour, iMinute, iSecond;
            // Unpacks all six parts and keeps only hour, minute and second, so the date part is
            // dropped.
            Unpack(out iYear, out iMonth, out iDay, out iHour, out iMinute, out iSecond);
            time.Pack(iHour, iMinute, iSecond);
            return time;
        }

        /// <summary>
        /// Retrieves the raw datetime double for an instance of CTDateTime
        /// The value returned by this method is what c-treeDB expects to use as input.
        /// </summary>
        /// <returns>Raw datetime value</returns>
        public double GetDateTime()
        {
            return m_datetime;
        }

        /// <summary>
        /// Gets the year from the current instance of CTDateTime
        /// </summary>
        /// <returns>Year value</returns>
        public int Year()
        {
            // Each accessor from here down does a full engine unpack, so reading several parts
            // repeats that work each time.
            int Year, Month, Day, Hour, Minute, Second;
            Unpack(out Year, out Month, out Day, out Hour, out Minute, out Second);
            return Year;
        }

        /// <summary>
        /// Gets the month from the current instance of CTDateTime
        /// </summary>
        /// <returns>Month value</returns>
        public int Month()
        {
            int Year, Month, Day, Hour, Minute, Second;
            Unpack(out Year, out Month, out Day, out Hour, out Minute, out Second);
            return Month;
        }

        /// <summary>
        /// Gets the day from the current instance of CTDateTime
        /// </summary>
        /// <returns>Day value</returns>
        public int Day()
        {
            int Year, Month, Day, Hour, Minute, Second;
            Unpack(out Year, out Month, out Day, out Hour, out Minute, out Second);
            return Day;
        }

        /// <summary>
        /// Gets the day of week  from the current instance of CTDateTime
        /// </summary>
        /// <returns>Day of wee value</returns>
        public int DayOfWeek()
        {
            // Goes through a CTDate, so this needs one unpack plus one more pack.
            CTDate date = GetDate();
            return date.DayOfWeek();
        }

        /// <summary>
        /// Calculates if the current date in the CTDateTime instance is a leap year.
        /// </summary>
        /// <returns>True if a leap year or false if not</returns>
        public bool IsLeapYear()
        {
            CTDate date = GetDate();
            return date.IsLeapYear();
        }

        /// <summary>
        /// Gets the hour from the current instance of CTDateTime
        /// </summary>
        /// <returns>Hour value</returns>
        public int Hour()
        {
            int Year, Month, Day, Hour, Minute, Second;
            Unpack(out Year, out Month, out Day, out Hour, out Minute, out Second);
            return Hour;
        }

        /// <summary>
        /// Gets the minute from the current instance of CTDateTime
        /// </summary>
        /// <returns>Minute value</returns>
        public int Minute()
        {
            int Year, Month, Day, Hour, Minute, Second;
            Unpack(out Year, out Month, out Day, out Hour, out Minute, out Second);
            return Minute;
        }

        /// <summary>
        /// Gets the second from the current instance of CTDateTime
        /// </summary>
        /// <returns>Second value</returns>
        public int Second()
        {
            int Year, Month, Day, Hour, Minute, Second;
            Unpack(out Year, out Month, out Day, out Hour, out Minute, out Second);
            return Second;
        }

        /// <summary>
        /// Formats the current CTDateTime instance to a string
        /// </summary>
        /// <param name="DateType">Date format type</param>
        /// <param name="TimeType">Time format type</param>
        /// <returns>The formatted string</returns>
        public 
        string DateTimeToString(DATE_TYPE DateType, TIME_TYPE TimeType)
        {
            // Capacity 65 is the buffer size the engine is told it may fill.
            StringBuilder str = new StringBuilder(65);
            CTDBRET retval = ctdb.DateTimeToString(m_datetime, DateType,
                                                   TimeType, str, str.Capacity);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't convert date and time to string", __FILE__, __LINE__);
            }

            return str.ToString();
        }

        /// <summary>
        /// Initializes the current CTDateTime from a string
        /// </summary>
        /// <param name="str">String containing the date and time</param>
        /// <param name="DateType">Date format type</param>
        /// <param name="TimeType">Time format type</param>
        public void StringToDateTime(string str,
                                     DATE_TYPE DateType,
                                     TIME_TYPE TimeType)
        {
            CTDBRET retval = ctdb.StringToDateTime(str, out m_datetime, DateType, TimeType);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't convert string to date and time", __FILE__, __LINE__);
            }
        }


        /// <summary>
        /// Retrieves the current CTDateTime from the system.
        /// </summary>
        /// <returns>CTDateTime of the current system datetime</returns>
        public CTDateTime CurrentDateTime()
        {
            // This also overwrites the current instance, even when the engine call then fails and
            // throws.
            CTDateTime dateTime = new CTDateTime();
            CTDBRET retval = ctdb.CurrentDateTime(out dateTime.m_datetime);
            m_datetime = dateTime.m_datetime;
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't retrieve current system date and time", __FILE__, __LINE__);
            }
            return dateTime;
        }

        /// <summary>
        /// Retrieves the current system date as a CTDateTime.
        /// </summary>
        /// <returns>CTDateTime of the current system date</returns>
        public CTDateTime CurrentDate()
        {
            // Only the date part is current; the time part comes from a default CTTime. The
            // current instance is left unchanged.
            CTDateTime dateTime = new CTDateTime();
            CTDate date = new CTDate();
            date.CurrentDate();
            CTTime time = new CTTime();

            dateTime.SetDateTime(date, time);
            return dateTime;
        }

        /// <summary>
        /// Compares the raw doubles exactly, so values that differ only by rounding are unequal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (!(obj is CTDateTime))
            {
                return false;
            }

            if (m_datetime != ((CTDateTime)obj).m_datetime)
                return false;
            return true;
        }

        /// <summary>
        /// Hashes the same double that Equals compares, so equal instances hash equally.
        /// </summary>
        public override int GetHashCode()
        {
            return m_datetime.GetHashCode();
        }


        /// <summary>
        /// Adds the raw doubles; the engine is not asked whether the result is a valid datetime.
        /// </summary>
        public static CTDateTime operator+ (CTDateTime left, CTDateTime right)
        {
            CTDateTime value = new CTDateTime();
            value.m_datetime = left.m_datetime + right.m_datetime;
            return value; 
        }

        public static CTDateTime operator- (CTDateTime left, CTDateTime right)
        {
            CTDateTime value = new CTDateTime();
            value.m_datetime = left.m_datetime - right.m_datetime;
            return value; 
        }

        /// <summary>
        /// Multiplies and divides the raw doubles as plain numbers; division by a zero value gives
        /// infinity or NaN, not an exception.
        /// </summary>
        public static CTDateTime operator*(CTDateTime left, CTDateTime right)
        {
            CTDateTime value = new CTDateTime();
            value.m_datetime = left.m_datetime * right.m_datetime;
            return value;
        }

        public static CTDateTime operator/(CTDateTime left, CTDateTime right)
        {
            CTDateTime value = new CTDateTime();
            value.m_datetime = left.m_datetime / right.m_datetime;
            return value;
        }


        public static bool operator <(CTDateTime left, CTDateTime right)
        {
            return (left.m_datetime < right.m_datetime);
        }
        public static bool operator <=(CTDateTime left, CTDateTime right)
        {
            return (left.m_datetime <= right.m_datetime);
        }

        public static bool operator >(CTDateTime left, CTDateTime right)
        {
            return (left.m_datetime > right.m_datetime);
        }

        public static bool operator >=(CTDateTime left, CTDateTime right)
        {
            return (left.m_datetime >= right.m_datetime);
        }

        /// <summary>
        /// Reads both sides' fields directly; a null operand compares equal only to null.
        /// </summary>
        public static bool operator ==(CTDateTime left, CTDateTime right)
        {
            if ((object)left == null || (object)right == null) return (object)left == (object)right;
            return (left.m_datetime == right.m_datetime);
        }

        /// <summary>
        /// Compares against a raw double, so a CTDateTime can be tested against a value obtained
        /// from GetDateTime.
        /// </summary>
        public static bool operator ==(CTDateTime left, double right)
        {
            return (left.m_datetime == right);
        }

        public static bool operator !=(CTDateTime left, CTDateTime right)
        {
            if ((object)left == null || (object)right == null) return (object)left != (object)right;
            return !(left.m_datetime == right.m_datetime);
        }

        public static bool operator !=(CTDateTime left, double right)
        {
            return !(left.m_datetime == right);
        }

    }
}
