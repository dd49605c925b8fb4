using System;
using System.Text;

// This module contains C# implementation of the CTMoney and the utility 
// methods that used internaly on this implementation.

namespace TorraTra.VeltalinDb
{
	/** 
    The 'CTMoney' object implements the c-treeDB MONEY type in a contained 
    money object.
    */
	public class CTMoney
	{
		/// <summary>
		/// Both fields stay zero, so every CTException raised in this class carries zero as its
		/// file and line values.
		/// </summary>
		private static int __FILE__ = 0;
		private static int __LINE__	= 0;
		/** The current money value stored as represented in the c-treeDB engine. 
        Do not work directly with this member. Use the methods defined in this class*/
		public int m_money;

		/** Default constructor */
		public CTMoney()
		{
			// Zero is written directly instead of through the engine, because a raw value of zero
			// needs no conversion.
			m_money = 0;
		}

		/** 
        @param money money value to initialize the new 'CTMoney' with.
         */
		public CTMoney(int money)
		{
			// The int is taken as the raw engine MONEY value, not as a whole amount of money,
			// because SetMoney(int) stores it without conversion.
			SetMoney(money);
		}

		/**
        @param money money value to initialize the new 'CTMoney' with.*/
		public CTMoney(double money)
		{
			SetMoney(money);
		}

		/**
        @param money money value to initialize the new 'CTMoney' with.*/
		public CTMoney(String money)
		{
			SetMoney(money);
		}

		/**
        @param money money value to initialize the new 'CTMoney' with.
         */
		public CTMoney(CTMoney money)
		{
			// Copies the raw engine value, so the copy compares equal to the source without any
			// engine call.
			this.m_money = money.m_money;
		}

		/** Explicit conversion operator from double to CTMoney
        @param value the double to convert from
        */
		public static explicit operator CTMoney(double value)
		{
            return new CTMoney(value);
		}

		/** Explicit conversion operator from int to CTMoney.
        @param value int to convert from.
         */
		public static explicit operator CTMoney(int value)
		{
            // Like the int constructor, this treats the int as a raw engine MONEY value, so
            // (CTMoney)5 and (CTMoney)5.0 need not hold the same amount.
            return new CTMoney(value);
		}

		/** Explicit conversion operator from string to CTMoney.
        @param value value to convert from.
        */
		public static explicit operator CTMoney(String value)
		{
            return new CTMoney(value);
		}

		/** 
        set a value for this 'CTMoney' object.
        @param value the double to set the value from.
         */
		public void SetMoney(double value)
		{
			// Any nonzero engine code aborts with an exception, and the out argument may already
			// have overwritten the previous value by then.
			CTDBRET ret = ctdb.FloatToMoney(value, out m_money);
			if (ret != 0)
			{
				throw new CTException((int)ret, "Can't initialize CTMoney object", __FILE__, __LINE__);
			}
		}

		/** 
        set a value for this 'CTMoney' object.
        @param value value to set the value from.
        */
		public void SetMoney(int value)
		{
			// The int is stored as is, without any engine conversion, so it must already be in the
			// engine's MONEY representation; this differs from the double and string overloads,
			// which convert through the engine.
			m_money = value;
		}

		/** 
        set a value for this 'CTMoney' object.
        @param str string to set the value from.
        */
		public void SetMoney(String str)
		{
			// The string is parsed by the engine; a nonzero code, for example on unparsable text,
			// raises CTException and never returns silently.
			CTDBRET ret = ctdb.StringToMoney(str, out m_money);
			if (ret != 0)
			{
				throw new CTException((int)ret, "Can't initialize CTMoney object", __FILE__, __LINE__);
			}
		}

		/** 
        set a value for this 'CTMoney' object.
        @param money  money to set the value from.
        */
		public void SetMoney(CTMoney money)
		{
			m_money = money.m_money;
		}

		/** Convert the current money value to a long integer
        @return A long integer that is equivalent to the original money value.
        */
		public int AsLong()
		{
			// Unlike AsMoney, this asks the engine to turn the stored amount into an integer, so
			// the result can differ from the raw value.
			int result; 
			CTDBRET ret = ctdb.MoneyToLong(m_money, out result);
			if (ret != 0)
			{
				throw new CTException((int)ret, "Can't convert CTMoney object to LONG", __FILE__, __LINE__);
			}
			return result;
		}

		/** Convert the current money value to a floating point number
        @return A double that is equivalent to the original money value.
        */
		public double AsFloat()
		{
			double result;
			CTDBRET ret = ctdb.MoneyToFloat(m_money, out result);
			if (ret != 0)
			{
				throw new CTException((int)ret, "Can't convert CTMoney object to CTFLOAT", __FILE__, __LINE__);
			}
			return result;
		}

		/** Convert the current money value to an integer.
        @return An integer that is equivalent to the original value.
         */
		public int AsMoney()
		{
			// Returns the raw engine representation unchanged, which is the form SetMoney(int) and
			// the int constructor expect, so the two round-trip exactly.
			return m_money;
		}

		/** Convert the current money value to a string
        @return A string that is equivalent to the original money value.
        */
		public String AsString()
		{
			// The builder's capacity is passed as the buffer size, so the engine writes at most 65
			// characters; a longer result comes back as a nonzero code and an exception rather
			// than truncated text.
			StringBuilder builder = new StringBuilder(65);
			CTDBRET ret = ctdb.MoneyToString(m_money, builder, builder.Capacity);
			if (ret != 0)
			{
				throw new CTException((int)ret, "Can't convert CTMoney object to string", __FILE__, __LINE__);
			}
			return builder.ToString();
		}

		/** Convert specified string to a money value and update this CTMoney object.
        @param str String to convert from. 
         */
		public void StringToMoney(String str)
		{
			// This does the same work as SetMoney(String) but reports a different message when the
			// conversion fails.
			CTDBRET ret = ctdb.StringToMoney(str, out m_money);
			if (ret != 0)
			{
				throw new CTException((int)ret, "Can't convert string to money", __FILE__, __LINE__);
			}
		}

        /** Calculate the absolute number value. 
        @return The absulute value of the original money value.
         */
        public CTMoney abs()
        {
            CTMoney a = new CTMoney();

            // MoneyAbs returns the value directly with no status code, so this method never raises
            // an engine error.
            a.m_money = ctdb.MoneyAbs(this.m_money);
            return a;
        }

        public override bool Equals(Object obj)
        {
            if (!(obj is CTMoney))
            {
                return false;
            }

            // Equality is decided by the engine comparison, not by comparing raw integers.
            if (ctdb.MoneyCmp(this.m_money, ((CTMoney)obj).m_money) != 0)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return  m_money.GetHashCode();
        }
 
        /** Implements CTMoney object adding syntax 
        @param left First operand in CTMoney value addition.
        @param right Second operand in CTMoney value addition.
        */
		public static CTMoney operator+(CTMoney left, CTMoney right)
		{
			CTMoney result = new CTMoney();

			// The result is written straight into the new object's field; if the engine reports an
			// error such as overflow, the exception replaces the result and neither operand
			// changes.
			CTDBRET ret = ctdb.MoneyAdd(left.m_money, right.m_money, out result.m_money);
			if (ret != 0)
			{
				throw new CTException((int)ret, "Can't add two money objects", __FILE__, __LINE__);
			}
			return result;
		}

        /** Implements CTMoney object subtruction syntax .
        @param left First operand in CTMoney value subtruction.
        @param right Second operand value subtruction.
        */
		public static CTMoney operator-(CTMoney left, CTMoney right)
		{
			CTMoney result = new CTMoney();

			CTDBRET ret = ctdb.MoneySub(left.m_money, right.m_money, out result.m_money);
			if (ret != 0)
			{
				throw new CTException((int)ret, "Can't subtract two money objects", __FILE__, __LINE__);
			}
			return result;
		}


        /** Implements CTMoney object multiply syntax .
        @param left First operand in CTMoney value multiply.
        @param right Second operand value multiply.
        */
		public static CTMoney operator*(CTMoney left, CTMoney right)
		{
			CTMoney result = new CTMoney();

			CTDBRET ret = ctdb.MoneyMul(left.m_money, right.m_money, out result.m_money);
			if (ret != 0)
			{
				throw new CTException((int)ret, "Can't multiply two money objects", __FILE__, __LINE__);
			}
			return result;
		}
        /** Implements CTMoney object division syntax .
        @param left First operand in CTMoney value division.
        @param right Second operand value division.
        */
		public static CTMoney operator/(CTMoney left, CTMoney right)
		{
			CTMoney result = new CTMoney();

			// Errors from the engine, such as division by zero, come back as a nonzero code and
			// turn into CTException.
			CTDBRET ret = ctdb.MoneyDiv(left.m_money, right.m_money, out result.m_money);
			if (ret != 0)
			{
				throw new CTException((int)ret, "Can't divide two money objects", __FILE__, __LINE__);
			}
			return result;
		}

        /** Implements CTMoney object "less than" compare syntax .
        @param left First operand in CTMoney value compare.
        @param right Second operand value compare.
        */
		public static bool operator<(CTMoney left, CTMoney right)
		{
			// Each comparison operator maps the sign of the engine comparison: negative means left
			// is smaller, zero means equal, positive means left is larger.
			if (ctdb.MoneyCmp(left.m_money, right.m_money) >= 0)
			{
				return false;
			}
			return true;
		}

        /** Implements CTMoney object "less or equal" compare syntax .
        @param left First operand in CTMoney value compare.
        @param right Second operand value compare.
        */
		public static bool operator<=(CTMoney left, CTMoney right)
		{
			if (ctdb.MoneyCmp(left.m_money, right.m_money) > 0)
			{
				return false;
			}
			return true;
		}


        /** Implements CTMoney object "greater than" compare syntax 
        @param left First operand in CTMoney value compare.
        @param right Second operand value compare.
        */
		public static bool operator>(CTMoney left, CTMoney right)
		{
			if (ctdb.MoneyCmp(left.m_money, right.m_money) <= 0)
			{
				return false;
			}
			return true;
		}

        /** Implements CTMoney object "greater or equal" compare syntax .
        @param left First operand in CTMoney value compare.
        @param right Second operand value compare.
        */
		public static bool operator>=(CTMoney left, CTMoney right)
		{
			if (ctdb.MoneyCmp(left.m_money, right.m_money) < 0)
			{
				return false;
			}
			return true;
		}

        /** Implements CTMoney object "Is equal" compare syntax .
        @param left First operand in CTMoney value compare.
        @param right Second operand value compare.
        */
		public static bool operator==(CTMoney left, CTMoney right)
		{
			if ((object)left == null || (object)right == null)
				return (object)left == (object)right;
			if (ctdb.MoneyCmp(left.m_money, right.m_money) != 0)
			{
				return false;
			}
			return true;
		}

        /** Implements CTMoney object "is not equal" compare syntax .
        @param left First operand in CTMoney value compare.
        @param right Second operand value compare.
        */
		public static bool operator !=(CTMoney left, CTMoney right)
		{
			if ((object)left == null || (object)right == null)
				return (object)left != (object)right;
			if (ctdb.MoneyCmp(left.m_money, right.m_money) == 0)
			{
				return false;
			}
			return true;
		}
	}
}
