using System ;
using System.Text ;

namespace TorraTra.VeltalinDb
{
    //////////////////////// CTNUMBER ////////////////////////
    /// <summary>
    /// Packed number with a digit count and a fixed digit buffer.
    /// </summary>
    public unsafe struct CTNUMBER
    {
        public short        dec_num;
        /// <summary>
        /// The fixed buffer means this struct can only be used from unsafe code; it holds at most
        /// 17 digit bytes.
        /// </summary>
        public fixed byte   dec_digits[17];
    }

    //////////////////////// CTTime ////////////////////////
    /// <summary>
    /// The ctdbTimestamp data type stores date and time taking into account differences in time due to geography and daylight saving time.
    /// The data is stored as a count of 5-hundredths-of-a-second (1/20th of sec) since January 1, 1900 using the unsigned big-endian four byte data format.
    /// </summary>
    /// <example>
    /// <code>
    /// CTTime time1 = new CTTime( 12, 30, 0 ) ;      // Hour, Minute, Second
    /// CTTime time2 = new CTTime( 6000 ) ;           // returns time in units of 5-hundredths-of-a-second
    /// CTTime time3 = CurrentTime() ;                // returns the current system time
    /// </code>
    /// </example>
    /// <include file='doc\CTDB.cs.xml' path='doc/CTTime/*'/>

    public
    class CTTime
    {
        /// <summary>
        /// These are never assigned, so every exception thrown below carries 0 for both values, and
        /// that constructor does not store them anyway.
        /// </summary>
        private static int    __FILE__ ;
        private static int    __LINE__ ;
    	/// <summary>
    	/// This is the raw engine value; comparison, equality and arithmetic all work on this
    	/// number directly.
    	/// </summary>
    	public uint           m_time;

        /// <summary>
        /// Default constructor that creates a CTTime object with a zero time.
        /// </summary>
        public
        CTTime()
        {
            m_time = 0 ;
        }

        /// <summary>
        /// Constructs a CTTime object with a specific time value.
        /// </summary>
        /// <param name="Hour">Integer that specifies time hour (0 - 23).</param>
        /// <param name="Minute">Integer that specifies time minute (0 - 59).</param>
        /// <param name="Second">Integer that specifies time second (0 - 59).</param>
        /// <exception cref="TorraTra.VeltalinDb.CTException">
        //  Throws an exception if the given hour, minute or second parts are outside of the appropriate range, or
        //  if an internal error occurs during default calendar type packing.
        //  </exception>
        public
        CTTime( int Hour, int Minute , int Second)
        {
            // An out-of-range time throws here, so the object is never built from a bad value.
            Pack( Hour, Minute, Second) ;
        }

        /// <summary>
        /// Constructs a CTTime object using the time computed for the given time.
        /// </summary>
        /// <param name="Time">UInt32 that specifies time as a count of 5-hundredths-of-a-second (1/2 0th of a second).</param>
        public
        CTTime( uint Time )
        {
            // No range check is made; any uint is taken as it stands.
            SetTime( Time );
        }

        /// <summary>
        /// Returns the time in C# uint format.
        /// </summary>
        /// <returns>uint that contains time in C# uint format.</returns>
        public
        uint GetTime()
        {
            return m_time ;
        }

        /// <summary>
        /// Sets time using a time value given in C# unit format.
        /// </summary>
        /// <param name="Time">uint that contains time value to set.</param>
        public
        void SetTime( uint Time )
        {
            m_time = Time ;
        }

        /// <summary>
        /// Sets the time in a CTTime object to the value computed for the time
        /// passed to this function in another CTTime object.
        /// </summary>
        /// <param name="Time">CTTime that contains time value to set.</param>
        public
        void SetTime( CTTime Time )
        {
            // Only the value is copied, so later changes to the source object do not affect this
            // one.
            m_time = Time.m_time ;
        }

        /// <summary>
        /// Performs an explicit cast of an unsigned integer to type CTTime.
        /// </summary>
        /// <param name="value">The unsigned integer that is cast to type CTTime.</param>
        /// <returns>A CTTime object that can be assigned to type uint.</returns>
        public
        static explicit operator CTTime(uint value)
        {
            CTTime      time = new CTTime(value);
            return(time);
        }

        /// <summary>
        /// Packs given magnitudes of time (hour, minute and second) in internal time format with
        /// the md calendar (month, day, century-year) type.
        /// </summary>
        /// <param name="hour">Integer that specifies hour time magnitude (0 - 23).</param>
        /// <param name="minute">Integer that specifies minute time magnitude (0 - 59).</param>
        /// <param name="second">Integer that specifies second time magnitude (0 - 59).</param>
        /// <exception cref="TorraTra.VeltalinDb.CTException">
        //  Throws an exception if the given hour, minute or second parts are outside of the appropriate range, or
        //  if an internal error occurs during default calendar type packing.
        //  </exception>
        public
        void Pack(int   hour, int   minute, int   second)
        {
            CTDBRET     ret;

            // The range check runs first so that a bad part is reported with its own code, such as
            // INVMINUTE, before any packing.
            ret = ctdb.TimeCheck((short)hour, (short)minute, (short)second);
            if (ret == CTDBRET.OK)
            {
                // Packing only happens once the check has passed; after a failure m_time keeps its
                // old value.
                ret = ctdb.TimePack(out m_time, hour, minute, second);
            }
            if (ret != CTDBRET.OK)
            {
                throw new CTException((int)ret, "Can't pack the time",
                    __FILE__, (int)__LINE__);
            }
        }

        /// <summary>
        /// Computes the time unit magnitudes from the internal time format to hour, minute and second.
        /// </summary>
        /// <param name="hour">An integer time unit that specifies hour (0 - 23).</param>
        /// <param name="minute">An integer time unit that specifies minute (0 - 59).</param>
        /// <param name="second">An integer time unit that specifies second (0 - 59).</param>
        /// <exception cref="TorraTra.VeltalinDb.CTException">Throws a CTException when an
        /// error occurs during time unpacking.</exception>
        public
        void Unpack(out int   hour, out int   minute, out int   second)
        {
            CTDBRET     ret;
            // The out parameters are filled by the engine call even if it then reports an error.
            ret = ctdb.TimeUnpack(m_time, out hour, out minute, out second);
            if (ret != CTDBRET.OK)
            {
                throw new CTException((int)ret, "Can't unpack the time",
                    __FILE__, (int)__LINE__);
            }
        }

        /// <summary>
        /// Computes the hour time unit the hour time magnitude from the internal time format.
        /// </summary>
        /// <returns>Hour time unit magnitude (0 - 23).</returns>
        /// <exception cref="TorraTra.VeltalinDb.CTException">Throws a CTException when an
        /// error occurs during time unpacking.</exception>
        public
        int Hour()
        {
            // Each of Hour, Minute and Second unpacks the full value, so reading all three costs
            // three engine calls.
            int hour, minute, second ;

            Unpack(out hour, out minute, out second);
            return(hour);
        }

        /// <summary>
        /// Computes the minute time unit the minute time magnitude from the internal time format.
        /// </summary>
        /// <returns>Minute time unit magnitude (0 - 59).</returns>
        /// <exception cref="TorraTra.VeltalinDb.CTException">Throws a CTException when an
        /// error occurs during time unpacking.</exception>
        public
        int Minute()
        {
            int hour, minute, second ;

            Unpack(out hour, out minute, out second);
            return(minute);
        }

        /// <summary>
        /// Computes the second time unit the second time magnitude from the internal time format.
        /// </summary>
        /// <returns>Second time unit magnitude (0 - 59).</returns>
        /// <exception cref="TorraTra.VeltalinDb.CTException">Throws a CTException when an
        /// error occurs during time unpacking.</exception>
        public
        int Second()
        {
            int hour, minute, second ;

            Unpack(out hour, out minute, out second);
            return(second);
        }

        /// <summary>
        /// Converts the time value from the msys calendar (second/minute/hour) into the specified character string.
        /// </summary>
        /// <param name="TimeType">A TIME_TYPE enum that indicates the type of format requested to return the time value.
        /// When using ctdbUNPACKED_TIME_TYPE, a time has 48 bits that are partitioned into eight bit columns.
        /// The format is hhhhmmmmssssmmmmffffttttsssstttt as follows:
        /// hhhh - Hour, mmmm - Minute, ssss - Second,  mmmm - millisecond bits 9-12,
        /// ffff - millisecond bits  5-8, tttt - millisecond bits  1-4, ssss - reserved,
        /// tttt - millisecond bits 13-16, respectively.</param>
        /// <returns>A string that contains the time value converted from the msys calendar (second/minute/hour).</returns>
        /// <exception cref="TorraTra.VeltalinDb.CTException">Throws a CTException when an
        /// error occurs when converting to the specified character string.</exception>
        public
        string TimeToString( TIME_TYPE TimeType )
        {
            StringBuilder       str;

            // The 33 characters of capacity are the size limit handed to the engine for the
            // formatted text.
            str = new StringBuilder( 33 ) ;
            CTDBRET     ret = ctdb.TimeToString(m_time, TimeType, str, (int)str.Capacity);
            if (ret != CTDBRET.OK)
            {
                throw new CTException((int)ret, "Can't convert time to string",
                    __FILE__, (int)__LINE__);
            }
            return(str.ToString());
        }

        /// <summary>
        /// Converts the specified character string into the time value of a CTTime object.
        /// </summary>
        /// <param name="str">A string that contains the time information to be converted.</param>
        /// <param name="TimeType">A TIME_TYPE enum that indicates the type of format requested to return the time value.
        /// When using ctdbUNPACKED_TIME_TYPE, a time has 48 bits that are partitioned into eight bit columns.
        /// The format is hhhhmmmmssssmmmmffffttttsssstttt as follows:
        /// hhhh - Hour, mmmm - Minute, ssss - Second,  mmmm - millisecond bits 9-12,
        /// ffff - millisecond bits  5-8, tttt - millisecond bits  1-4, ssss - reserved,
        /// tttt - millisecond bits 13-16, respectively.</param>
        /// <exception cref="TorraTra.VeltalinDb.CTException">Throws a CTException when an
        /// error occurs when converting string into a time value.</exception>
        public
        void StringToTime(string str, TIME_TYPE TimeType)
        {
            // The result is written straight into m_time, so on failure the field holds whatever
            // the engine left there.
            CTDBRET ret = ctdb.StringToTime(str, TimeType, out m_time);
            if (ret != CTDBRET.OK)
            {
                throw new CTException((int)ret, "Can't convert string to time",
                    __FILE__, (int)__LINE__);
            }
        }

        /// <summary>
        /// Retrieves the computer's current calendar time.
        /// </summary>
        /// <returns>A CTTime object that contains the current time value.</returns>
        /// <exception cref="TorraTra.VeltalinDb.CTException">Throws a CTException when an
        /// error occurs while retrieving the current system time.</exception>
        public
        CTTime CurrentTime()
        {
            CTTime      time = new CTTime();

            // The receiver is updated as well as the new object that is returned.
            CTDBRET ret = ctdb.CurrentTime( out time.m_time );
            // The copy happens before the return code is checked, so the receiver changes even
            // when the call fails.
            this.m_time = time.m_time;
            if (ret != CTDBRET.OK)
            {
                throw new CTException((int)ret, "Can't retrieve the current system time",
                    __FILE__, (int)__LINE__);
            }

            return(time);
        }

        /// <summary>
        /// Tests if the integer value of a CTTime object is logically equal to another CTTime object.
        /// </summary>
        /// <param name="obj">A CTTime object being compared to the instantiated object (the object whose integer value is passed to the
        /// method as a parameter).</param>
        /// <returns>True if the integer value is equal to the integer value of the object passed to the method as a parameter.</returns>
        public
        override bool Equals(object obj)
        {
            // Null or any other type gives false; a plain uint is not equal to a CTTime here.
            if(!(obj is CTTime))
                return(false);

            if(m_time != ((CTTime)obj).m_time)
                return(false);

            return(true);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public
        override int GetHashCode()
        {
            // The hash follows m_time, matching Equals, so equal times give equal hashes.
            return(m_time.GetHashCode());
        }

        /// <summary>
        /// Performs an addition of two objects of type CTTime (operator +).
        /// </summary>
        /// <param name="left">A CTTime operand object for the addition operator.</param>
        /// <param name="right">A CTTime operand object for the addition operator.</param>
        /// <returns>
        /// A CTTime object that contains the result of the operation <I>left</I> + <I>right</I>.
        /// </returns>
        /// <example>
        /// <code>
        /// CTTime  time1 = new CTTime(13, 15, 0);
        /// CTTime  time2 = new CTTime(11, 20, 0);
        /// CTTime  result = time1 + time2;
        /// Console.WriteLine("result = " + result.Hour() + ":" + result.Minute() + " " + result.Second());
        /// </code>
        /// </example>
        public
        static CTTime operator+(CTTime left, CTTime right)
        {
            CTTime      result = new CTTime();

            // Unchecked uint arithmetic wraps around; the engine does not validate the result.
            result.m_time = left.m_time + right.m_time;

            return(result);
        }
        /// <summary>
        /// Performs a subtraction of two objects of type CTTime (operator -).
        /// </summary>
        /// <param name="left">A CTTime operand object for the subtraction operator.</param>
        /// <param name="right">A CTTime operand object for the subtraction operator.</param>
        /// <returns>
        /// A CTTime object that contains the result of the operation <I>left</I> - <I>right</I>
        /// </returns>
        /// <example>
        /// <code>
        /// CTTime  time1 = new CTTime(13, 15, 0);
        /// CTTime  time2 = new CTTime(11, 20, 0);
        /// CTTime  result = time1 - time2;
        /// Console.WriteLine("result = " + result.Hour() + ":" + result.Minute() + " " + result.Second());
        /// </code>
        /// </example>
        public
        static CTTime   operator-(CTTime left, CTTime right)
        {
            CTTime      result = new CTTime();

            // If right is larger the uint result wraps to a very large value and is not negative.
            result.m_time = left.m_time - right.m_time;

            return(result);
        }

        /// <summary>
        /// Performs a multiplication of two objects of type CTTime (operator *)
        /// </summary>
        /// <param name="left">A CTTime operand object for the multiplication operator.</param>
        /// <param name="right">A CTTime operand object for the multiplication operator.</param>
        /// <returns>
        /// A CTTime object that contains the result of the operation <I>left</I> * <I>right</I>
        /// </returns>
        /// <example>
        /// <code>
        /// CTTime  time1 = new CTTime(13, 15, 0);
        /// CTTime  time2 = new CTTime(11, 20, 0);
        /// CTTime  result = time1 * time2;
        /// Console.WriteLine("result = " + result.Hour() + ":" + result.Minute() + " " + result.Second());
        /// </code>
        /// </example>
        public
        static CTTime   operator*(CTTime left, CTTime right)
        {
            CTTime      result = new CTTime();

            // The raw counts are multiplied, so the product is not a time of day; it can also wrap
            // around.
            result.m_time = left.m_time * right.m_time;

            return(result);
        }

        /// <summary>
        /// Performs a division of two objects of type CTTime (operator /)
        /// </summary>
        /// <param name="left">A CTTime operand object for the division operator.</param>
        /// <param name="right">A CTTime operand object for the division operator.</param>
        /// <returns>
        /// A CTTime object that contains the result of the operation <I>left</I> / <I>right</I>
        /// </returns>
        /// <example>
        /// <code>
        /// CTTime  time1 = new CTTime(13, 15, 0);
        /// CTTime  time2 = new CTTime(11, 20, 0);
        /// CTTime  result = time1 / time2;
        /// Console.WriteLine("result = " + result.Hour() + ":" + result.Minute() + " " + result.Second());
        /// </code>
        /// </example>
        public
        static CTTime   operator/(CTTime left, CTTime right)
        {
            CTTime      result = new CTTime();

            // A zero right operand throws DivideByZeroException; the integer result drops any
            // remainder.
            result.m_time = left.m_time / right.m_time;

            return(result);
        }

        /// <summary>
        /// Performs a relational comparison of the operands <I>left</I> and <I>right</I>, of type CTTime (operator &lt;)
        /// </summary>
        /// <param name="left">A CTTime operand object for the relational comparison.</param>
        /// <param name="right">A CTTime operand object for the relational comparison.</param>
        /// <returns>
        /// True if <I>left</I> is less than <I>right</I> (<I>left</I> does not follow <I>right</I> in time), and false otherwise.
        /// </returns>
        /// <example>
        /// <code>
        /// CTTime  nine = new CTTime(9, 0, 0);
        /// CTTime  twelve = new CTTime(12, 0, 0);
        /// if (nine &lt twelve)
        ///     Console.WriteLine("nine &lt twelve is true");
        /// else
        ///     Console.WriteLine("nine &lt twelve: false");
        /// </code>
        /// </example>
        public
        static bool operator< (CTTime left, CTTime right)
        {
            // Ordering compares the raw numbers, so a time that has wrapped around sorts as if it
            // were very late.
            return left.m_time < right.m_time;
        }

        /// <summary>
        /// Performs a relational comparison of the operands <I>left</I> and <I>right</I>, of type CTTime (operator &lt;=)
        /// </summary>
        /// <param name="left">A CTTime operand object for the relational comparison.</param>
        /// <param name="right">A CTTime operand object for the relational comparison.</param>
        /// <returns>
        /// True if <I>left</I> is less than or equal to <I>right</I> (<I>left</I> does not follow <I>right</I> in time or <I>left</I> is equal
        /// to <I>right</I> in terms of time), and false otherwise.
        /// </returns>
        /// <example>
        /// <code>
        /// CTTime  nine = new CTTime(9, 0, 0);
        /// CTTime  twelve = new CTTime(12, 0, 0);
        /// if (nine &lt= twelve)
        ///     Console.WriteLine("nine &lt= twelve is true");
        /// else
        ///     Console.WriteLine("nine &lt= twelve: false");
        /// </code>
        /// </example>
        public
        static bool operator<= (CTTime left, CTTime right)
        {
            return left.m_time <= right.m_time;
        }

        /// <summary>
        /// Performs a relational comparison of the operands <I>left</I> and <I>right</I>, of type CTTime (operator &gt;)
        /// </summary>
        /// <param name="left">A CTTime operand object for the relational comparison.</param>
        /// <param name="right">A CTTime operand object for the relational comparison.</param>
        /// <returns>
        /// True if <I>left</I> is greater than <I>right</I> (<I>left</I> follows <I>right</I> in time), and false otherwise.
        /// </returns>
        /// <example>
        /// <code>
        /// CTTime  noon = new CTTime(12, 0, 0);
        /// CTTime  one = new CTTime(13, 0, 0);
        /// if (noon &gt one)
        ///     Console.WriteLine("noon &gt one is true");
        /// else
        ///     Console.WriteLine("noon &gt one: false");
        /// </code>
        /// </example>
        public
        static bool operator> (CTTime left, CTTime right)
        {
            return left.m_time > right.m_time;
        }

        /// <summary>
        /// Performs a relational comparison of the operands <I>left</I> and <I>right</I>, of type CTTime (operator &gt;=)
        /// </summary>
        /// <param name="left">A CTTime operand object for the relational comparison.</param>
        /// <param name="right">A CTTime operand object for the relational comparison.</param>
        /// <returns>
        /// True if <I>left</I> is greater than or equal to <I>right</I> (<I>left</I> follows <I>right</I> in time or <I>left</I> is equal to
        /// <I>right</I> in terms of time), and false otherwise.
        /// </returns>
        /// <example>
        /// <code>
        /// CTTime  noon = new CTTime(12, 0, 0);
        /// CTTime  one = new CTTime(13, 0, 0);
        /// if (noon &gt= one)
        ///     Console.WriteLine("noon &gt= one is true");
        /// else
        ///     Console.WriteLine("noon &gt= one: false");
        /// </code>
        /// </example>
        public
        static bool operator>= (CTTime left, CTTime right)
        {
            return left.m_time >= right.m_time;
        }

        /// <summary>
        /// Performs a relational comparison of the operands <I>left</I> and <I>right</I>, of type CTTime (operator ==)
        /// </summary>
        /// <param name="left">A CTTime operand object for the relational comparison.</param>
        /// <param name="right">A CTTime operand object for the relational comparison.</param>
        /// <returns>
        /// True if <I>left</I> is equal to <I>right</I> (<I>left</I> is equal to <I>right</I> in terms of time), and false otherwise.
        /// </returns>
        /// <example>
        /// <code>
        /// CTTime  noon = new CTTime(12, 0, 0);
        /// CTTime  one = new CTTime(12, 0, 0);
        /// if (noon == one)
        ///     Console.WriteLine("noon == one is true");
        /// else
        ///     Console.WriteLine("noon == one: false");
        /// </code>
        /// </example>
        public
        static bool operator== (CTTime left, CTTime right)
        {
            // This compares the values, not the references; a null operand compares equal only to null.
            if ((object)left == null || (object)right == null) return (object)left == (object)right;
            return left.m_time == right.m_time;
        }

        /// <summary>
        /// Performs a relational comparison of the operands <I>left</I> and <I>right</I>, of type CTTime and uint (operator ==),
        /// respectively
        /// </summary>
        /// <param name="left">A CTTime operand object for the relational comparison.</param>
        /// <param name="right">A uint operand for the relational comparison.</param>
        /// <returns>
        /// True if <I>left</I> logically is equal to <I>right</I>, and false otherwise.
        /// </returns>
        public
        static bool operator==(CTTime left, uint right)
        {
            // This lets a CTTime be tested directly against a raw value, such as time == 0.
            return left.m_time == right;
        }

        /// <summary>
        /// Performs a relational comparison of the operands <I>left</I> and <I>right</I>, of type CTTime (operator !=)
        /// </summary>
        /// <param name="left">A CTTime operand object for the relational comparison.</param>
        /// <param name="right">A CTTime operand object for the relational comparison.</param>
        /// <returns>
        /// True if <I>left</I> is not equal to <I>right</I>, and false otherwise.
        /// </returns>
        /// <example>
        /// <code>
        /// CTTime  time1 = new CTTime(10, 0, 0);
        /// CTTime  time2 = new CTTime(10, 0, 0);
        /// if (time1 != time2)
        ///     Console.WriteLine("time1 not equal time2 is true");
        /// else
        ///     Console.WriteLine("time1 not equal time2 is false");
        /// </code>
        /// </example>
        public
        static bool operator!= (CTTime left, CTTime right)
        {
            if ((object)left == null || (object)right == null) return (object)left != (object)right;
            // This is defined through == so that the two operators cannot disagree.
            return ! (left.m_time == right.m_time);
        }

        /// <summary>
        /// Performs a relational comparison of the operands <I>left</I> and <I>right</I>, of type CTTime and uint (operator !=),
        /// respectively
        /// </summary>
        /// <param name="left">A CTTime operand object for the relational comparison.</param>
        /// <param name="right">A uint operand for the relational comparison.</param>
        /// <returns>
        /// True if <I>left</I> is logically not equal to <I>right</I>, and false otherwise.
        /// </returns>
        public
        static bool operator!= (CTTime left, uint right)
        {
            return ! (left.m_time == right);
        }
	}
	//////////////////////// CTTime ////////////////////////
	
}
