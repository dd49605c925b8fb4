/*
 * Models one monitored server counter. The constructor works out where the counter's field sits
 * inside a marshalled snapshot structure, and SetValue reads that field from a raw buffer on each
 * refresh. SetValue then derives three things from the reading: a per-second rate against the
 * previous reading, a value divided by Divisor, and, unless auto-scaling is off, a scaled value
 * folded under MaxValue with a multiplier that persists across refreshes and relaxes after a
 * countdown. The formatted properties turn these doubles into text through ValToString according
 * to DisplayFormat. Clear and Reset set new baselines for the rate and the accumulated figures.
 * IndexedList holds counters and finds them by name or by position.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Net;
using System.Text;
using System.Runtime.InteropServices;
using TorraTra.ServerMonitor;

namespace TorraTra.ServerCounters
{
	#region ----- COUNTERS CLASS -----

	/// <summary>
	/// Represents a server counter. 
	/// It content all the function to handle a counter.
	/// (.Net class)
	/// </summary>
	[ComVisible(false)]
	public class Counter
	{
		#region ----- Properties -----

		#region short-desc

		/// <summary>
		/// Holds the full name given to the constructor, including any "[n]" suffix; only the
		/// stripped name is used for the offset lookup.
		/// </summary>
		private string m_Name;
		public string Name
		{
			get
			{
				return m_Name;
			}
		}

		#endregion

		#region long-desc

		// short description to be shown on charts
		private string m_ShortDesc;
		public string ShortDesc
		{
			get
			{
				return m_ShortDesc;
			}
			set
			{
				m_ShortDesc = value;
			}
		}

		#endregion

		#region desc

		// long description to be shown on info
		private string m_LongDesc;
		public string LongDesc
		{
			get
			{
				return m_LongDesc;
			}
			set
			{
				m_LongDesc = value;
			}
		}

		#endregion

		#region unit-meas

		// Unit de measure
		private string m_UnitMeas;
		public string UnitMeas
		{
			get
			{
				return m_UnitMeas;
			}
			set
			{
				m_UnitMeas = value;
			}
		}

		#endregion

		#region AccumulatedValue

		/// <summary>
		/// Reading minus the baseline captured by the last Reset; with no Reset yet m_ResetValue is
		/// 0, so this equals Value.
		/// </summary>
		public double AccumulatedValue
		{
			get
			{
				return m_Value - m_ResetValue;
			}
		}

		#endregion

		#region FormattedAccumulatedValue

		public string AccumulatedFormattedValue
		{
			get
			{
				return ValToString(m_Value - m_ResetValue);
			}
		}

		#endregion

		#region formatted-value

		/// <summary>
		/// Byte counters return the text GetValue read, since their numeric m_Value is 0 whenever
		/// that text does not parse as a number.
		/// </summary>
		public string FormattedValue
		{
			get
			{
				if (m_BasicTypeOfCounter == typeof(Byte))
				{
					return m_StringValue;
				}
				else
				{
					return ValToString(m_Value);
				}
			}
		}
		#endregion

		#region formatted-scaled-value

		/// <summary>
		/// Empty when Divisor is zero or negative, where SetValue stores 0 anyway. ADD and MULTIPLY
		/// show the unfolded m_ScaledValueEx; the other modes show m_ScaledValue, which SetValue
		/// folds under MaxValue only in the RETURN_SCALED modes.
		/// </summary>
		public string FormattedScaledValue
		{
			get
			{
				if (m_Divisor > 0)
				{
					double computedVal;
					if ((m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.ADD) ||
						(m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.MULTIPLY))
					{
						computedVal = m_ScaledValueEx;
					}
					else
					{
						computedVal = m_ScaledValue;
					}
					return (ValToString(computedVal));
				}
				else
				{
					return "";
				}
			}
		}
		#endregion

		#region formatted-per-second-value
		/// <summary>
		/// Empty when the counter was created with per-second values disabled.
		/// </summary>
		public string FormattedValuePerSecond
		{
			get
			{
				if (m_isPerSecondValid)
					return (ValToString(m_ValuePerSecond));
				else
					return "";
			}
		}
		#endregion

		#region formatted-scaled-per-second-value
		/// <summary>
		/// Chooses between the Ex field and the folded field the same way FormattedScaledValue
		/// does, but is gated only on IsPerSecondValid, not on DivisorPerSecond.
		/// </summary>
		public string FormattedScaledValuePerSecond
		{
			get
			{
				if (m_isPerSecondValid)
				{
					double computedVal;
					if ((m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.ADD) ||
						(m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.MULTIPLY))
					{
						computedVal = m_ScaledValuePerSecondEx;
					}
					else
					{
						computedVal = m_ScaledValuePerSecond;
					}
					return (ValToString(computedVal));
				}
				else
					return "";
			}
		}
		#endregion

		#region format
		// counter display format
		private ServerCounters.FORMAT m_DisplayFormat;
		/// <summary>
		/// Drives ValToString, and its enum name is passed to GetValue, where "IP6_ADDRESS"
		/// switches to IPv6 text.
		/// </summary>
		public ServerCounters.FORMAT DisplayFormat
		{
			get
			{
				return m_DisplayFormat;
			}
			set
			{
				m_DisplayFormat = value;
			}
		}
		#endregion

		#region value
		internal double m_Value;
		public double Value
		{
			get
			{
				return m_Value;
			}
		}
		#endregion

		#region scaled-value
		internal double m_ScaledValue;
		/// <summary>
		/// ADD and MULTIPLY return the value before folding; every other mode returns
		/// m_ScaledValue.
		/// </summary>
		public double ScaledValue
		{
			get
			{
				if ((m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.ADD) ||
					(m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.MULTIPLY))
				{
					return (m_ScaledValueEx);
				}
				else
				{
					return (m_ScaledValue);
				}
			}
		}
		#endregion

		#region value-per-second
		internal double m_ValuePerSecond;
		public double ValuePerSecond
		{
			get
			{
				return m_ValuePerSecond;
			}
		}
		#endregion

		#region scaled-value-per-second
		internal double m_ScaledValuePerSecond;
		public double ScaledValuePerSecond
		{
			get
			{
				if ((m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.ADD) ||
					(m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.MULTIPLY))
				{
					return (m_ScaledValuePerSecondEx);
				}
				else
				{
					return (m_ScaledValuePerSecond);
				}
			}
		}
		#endregion

		#region max-value
		private double m_maxValue;
		/// <summary>
		/// The getter reports the range reached with the current multiplier, not the stored max. In
		/// ADD modes that is max*(1+Multiplier): max 100 with Multiplier 2 gives 300. Every other
		/// mode uses max^(Multiplier+1): 100^3. The setter ignores zero and negative values, so a
		/// positive max cannot be cleared again; while it is 0, SetValue skips folding.
		/// </summary>
		public double MaxValue
		{
			get
			{
				if ((m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.ADD) ||
					(m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.ADD_RETURN_SCALED))
				{
					return (m_maxValue + (m_maxValue * m_Multiplier));
				}
				else
				{
					return (Math.Pow(m_maxValue, (m_Multiplier + 1)));
				}
			}
			set
			{
				if (value > 0)
				{
					m_maxValue = value;
				}
			}
		}
		#endregion

		#region max-value
		private double m_maxValuePerSecond;
		/// <summary>
		/// Same range rule as MaxValue, applied to the per-second multiplier.
		/// </summary>
		public double MaxValuePerSecond
		{
			get
			{
				if ((m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.ADD) ||
					(m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.ADD_RETURN_SCALED))
				{
					return (m_maxValuePerSecond +
						(m_maxValuePerSecond * m_MultiplierPerSecond));
				}
				else
				{
					return (Math.Pow(m_maxValuePerSecond,
						(m_MultiplierPerSecond + 1)));
				}
			}
			set
			{
				if (value > 0)
				{
					m_maxValuePerSecond = value;
				}
			}
		}
		#endregion

		#region auto-scale
		/// <summary>
		/// Defaults to MULTIPLY, so folding starts as soon as a positive MaxValue is set.
		/// </summary>
		ServerCounters.AUTOSCALE_MODE m_AutoScaleMode = ServerCounters.AUTOSCALE_MODE.MULTIPLY;

		public ServerCounters.AUTOSCALE_MODE AutoScaleMode
		{
			get
			{
				return m_AutoScaleMode;
			}
			set
			{
				m_AutoScaleMode = value;
			}
		}
		#endregion

		#region divisor
		// value divisor for m_ScaledValue
		private long m_Divisor;
		/// <summary>
		/// Zero or negative makes SetValue store 0 for both scaled fields and makes
		/// FormattedScaledValue empty.
		/// </summary>
		public long Divisor
		{
			get
			{
				return m_Divisor;
			}
			set
			{
				m_Divisor = value;
			}
		}
		#endregion

		#region divisor-per-second
		// value divisor for m_ScaledValuePerSecond
		private long m_DivisorPerSecond;
		public long DivisorPerSecond
		{
			get
			{
				return m_DivisorPerSecond;
			}
			set
			{
				m_DivisorPerSecond = value;
			}
		}
		#endregion

		#region m_Multiplier
		private int m_Multiplier;
		/// <summary>
		/// Changed only by SetValue's autoscale step; Clear leaves it as it is.
		/// </summary>
		public int Multiplier
		{
			get
			{
				return m_Multiplier;
			}
		}
		#endregion

		#region m_MultiplierPerSecond
		private int m_MultiplierPerSecond;
		public int MultiplierPerSecond
		{
			get
			{
				return m_MultiplierPerSecond;
			}
		}
		#endregion

		#region reset-delay
		/// <summary>
		/// m_AutoScaleResetDelay is the configured countdown length; the other two are the live
		/// countdowns for value folding and per-second folding.
		/// </summary>
		private int m_AutoScaleResetDelay;
		private int m_ResetDelay;
		private int m_ScaledResetDelay;

		/// <summary>
		/// Write-only; stores the configured delay and restarts both live countdowns. Negative
		/// values are ignored. Both constructors set it to 10.
		/// </summary>
		public int AutoScaleResetDelay
		{
			set
			{
				if (value >= 0)
				{
					m_ScaledResetDelay =
						m_ResetDelay =
						m_AutoScaleResetDelay = value;
				}
			}
		}

		#endregion

		#region function-total-elapsed-time
		internal double m_FunctionTotalElapsedTime;

		// total elapsed time in the loop controlled by
		// a runtime flag; valid only if relevant
		// runtime flag is turned on
		public double FunctionTotalElapsedTime
		{
			get
			{
				return m_FunctionTotalElapsedTime;
			}
		}

		#endregion

		#region counter-family
		// Indicate the Counter family
		// in which the counter belongs to
		private ServerCounters.COUNTERS_TYPE m_Family;
		public ServerCounters.COUNTERS_TYPE Family
		{
			get
			{
				return m_Family;
			}
			set
			{
				m_Family = value;
			}
		}
		#endregion

		#region counter-category
		// Indicate the Counter category
		// in which the counter belongs to
		// (Performance, Threshold, Internal)
		private ServerCounters.COUNTER_CATEGORY m_Category;
		public ServerCounters.COUNTER_CATEGORY Category
		{
			get
			{
				return m_Category;
			}
		}
		#endregion

		#region is-per-second-valid

		/// <summary>
		/// Stays true for counters built with the single-name constructor.
		/// </summary>
		private bool m_isPerSecondValid = true;
		public bool IsPerSecondValid
		{
			get
			{
				return m_isPerSecondValid;
			}
			set
			{
				m_isPerSecondValid = value;
			}
		}
		#endregion

		#region in-perfmon

		private bool m_inPerfMon;
		public bool InPerfMon
		{
			get
			{
				return m_inPerfMon;
			}
			set
			{
				m_inPerfMon = value;
			}
		}
		#endregion

		#region may-decrease

		private bool m_mayDecrease;
		public bool MayDecrease
		{
			get
			{
				return m_mayDecrease;
			}
			set
			{
				m_mayDecrease = value;
			}
		}
		#endregion

		#region tag
		// object container for C# users
		private object m_Tag;
		public object Tag
		{
			get
			{
				return m_Tag;
			}
			set
			{
				m_Tag = value;
			}
		}
		#endregion

		#region array index
		private ServerCounters.SYSCFG_IDX m_arrayIndex;
		public ServerCounters.SYSCFG_IDX ArrayIndex
		{
			get
			{
				return m_arrayIndex;
			}
		}
		#endregion

		#region bit mask
		private long m_bitMask;
		public long BitMask
		{
			get
			{
				return m_bitMask;
			}
		}
		#endregion

		#region

		/// <summary>
		/// m_PreviousValue is the reading that the rate is measured against; m_ResetValue is the
		/// baseline taken by Reset.
		/// </summary>
		private double m_PreviousValue;
		private double m_ResetValue;

		#endregion

		#region

		/// <summary>
		/// Keep Value/Divisor before folding, so each refresh folds from the same unfolded figure
		/// rather than from an already folded one.
		/// </summary>
		private double m_ScaledValueEx;
		private double m_ScaledValuePerSecondEx;

		#endregion

		#region

		/// <summary>
		/// Selects the GetValue branch and gives the element size used to turn an array index into
		/// a byte offset.
		/// </summary>
		private Type m_BasicTypeOfCounter;
		private string m_StringValue;

		/// <summary>
		/// m_Offset is the byte position of the field inside the snapshot buffer; m_Length is the
		/// maximum string length for Byte counters.
		/// </summary>
		private Int32 m_Offset;
		private Int32 m_Length;
		/// <summary>
		/// Makes the first reading its own previous reading, so the first rate is 0 rather than the
		/// whole value; Clear sets it again.
		/// </summary>
		private bool firstPass = true;

		/// <summary>
		/// Address family handed to ctmon.Inet_ntop when IPv6 text is produced.
		/// </summary>
		private const int AF_INET6 = 23;

		#endregion

		#endregion


		#region Constructors Creates and initializes a new instance of the Class

		/// <summary>
		/// Defaults the array index to cfgFILES and the bit mask to 0.
		/// </summary>
		public Counter(ServerCounters.COUNTERS_TYPE CounterFamily, ServerCounters.COUNTER_CATEGORY CounterCategory,
			string Name, Type Type, int LengthOrScale, ServerCounters.FORMAT Format,
			bool IsPerSecondValid, bool InPerfMon, bool MayDecrease) :
			this(CounterFamily, CounterCategory, Name, Type, LengthOrScale,
			Format, IsPerSecondValid, InPerfMon, MayDecrease,
			ServerCounters.SYSCFG_IDX.cfgFILES, 0)
		{
		}

		public Counter(ServerCounters.COUNTERS_TYPE CounterFamily, ServerCounters.COUNTER_CATEGORY CounterCategory,
			string Name, Type Type, int LengthOrScale, ServerCounters.FORMAT Format,
			bool IsPerSecondValid, bool InPerfMon, bool MayDecrease,
			ServerCounters.SYSCFG_IDX arrayIndex) :
			this(CounterFamily, CounterCategory, Name, Type, LengthOrScale, Format,
			IsPerSecondValid, InPerfMon, MayDecrease, arrayIndex, 0)
		{
		}

		/// <summary>
		/// Name may end in "[n]" to address element n of an array field. LengthOrScale serves both
		/// as the string length and as the divisor, and 0 there means 1000. The constructor throws
		/// when the name is not a field of the structure chosen by the family.
		/// </summary>
		public Counter(ServerCounters.COUNTERS_TYPE CounterFamily, ServerCounters.COUNTER_CATEGORY CounterCategory,
			string Name, Type Type, int LengthOrScale, ServerCounters.FORMAT Format, 
			bool IsPerSecondValid, bool InPerfMon, bool MayDecrease,
			ServerCounters.SYSCFG_IDX arrayIndex, Int64 bitMask)
		{
			m_Family = CounterFamily;
			m_Category = CounterCategory;
			m_Name = Name;
			m_BasicTypeOfCounter = Type;
			m_ShortDesc = m_LongDesc = "";
			m_DisplayFormat = ServerCounters.FORMAT.INTDEC;

			m_Length = LengthOrScale;
			m_DisplayFormat = Format;
			m_arrayIndex = arrayIndex;
			m_bitMask = bitMask;

			// arrays go here                                             
			int leftBrace = Name.IndexOf('[');
			Int32 arrayOffset = 0;

			// Example: "Foo[3]" on an Int32 counter looks up field "Foo" and adds 3*4 = 12 bytes.
			// Only the parameter Name is shortened, so m_Name keeps the brackets.
			if (leftBrace != -1)
			{
				// get array name without including "[" and number
				Name = m_Name.Substring(0, leftBrace);
				// get array index (from "[" position to "]" position)
				int rightBrace = m_Name.IndexOf(']');
				string indexStr = m_Name.Substring(leftBrace + 1,
					rightBrace - leftBrace - 1);

				// get offset 
				try
				{
					// A non-numeric index leaves arrayOffset at 0, which selects the first
					// element.
					arrayOffset = Convert.ToInt32(indexStr);
				}
				catch
				{
				}

				// convert index into offset
				// by multiplying with array type size 
				// similar to pointer offset computing
				int sizeOfType = Marshal.SizeOf(m_BasicTypeOfCounter);
				arrayOffset *= sizeOfType;
			}

			// set offset
			try
                        {
                                // Marshal.OffsetOf throws for a field the structure lacks; the
                                // catch turns that into an Exception naming the counter. Families
                                // other than these four leave m_Offset at 0.
                                if (CounterFamily == ServerCounters.COUNTERS_TYPE.SYSTEM_SNAPSHOT) 
                                {
                                        IntPtr fieldOffset = Marshal.OffsetOf(typeof(GSMS), Name);
                                        m_Offset = (Int32)fieldOffset + arrayOffset;
                                } 
                                else if (CounterFamily == ServerCounters.COUNTERS_TYPE.USER_SNAPSHOT) 
                                {
                                        IntPtr fieldOffset = Marshal.OffsetOf(typeof(GUMS), Name);
                                        m_Offset = (Int32)fieldOffset + arrayOffset;
                                } 
                                else if (CounterFamily == ServerCounters.COUNTERS_TYPE.FILE_SNAPSHOT) 
                                {
                                        IntPtr fieldOffset = Marshal.OffsetOf(typeof(GFMS), Name);
                                        m_Offset = (Int32)fieldOffset + arrayOffset;
                                } 
                                else if (CounterFamily == ServerCounters.COUNTERS_TYPE.SQLS_SNAPSHOT) 
                                {
                                        IntPtr fieldOffset = Marshal.OffsetOf(typeof(SQLS), Name);
                                        m_Offset = (Int32)fieldOffset + arrayOffset;
                                }
                        }
                        catch
                        {
                                throw new Exception("ServerCounters - Unknown Counter Name ( " + Name + " )");
                        }

			if (LengthOrScale == 0)
			{
				LengthOrScale = 1000;
			}

			m_Divisor = LengthOrScale;
			// Integer division: 1000 or more yields at least 1, but anything from 1 to 999 yields
			// 0, and SetValue then stores 0 for the scaled per-second values.
			m_DivisorPerSecond = LengthOrScale / 1000;

			AutoScaleResetDelay = 10;
			m_Multiplier = m_MultiplierPerSecond = 0;

			m_isPerSecondValid = IsPerSecondValid;
			m_inPerfMon = InPerfMon;
			m_mayDecrease = MayDecrease;
		}

		/// <summary>
		/// Backward compatible c-tor
		/// </summary>
		/// <param name="Name"></param>
		public Counter(string Name)
		{
			// No offset lookup happens here, so m_Offset stays 0, and the per-second divisor is
			// 1000 instead of the 1 the other constructor derives from 1000.
			m_Name = Name;
			m_BasicTypeOfCounter = typeof(Int32);
			m_ShortDesc = m_LongDesc = "";
			m_DisplayFormat = ServerCounters.FORMAT.INTDEC;

			m_Divisor = 1000;
			m_DivisorPerSecond = 1000;

			AutoScaleResetDelay = 10;
			m_Multiplier = m_MultiplierPerSecond = 0;
		}

		#endregion

		//-------------------
		// Methods
		//-------------------

		public void Clear()
		{
			// Zeroes the readings and rates but not the Ex fields, the multipliers or
			// m_ResetValue, and re-arms firstPass so the next reading starts a fresh rate.
			m_ScaledValuePerSecond =
				m_ScaledValue =
				m_ValuePerSecond =
				m_Value =
				m_PreviousValue = 0;

			firstPass = true;
		}

		public void Reset()
		{
			// From here on AccumulatedValue counts from the current reading.
			m_ResetValue = m_Value;
		}

		/// <summary>
		/// Takes an already extracted reading and updates only the rate; the scaled values and
		/// autoscale state are not touched. refreshInterval is treated as milliseconds: going from
		/// 100 to 150 over 500 gives 50/0.5 = 100 per second. Always returns an empty string.
		/// </summary>
		internal string SetValue(int counterVal,
			bool highLow, long scthrtimbas,
			double refreshInterval)
		{
			string strRetVal = "";

			m_PreviousValue = m_Value;

			if (highLow)
			{
				// convert value before using it
				m_Value = ctmon.RevInt32(counterVal);
			}
			else
			{
				m_Value = counterVal;
			}

			if (firstPass)
			{
				m_PreviousValue = m_Value;
				firstPass = false;
			}

			// A refreshInterval of 0 makes this a floating-point division by zero, which gives
			// infinity or NaN rather than an exception.
			m_ValuePerSecond = (m_Value - m_PreviousValue)
				/ (refreshInterval / 1000);

			// Counters that must not decrease report a rate of 0 instead of a negative rate.
			if ((m_ValuePerSecond < 0) && (!m_mayDecrease))
				m_ValuePerSecond = 0;

			m_PreviousValue = m_Value;

			return (strRetVal);
		}

		/// <summary>
		/// Same steps as the Int32 overload; an unsigned input keeps values above Int32.MaxValue
		/// positive.
		/// </summary>
		internal string SetValue(UInt32 counterVal,
			bool highLow, long scthrtimbas,
			double refreshInterval)
		{
			string strRetVal = "";

			m_PreviousValue = m_Value;

			if (highLow)
			{
				// convert value before using it
				m_Value = ctmon.RevUInt32(counterVal);
			}
			else
			{
				m_Value = counterVal;
			}

			if (firstPass)
			{
				m_PreviousValue = m_Value;
				firstPass = false;
			}

			m_ValuePerSecond = (m_Value - m_PreviousValue)
				/ (refreshInterval / 1000);

			if ((m_ValuePerSecond < 0) && (!m_mayDecrease))
				m_ValuePerSecond = 0;

			m_PreviousValue = m_Value;

			return (strRetVal);
		}

		/// <summary>
		/// Main refresh path: reads the field at m_Offset in the snapshot buffer, then derives the
		/// rate, the scaled values and the autoscale state. pSrc must point at a buffer laid out as
		/// the structure chosen at construction.
		/// </summary>
		unsafe internal string SetValue(byte* pSrc,
			bool highLow, long scthrtimbas, double refreshInterval)
		{
			string strRetVal = "";
			m_PreviousValue = m_Value;

			strRetVal = GetValue(pSrc + m_Offset,
				m_BasicTypeOfCounter, m_Length, highLow,
				m_DisplayFormat.ToString());
			// Byte counters keep their text and skip the rate and scaling. m_Value becomes the
			// parsed number or 0, and is left unchanged when the text is empty.
			if (m_BasicTypeOfCounter == typeof(Byte))
			{
				m_StringValue = strRetVal;
				if (strRetVal.Length > 0)
				{
					try
					{
						m_Value = Convert.ToDouble(strRetVal);
					}
					catch
					{
						m_Value = 0;
					}
				}
				return strRetVal;
			}

			// Empty text, which GetValue returns for unlisted types, leaves every value unchanged.
			if (strRetVal != "")
			{
				try
				{
					// In this case the unsigned text from GetValue is passed through RevInt32 once
					// more and converted back to unsigned text before it is parsed.
					if (highLow && (m_DisplayFormat == ServerCounters.FORMAT.IP_ADDRESS))
					{
						// Pack the bytes into an int.
						// It needs to be reversed if the system is not intel based.
						int tempval = ctmon.RevInt32((Int32)Convert.ToUInt32(strRetVal));
						strRetVal = ((UInt32)(tempval)).ToString();
					}

					m_Value = Convert.ToDouble(strRetVal);

					if (firstPass)
					{
						m_PreviousValue = m_Value;
						firstPass = false;
					}

					// With per-second disabled, m_ValuePerSecond keeps its earlier value, which is
					// 0 after Clear or construction.
					if (m_isPerSecondValid)
						m_ValuePerSecond = (m_Value - m_PreviousValue) /
							(refreshInterval / 1000);

					if ((m_ValuePerSecond < 0) && (!m_mayDecrease))
						m_ValuePerSecond = 0;

					m_PreviousValue = m_Value;

					// handle scaled values
					if (m_Divisor > 0)
					{
						// Example: reading 5000 with divisor 1000 puts 5 in both fields; folding
						// below changes only m_ScaledValue.
						m_ScaledValue = m_ScaledValueEx = m_Value / m_Divisor;
					}
					else
					{
						m_ScaledValue = m_ScaledValueEx = 0;
					}

					if (m_isPerSecondValid && (m_DivisorPerSecond > 0))
					{
						m_ScaledValuePerSecond = m_ScaledValuePerSecondEx =
							m_ValuePerSecond / m_DivisorPerSecond;
					}
					else
					{
						m_ScaledValuePerSecond = m_ScaledValuePerSecondEx = 0;
					}

					// handle autoscale
					if (m_AutoScaleMode != ServerCounters.AUTOSCALE_MODE.NO_AUTOSCALE)
					{
						// get info
						if (m_maxValue > 0)
						{
							// When the countdown has run out, the multiplier drops to 0 and the
							// value is folded afresh, so the scale can shrink after readings fall.
							if (m_ResetDelay <= 0)
							{
								m_Multiplier = 0;
								m_ResetDelay = m_AutoScaleResetDelay;
							}

							if ((m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.ADD) ||
								(m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.ADD_RETURN_SCALED))
							{
								// substract multiplier
								if (m_Multiplier > 0)
								{
									// Starting from the kept multiplier means the scale can only
									// grow while the countdown runs.
									m_ScaledValue = m_ScaledValueEx - m_maxValue * m_Multiplier;
								}
								else
								{
									m_ScaledValue = m_ScaledValueEx;
								}

								// ADD example: max 100, Ex 350, multiplier 0 gives 250, 150 and
								// then 50, ending with multiplier 3. The loop ends because
								// m_maxValue is known to be positive here.
								while (m_ScaledValue > m_maxValue)
								{
									m_Multiplier++;
									m_ScaledValue =
										m_ScaledValueEx - m_maxValue * m_Multiplier;
								}

								// While a multiplier is active, the countdown goes down by one
								// when the test holds and restarts otherwise; at zero, the next
								// refresh resets the multiplier.
								if (m_Multiplier > 0)
								{
									if ((m_ScaledValue * m_maxValue *
										(m_Multiplier - 1)) < m_maxValue)
									{
										m_ResetDelay--;
									}
									else
									{
										m_ResetDelay = m_AutoScaleResetDelay;
									}
								}
							}
							else if (
								(m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.MULTIPLY) ||
								(m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.MULTIPLY_RETURN_SCALED))
							{
								// div multiplier
								if (m_Multiplier > 0)
								{
									m_ScaledValue = m_ScaledValueEx /
										Math.Pow(m_maxValue, m_Multiplier);
								}
								else
								{
									m_ScaledValue = m_ScaledValueEx;
								}

								// If max is 1 or less, dividing never brings the value under max,
								// so no scaling is done in that case.
								while ((m_maxValue > 1) && (m_ScaledValue > m_maxValue))
								{
									m_Multiplier++;
									m_ScaledValue /= m_maxValue;
								}

								if (m_Multiplier > 0)
								{
									// Example: max 10 with multiplier 2 counts down while the
									// folded value is below 10^1.
									if (m_ScaledValue <
										Math.Pow(m_maxValue, (m_Multiplier - 1)))
									{
										m_ResetDelay--;
									}
									else
									{
										m_ResetDelay = m_AutoScaleResetDelay;
									}
								}
							}
						}

						// get info
						if (m_maxValuePerSecond > 0)
						{
							// Mirrors the value block using m_MultiplierPerSecond and
							// m_ScaledResetDelay, with the same configured delay.
							if (m_ScaledResetDelay <= 0)
							{
								m_MultiplierPerSecond = 0;
								m_ScaledResetDelay = m_AutoScaleResetDelay;
							}

							if ((m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.ADD) ||
								(m_AutoScaleMode == ServerCounters.AUTOSCALE_MODE.ADD_RETURN_SCALED))
							{
								// substract multiplier
								if (m_MultiplierPerSecond > 0)
								{
									m_ScaledValuePerSecond = m_ScaledValuePerSecondEx -
										m_maxValuePerSecond * m_MultiplierPerSecond;
								}
								else
								{
									m_ScaledValuePerSecond = m_ScaledValuePerSecondEx;
								}

								while (m_ScaledValuePerSecond > m_maxValuePerSecond)
								{
									m_MultiplierPerSecond++;
									m_ScaledValuePerSecond = m_ScaledValuePerSecondEx -
										m_maxValuePerSecond * m_MultiplierPerSecond;
								}

								if (m_MultiplierPerSecond > 0)
								{
									if ((m_ScaledValuePerSecond *
										m_maxValuePerSecond *
										(m_MultiplierPerSecond - 1)) < m_maxValuePerSecond)
									{
										m_ScaledResetDelay--;
									}
									else
									{
										m_ScaledResetDelay = m_AutoScaleResetDelay;
									}
								}
							}
							else if (
								(m_AutoScaleMode ==
								ServerCounters.AUTOSCALE_MODE.MULTIPLY) ||
								(m_AutoScaleMode ==
								ServerCounters.AUTOSCALE_MODE.MULTIPLY_RETURN_SCALED))
							{
								// div multiplier
								if (m_MultiplierPerSecond > 0)
								{
									m_ScaledValuePerSecond = m_ScaledValuePerSecondEx /
										Math.Pow(m_maxValuePerSecond, m_MultiplierPerSecond);
								}
								else
								{
									m_ScaledValuePerSecond = m_ScaledValuePerSecondEx;
								}

								while ((m_maxValuePerSecond > 1) &&
									(m_ScaledValuePerSecond > m_maxValuePerSecond))
								{
									m_MultiplierPerSecond++;
									m_ScaledValuePerSecond /= m_maxValuePerSecond;
								}

								if (m_MultiplierPerSecond > 0)
								{
									if (m_ScaledValuePerSecond <
										Math.Pow(m_maxValuePerSecond,
										(m_MultiplierPerSecond - 1)))
									{
										m_ScaledResetDelay--;
									}
									else
									{
										m_ScaledResetDelay = m_AutoScaleResetDelay;
									}
								}
							}
						}
					}
				}
				catch (System.Exception)
				{
					// Any parse or conversion failure zeroes m_Value but leaves the rate and
					// scaled fields as earlier steps left them; the caller still receives the
					// text.
					m_Value = 0;
				}
			}
			return (strRetVal);
		}


		/// <summary>
		/// Reads one field of the given type at pSrc and returns it as decimal text, or as IPv6
		/// text when the format says so, whatever the type. Types not listed give an empty string.
		/// The method is static, so it depends only on its arguments.
		/// </summary>
		unsafe internal static string GetValue(byte* pSrc, Type CounterType,
			int Length, bool highLow, string displayFormat)
		{
			// add cases
			string strRetVal = "";
			
			if (displayFormat.Equals("IP6_ADDRESS")) {
				// Text buffer of 64 characters for the IPv6 address text.
				StringBuilder buf = new StringBuilder(64);
				ctmon.Inet_ntop(AF_INET6, (void*)pSrc, buf);
				return buf.ToString();
			}
			
			switch (CounterType.ToString())
			{
				case "System.Byte":
					// it's not a counter it's a time string
					if (Length == 0) {
						strRetVal = ((Byte)(*(Byte*)pSrc)).ToString();
					}					
					// it's a counter of a string
					else
					{
						for (int i = 0; i < Length; i ++)
						{
							if (*pSrc == 0)
							{
								break;
							}
							strRetVal += 
								Convert.ToChar(*pSrc);
							pSrc++;
						}
					}
					break;
				case "System.Int16":
					Int16 valueInt16 = *(Int16*)pSrc;
					if (highLow) {
						valueInt16 = ctmon.RevInt16(valueInt16);
					}
					strRetVal = valueInt16.ToString();
					break;
				case "System.Int32":
					Int32 value32 = *(Int32*)pSrc;
					// check the byte order in case of not intel based machine
					if (highLow) {
						value32 = ctmon.RevInt32(value32);
					}
					strRetVal = value32.ToString();
					break;

				// Reads the same bits as Int32 and shows them unsigned, so 0xFFFFFFFF gives
				// "4294967295" instead of "-1".
				case "System.UInt32":
					value32 = *(Int32*)pSrc;
					// check the byte order in case of not intel based machine
					if (highLow) {
						value32 = ctmon.RevInt32(value32);
					}
					strRetVal = ((UInt32)value32).ToString();
					break;
				case "System.Int64":
					Int64 bigValue = *(Int64*)pSrc;
					// check the byte order in case of not intel based machine
					if (highLow) {
						bigValue = ctmon.RevInt64(bigValue);
					}
					strRetVal = bigValue.ToString();
					break;
				// Same reinterpretation for 64 bits.
				case "System.UInt64":
					bigValue = *(Int64*)pSrc;
					// check the byte order in case of not intel based machine
					if (highLow) {
						bigValue = ctmon.RevInt64(bigValue);
					}
					strRetVal = ((UInt64)bigValue).ToString();
					break;
			}
			return strRetVal;
		}


		/// <summary>
		/// Returns the string format of the value passed as argument.
		/// string format is set with the format passed in the ctor or
		/// with the member DisplayFormat (see m_Format 
		/// and server counters (VSTAT))
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		private string ValToString(double val)
		{
			// An unlisted format returns this text, and any exception returns "Invalid Value".
			const string NOLOCAL_INVALID = "Invalid DisplayFormat";
			try
			{
				switch (m_DisplayFormat)
				{
				case ServerCounters.FORMAT.CHAR:
					// Rounds to the nearest integer and shows the character with that code.
					return (Convert.ToString(Convert.ToChar(Convert.ToInt32(val))));
				case ServerCounters.FORMAT.INTDEC:
					// N0 rounds and uses the current culture's group separator: 1234.6 gives
					// "1,235" in en-US.
					return ((val).ToString("N0"));
				case ServerCounters.FORMAT.INTHEX:
					{
						Int64 ival = Convert.ToInt64(val);
						// Convert.ToInt64 rounds, so 255.0 gives "0xff".
						return ("0x" + ival.ToString("x"));
					}
				case ServerCounters.FORMAT.INTHEX_NO_PREFIX:
					{
						Int64 ival = Convert.ToInt64(val);
						return (ival.ToString("x"));
					}
				case ServerCounters.FORMAT.DATE:
					{
						return ((ctmon.DateFromTicks((Int32)val)).Trim());
					}
				case ServerCounters.FORMAT.ELAP_TIME_DAY:
				case ServerCounters.FORMAT.ELAP_TIME_SEC:
				case ServerCounters.FORMAT.ELAP_TIME_MSEC:
					// The cast truncates toward zero before the time split.
					return (this.Convert2hms((Int64)val, m_DisplayFormat));
				case ServerCounters.FORMAT.IP_ADDRESS:
					{
						string computedValue = new IPAddress((Int64) val).ToString();
						if (computedValue.Equals("0.0.0.0"))
							return "Internal ( IP = 0.0.0.0 )";

						return (computedValue);
					}
				case ServerCounters.FORMAT.IP6_ADDRESS:
					{
						// Only reached for numeric values; the IPv6 text itself comes from
						// GetValue.
						return val.ToString();
					}
				case ServerCounters.FORMAT.VERSION_ID:
					{
						// Convert.ToInt32 throws above Int32.MaxValue, which sends the value to
						// the catch. The branches below are reached when the counter holds the
						// bits as a negative Int32 and the cast to UInt32 restores them. Example
						// for the middle branch: 0xAB312345 gives "Vb.3.12345". Values at or below
						// 0xA0000000 give "".
						UInt32 computedValue = (UInt32)Convert.ToInt32(val);
						string computedValueRet;
						UInt32 valueToConvert;
						if (computedValue > 0xC0000000)
						{
							computedValueRet = "V";
							valueToConvert = ((computedValue >> 25) & 0x1F) + 10;
							computedValueRet += valueToConvert.ToString("d");
							valueToConvert = (computedValue >> 20) & 0x1F;
							computedValueRet += "." + valueToConvert.ToString("d");
							valueToConvert = computedValue & 0x0FFFFF;
							computedValueRet += "." + valueToConvert.ToString("d");
							return (computedValueRet);
						}
						else if (computedValue > 0xA9000000)
						{
							computedValueRet = "V";
							valueToConvert = (computedValue >> 24) - 0xA0;
							computedValueRet += valueToConvert.ToString("x");
							valueToConvert = (computedValue >> 20) & 0x0F;
							computedValueRet += "." + valueToConvert.ToString("x");
							valueToConvert = computedValue & 0x0FFFFF;
							computedValueRet += "." + valueToConvert.ToString("x");
							return (computedValueRet);
						}
						else if (computedValue > 0xA0000000)
						{
							computedValueRet = "V";
							valueToConvert = (computedValue >> 24) - 0xA0;
							computedValueRet += valueToConvert.ToString("x");
							valueToConvert = (computedValue >> 12) & 0x0FFF;
							computedValueRet += "." + valueToConvert.ToString("x");
							valueToConvert = computedValue & 0x0FFF;
							computedValueRet += "." + valueToConvert.ToString("x");
							return (computedValueRet);
						}
						else
						{
							return ("");
						}
					}
				case ServerCounters.FORMAT.VERSION_ID2:
					{
						// Low 7 bits and the remaining bits: 300 gives "Mini = 44 - Build = 2".
						UInt32 computedValue = (UInt32)Convert.ToInt32(val);
						UInt32 mini = computedValue & 0x7F;
						UInt32 build = (computedValue >> 7);
						string tmp = "Mini = " + mini;
						tmp = tmp + " - Build = " + build;
						return tmp;
					}
				case ServerCounters.FORMAT.PORT_ID:
					{
						Int64 portToCheck = Convert.ToInt64(val);
						// Matched as upper-case hex text with "0x" and "L" around it, so
						// 0x11222211 becomes "0x11222211L" and maps to the first name; values not
						// listed give "Unknown Port".
						string inHex = "0x" + portToCheck.ToString("X") + "L";
						switch (inHex)
						{
							case "0x11222211L": return ("ctPort88OPEN");
							case "0x11333311L": return ("ctPortATTUNIX386");
							case "0x11444411L": return ("ctPortVINES");
							case "0x11555511L": return ("ctPortCHORUS");
							case "0x11666611L": return ("ctPortOS2_2x");
							case "0x11777711L": return ("ctPortALPHA");
							case "0x11888811L": return ("ctPortHP9000");
							case "0x11999911L": return ("ctPortINTERACTIVE");
							case "0x11AAAA11L": return ("ctPortLYNXOS386");
							case "0x11BBBB11L": return ("ctPortAPPLEAUX");
							case "0x11CCCC11L": return ("ctPortNECEWS4800");
							case "0x11DDDD11L": return ("ctPortWNT386");
							case "0x11EEEE11L": return ("ctPortQNX");
							case "0x11FFFF11L": return ("ctPortRS6000");
							case "0x22111122L": return ("ctPortQNXRTP");
							case "0x22333322L": return ("ctPortOS2_1x");
							case "0x22444422L": return ("ctPortSCO386");
							case "0x22555522L": return ("ctPortMSDOS");
							case "0x22666622L": return ("ctPortSUN41");
							case "0x22777722L": return ("ctPortMSWINDOWS");
							case "0x22888822L": return ("ctPortSOLARIS");
							case "0x22999922L": return ("ctPortNLM");
							case "0x22AAAA22L": return ("ctPortMIPSABI");
							case "0x22BBBB22L": return ("ctPortAPPLE7");
							case "0x22CCCC22L": return ("ctPortWIN95");
							case "0x22DDDD22L": return ("ctPortLINUX");
							case "0x22EEEE22L": return ("ctPortSYSMAN");
							case "0x22FFFF22L": return ("ctPortWNTALPHA");
							case "0x33111133L": return ("ctPortWNTMIPS");
							case "0x33222233L": return ("ctPortSOL386");
							case "0x33333333L": return ("ctPortWindowsNT_PowerPC");
							case "0x33444433L": return ("ctPortSolarisPowerPC");
							case "0x33555533L": return ("ctPort386BSD");
							case "0x33666633L": return ("ctPortSGI");
							case "0x33777733L": return ("ctPortSPARC_LINUX");
							case "0x33888833L": return ("ctPortMACOSX");
							case "0x33999933L": return ("ctPortMACLNX");
							case "0x33AAAA33L": return ("ctPortNETBSD386");
							case "0x33BBBB33L": return ("ctPortDGU386");
							case "0x33CCCC33L": return ("ctPortWINCE");
							default: return ("Unknown Port");
						} // switch
					}
				case ServerCounters.FORMAT.YES_NO:
					{
						// Rounds first, so 0.4 gives "No" and 0.6 gives "Yes".
						Int64 v = Convert.ToInt64(val);
						if (v == 0)
							return ("No");
						else
							return ("Yes");
					}
				default:
					return (NOLOCAL_INVALID);
				} //switch

			}
			catch
			{
				return ("Invalid Value");
			}
		}

		/// <summary>
		/// Treats val divided by ServerCounters.scthrtimbas as seconds and the remainder as
		/// thousandths. Example: base 1000 and val 3723456 give 1 h 2 m 3 s and 456, shown for
		/// ELAP_TIME_SEC with ":" and "." as "01 : 02 : 03 . 456".
		/// </summary>
		private string Convert2hms(Int64 val, ServerCounters.FORMAT format)
		{
			NumberFormatInfo nfInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
			string decimalSep = nfInfo.NumberDecimalSeparator;

			DateTimeFormatInfo dtInfo = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
			string timeSep = dtInfo.TimeSeparator;

			// A zero base is replaced by 1 in the shared static field, which affects every counter
			// that uses it.
			if (ServerCounters.scthrtimbas == 0)
			{
				ServerCounters.scthrtimbas = 1;
			}

			Int64 ms = (Int64)(val / ServerCounters.scthrtimbas);
			Int64 ms2 = (Int64)((((Int64)val % ServerCounters.scthrtimbas) * 1000) / ServerCounters.scthrtimbas);
			Int32 days = (Int32)(ms / (24 * 3600));
			ms -= days * (3600 * 24);
			Int32 hours = (Int32)(ms / 3600);
			ms -= hours * 3600;
			Int32 minutes = (Int32)(ms / 60);
			ms -= minutes * 60;
			Int32 seconds = (Int32)ms;

			// The days are subtracted before the hours are taken, so only ELAP_TIME_DAY shows
			// them: 90000 seconds shows as "01 : 00 : 00 . 000" in SEC format. MSEC shows only the
			// seconds within the minute.
			if (format == ServerCounters.FORMAT.ELAP_TIME_DAY)
			{
				return (days + " - " + hours.ToString("d2") + " " + timeSep + " " +
					minutes.ToString("d2") + " " + timeSep + " " + seconds.ToString("d2"));
			}
			else if (format == ServerCounters.FORMAT.ELAP_TIME_SEC)
			{
				return (hours.ToString("d2") + " " + timeSep + " " +
					minutes.ToString("d2") + " " + timeSep + " " + seconds.ToString("d2") + " " +
					decimalSep + " " + ms2.ToString("d3"));
			}
			else if (format == ServerCounters.FORMAT.ELAP_TIME_MSEC)
			{
				return (seconds.ToString("d2") + " " + decimalSep + " " + ms2.ToString("d3"));
			}

			return ("Invalid DisplayFormat");
		}
	};

	#endregion

	#region IndexedList
	/// <summary>
	/// An ArrayList controlled access to Counter
	/// </summary>
	public class IndexedList : System.Collections.CollectionBase
	{
		/// <summary>
		/// Linear, case-sensitive search on the full name including any brackets; returns the first
		/// match or null.
		/// </summary>
		public Counter this[string Name]
		{
			get
			{
				foreach (Counter current in List)
				{
					if (current.Name == Name)
						return (current);
				}
				return (null);
			}
		}

		public Counter this[int index]
		{
			get
			{
				// Casts the stored item; an out-of-range index throws ArgumentOutOfRangeException
				// from CollectionBase.
				return (Counter)(List[index]);
			}
		}

		public int Add(Counter value)
		{
			// No duplicate check is made, so the by-name indexer finds the earliest counter added
			// under a given name.
			return (List.Add(value));
		}

	}
	#endregion
};
