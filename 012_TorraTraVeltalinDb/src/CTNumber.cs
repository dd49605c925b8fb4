using System;

using System.Text;  
    
namespace TorraTra.VeltalinDb
{
    /** 
    The 'CTNumber' object implements the c-treeDB NUMBER type in a contained number object.
    */
    public class CTNumber
    {
        /// <summary>
        /// Both fields stay zero, so every CTException raised in this class carries zero as its
        /// file and line values.
        /// </summary>
        private static int __FILE__ = 0;
        private static int __LINE__ = 0;
        /** The current number value stored as represented in the c-treeDB engine. 
        Do not work directly with this member. Use the methods defined in this class
        */
        public CTNUMBER m_number;
        /** Default constructor. Set the number to zero. */
        public CTNumber()
        {
            // The value is zeroed through the engine instead of being left as a default struct, so
            // an engine-valid zero is always in place before any other call.
            this.Zero();
        }

        /** Initialize a new 'CTNumber' object from an intetger value.
        @param value The value to initialize the new 'CTNumber' from.
        */
        public CTNumber(int value)
        {
            SetNumber(value);
        }

        /** Initialize a new 'CTNumber' object from a double value.
        @param value The value to initialize the new 'CTNumber' from.
        */
        public CTNumber(double value)
        {
            SetNumber((double)value);
        }

        /** Initialize a new 'CTNumber' object from a 'CTNUMBER' c-treeDB NUMBER format native type.
        @param value The value to initialize the new 'CTNumber' from.
        */
        public CTNumber(CTNUMBER value)
        {
            SetNumber(value);
        }

        /** Initialize a new 'CTNumber' object from a 'CTMoney' value. 
        @param value The value to initialize the new 'CTNumber' from.
        */
        public CTNumber(CTMoney value)
        {
            SetNumber(value);
        }


        /** Initialize a new 'CTNumber' object from a String value. 
        @param value The value to initialize the new 'CTNumber' from.
        */
        public CTNumber(string value)
        {
            SetNumber(value);
        }

        /** Initialize a new 'CTNumber' object from a 'CTBigint' object. 
        @param value The value to initialize the new 'CTNumber' from.
        */
        public CTNumber(CTBigint value)
        {
            SetNumber(value);
        }

        /** Initialize a new 'CTNumber' object from a 'CTCurrency' object. 
        @param value The value to initialize the new 'CTNumber' from.
        */
        public CTNumber(CTCurrency value)
        {
            SetNumber(value);
        }

        /** Initialize a new 'CTNumber' object from a 'CTNumber' object.
        @param value The value to initialize the new 'CTNumber' from.
        */
        public CTNumber(CTNumber value)
        {
            SetNumber(value);
        }


        /** Test for zero value.
        @return True if this number value is zero. False, otherwise.
         */
        public bool IsZero()
        {
            return ctdb.IsNumberZero(m_number);
        }

        /** Zero this number. */
        public void Zero()
        {
            CTDBRET ret = ctdb.NumberZero(out m_number);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't set number to zero", __FILE__, __LINE__);
            }
        }

        /** Round this number to a specific digit.
        @param scale Digit to round number to.
        @return The rounded number.
        */
        public CTNumber Round(int scale)
        {
            // The value is rounded in place and the same object is returned, so the caller's
            // operand changes too and calls can be chained; write a.Round(2) on a copy to keep the
            // original.
            CTDBRET ret = ctdb.NumberRound(ref m_number, scale);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't round number", __FILE__, __LINE__);
            }
            // Returns this object and not a new one, so any other reference to it sees the rounded
            // value.
            return this;
        }

        /** Return the number of integral digits in the number value.
        @return An integer representing the number of integral digits.
         */
        public int IntegralDigits()
        {
            // The engine reports the integral digit count through the first out argument and the
            // decimal digit count through the second; only the first is returned here.
            int intDigits = 0;
            int decDigits;
            CTDBRET ret = ctdb.NumberGetDecimal(m_number, out intDigits, out decDigits);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't get the number of integral digits", __FILE__, __LINE__);
            }
            return intDigits;
        }

        /** Return the number of decimal digits in the number value.
        @return An integer representing the number of decimal digits.
        */
        public int DecimalDigits()
        {
            int intDigits = 0;
            int decDigits;
            // Note the order of the out arguments: the engine's second out value is the one
            // returned by this method.
            CTDBRET ret = ctdb.NumberGetDecimal(m_number, out decDigits, out intDigits);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't get the number of decimal digits", __FILE__, __LINE__);
            }

            return intDigits;
        }

        /** Set a new value for this 'CTNumber' object.
        @param value The value to initialize this 'CTNumber' object.
        */
        public void SetNumber(int value)
        {
            CTDBRET ret = ctdb.LongToNumber(value, out m_number);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't convert long to number", __FILE__, __LINE__);
            }
        }

        /** Set a new value for this 'CTNumber' object.
        @param value The value to initialize this 'CTNumber' object.
        */
        public void SetNumber(double value)
        {
            CTDBRET ret = ctdb.FloatToNumber(value, out m_number);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't convert float to number", __FILE__, __LINE__);
            }
        }

        /** Set a new value for this 'CTNumber' object.
        @param value The value to initialize this 'CTNumber' object.
        */
        public void SetNumber(CTMoney value)
        {
            // The raw MONEY integer is handed to the engine, which converts it into a NUMBER, so
            // this pairs with CTMoney.AsMoney.
            CTDBRET ret = ctdb.MoneyToNumber(value.AsMoney(), out m_number);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't convert money to number", __FILE__, __LINE__);
            }
        }

        /** Set a new value for this 'CTNumber' object.
        @param value The value to initialize this 'CTNumber' object.
        */
        public void SetNumber(string value)
        {
            CTDBRET ret = ctdb.StringToNumber(value, out m_number);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't convert string to number", __FILE__, __LINE__);
            }
        }

        /** Set a new value for this 'CTNumber' object.
        @param value The value to initialize this 'CTNumber' object.
        */
        public void SetNumber(CTBigint value)
        {
            CTDBRET ret = ctdb.BigIntToNumber(value.AsBigint(), out m_number);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't convert bigint to number", __FILE__, __LINE__);
            }
        }

        /** Set a new value for this 'CTNumber' object.
        @param value The value to initialize this 'CTNumber' object.
        */
        public void SetNumber(CTCurrency value)
        {
            CTDBRET ret = ctdb.CurrencyToNumber(value.AsCurrency(), out m_number);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't convert currency to number", __FILE__, __LINE__);
            }
        }

        /** Set a new value for this 'CTNumber' object.
        @param value The value to initialize this 'CTNumber' object.
        */
        public void SetNumber(CTNumber value)
        {
            // The engine copy fills this object's own storage, so the two objects do not share
            // state afterwards.
            CTDBRET ret = ctdb.NumberCopy(out m_number, value.m_number);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't copy number", __FILE__, __LINE__);
            }
        }

        /** Set a new value for this 'CTNumber' object.
        @param value The value to initialize this 'CTNumber' object.
        */
        public void SetNumber(CTNUMBER value)
        {
            // The native value goes through the engine copy rather than a plain assignment, so the
            // stored value is always engine-produced.
            CTDBRET ret = ctdb.NumberCopy(out m_number, value);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't copy number", __FILE__, __LINE__);
            }
        }

        /** Convert the original number value to a long integer
        @return A long integer representing the original number value.
        */
        public int AsLong()
        {
            int result;
            CTDBRET ret = ctdb.NumberToLong(m_number, out result);

            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't convert number to long", __FILE__, __LINE__);
            }

            return result;
        }

        /** Convert the original number value to a Floating Point number
        @return A Floating Point number representing the original number value.
        */
        public double AsFloat()
        {
            double result;
            CTDBRET ret = ctdb.NumberToFloat(m_number, out result);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't convert number to float", __FILE__, __LINE__);
            }
            return result;
        }

        /** Convert the original number value to a MONEY value
        @return A MONEY value that represents the original number value.
         */
        public CTMoney AsMoney()
        {
            CTMoney money = new CTMoney();
            // The engine writes the raw MONEY representation straight into the new object's field,
            // bypassing CTMoney's conversions.
            CTDBRET ret = ctdb.NumberToMoney(m_number, out money.m_money);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't convert number to money", __FILE__, __LINE__);
            }
            return money;
        }

        /** Convert the original number value to a display string
        @return A string that represents the original number value.
        */
        public string AsString()
        {
            // The engine receives the builder's capacity of 128 as the buffer size; a result that
            // does not fit comes back as a nonzero code and an exception, not as truncated text.
            StringBuilder builder = new StringBuilder(128);
            CTDBRET ret = ctdb.NumberToString(m_number, builder, builder.Capacity);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't convert number to string", __FILE__, __LINE__);
            }
            return builder.ToString();
        }

        /** Convert the original number value to a 'CTBigint' object
        @return A 'CTBigint' object that is equivalent to the original number value.*/
        public CTBigint AsBigint()
        {
            CTBigint bigint = new CTBigint();
            CTDBRET ret = ctdb.NumberToBigInt(m_number, out bigint.m_bigint);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't convert number to bigint", __FILE__, __LINE__);
            }
            return bigint;
        }

        /** Convert the original number value to a a 'CTCurrency' value
        @return a 'CTCurrency' value that is equivalent to the original number value.
        */
        public CTCurrency AsCurrency()
        {
            CTCurrency currency = new CTCurrency();
            CTDBRET ret = ctdb.NumberToCurrency(m_number, out currency.m_currency);
            if (ret != 0)
            {
                throw new CTException((int)ret, "Can't convert number to currency", __FILE__, __LINE__);
	        }
            return currency;
        }

        /** Convert this 'CTNumber' object to a a 'CTNUMBER' value
        @return A C-treeDB format NUMBER representation of this number value.
        */
        public CTNUMBER AsNumber()
        {
	        // Returns the stored struct value; operations made on the result afterwards do not
	        // reach back into this object.
	        return m_number;
        }

        /** Calculate the absolute number value. 
        @return The absulute value of the original number value.
         */
        public CTNumber Abs()
        {
            CTNumber a = new CTNumber();
            // Abs builds a new object and leaves this one unchanged, unlike Round.
            CTDBRET ret = ctdb.NumberAbs(m_number, out a.m_number);
            if( ret != 0 )
            {
                throw new CTException((int)ret, "Can't retrieve the abs value of number", __FILE__, __LINE__);
            }
            return a;
        }

          
        public override bool Equals(Object obj)
        {
            if (!(obj is CTNumber))
            {
                return false;
            }

            // Equality asks the engine to compare, so values equal in number but stored
            // differently are still treated as equal.
            if (ctdb.NumberCmp(this.m_number, ((CTNumber)obj).m_number) != 0)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // The hash comes from the struct's default hashing over its stored fields, which may
            // differ for values the engine compares as equal.
            return m_number.GetHashCode();
        }


        /** Implements 'CTNumber' object adding syntax .
        @param left First operand in CTNumber value addition.
        @param right Second operand in CTNumber value addition.
        */
        public static CTNumber operator+(CTNumber left, CTNumber right)
        {
            // The default constructor zeroes the result through the engine first; the engine
            // result then overwrites it, and a failure raises CTException with both operands
            // unchanged.
            CTNumber result = new CTNumber();
            CTDBRET ret = ctdb.NumberAdd(left.m_number, right.m_number, out result.m_number);
            if (ret != 0)
	        {
                throw new CTException((int)ret, "Can't add two numbers", __FILE__, __LINE__);
	        }

	        return result;
        }


        /** Implements 'CTNumber' object subtruction syntax .
        @param left First operand in CTNumber value subtruction.
        @param right Second operand value subtruction.
        */
        public static CTNumber operator-(CTNumber left, CTNumber right)
        {
	        CTNumber result = new CTNumber();
            CTDBRET ret = ctdb.NumberSub(left.m_number, right.m_number, out result.m_number);
            if (ret != 0)
	        {
                throw new CTException((int)ret, "Can't subtract two numbers", __FILE__, __LINE__);
	        }

	        return result;
        }


        /** Implements 'CTNumber' object multiply syntax .
        @param left First operand in CTNumber value multiply.
        @param right Second operand value multiply.
        */
        public static CTNumber operator*(CTNumber left, CTNumber right)
        {
	        CTNumber result = new CTNumber();
            CTDBRET ret = ctdb.NumberMul(left.m_number, right.m_number, out result.m_number);
            if (ret != 0)
	        {
                throw new CTException((int)ret, "Can't multiply two numbers", __FILE__, __LINE__);
	        }

	        return result;
        }


        /** Implements 'CTNumber' object division syntax .
        @param left First operand in CTNumber value division.
        @param right Second operand value division.
        */
        public static CTNumber operator/(CTNumber left, CTNumber right)
        {
	        CTNumber result = new CTNumber();
            // A nonzero engine code, for example from division by zero, becomes CTException
            // instead of returning a partial result.
            CTDBRET ret = ctdb.NumberDiv(left.m_number, right.m_number, out result.m_number);
            if (ret != 0)
	        {
                throw new CTException((int)ret, "Can't divide two numbers", __FILE__, __LINE__);
	        }

	        return result;
        }

        /** Implements 'CTNumber' object "less than" compare syntax .
        @param left First operand in CTNumber value compare.
        @param right Second operand value compare.
        */
        public static bool operator<(CTNumber left, CTNumber right)
        {
	        // Each comparison operator maps the sign of the engine comparison: negative means left
	        // is smaller, zero means equal, positive means left is larger.
	        if (ctdb.NumberCmp(left.m_number, right.m_number) >= 0)
	        {
		        return false;
	        }
	        return true;
        }

        /** Implements 'CTNumber' object "less or equal" compare syntax .
        @param left First operand in CTNumber value compare.
        @param right Second operand value compare.
        */
        public static bool operator<=(CTNumber left, CTNumber right)
        {
	        if (ctdb.NumberCmp(left.m_number, right.m_number) > 0)
	        {
		        return false;
	        }
	        return true;
        }

        /** Implements 'CTNumber' object "greater than" compare syntax .
        @param left First operand in CTNumber value compare.
        @param right Second operand value compare.
        */
        public static bool operator>(CTNumber left, CTNumber right)
        {
	        if (ctdb.NumberCmp(left.m_number, right.m_number) <= 0)
	        {
		        return false;
	        }
	        return true;
        }

        /** Implements 'CTNumber' object "greater or equal" compare syntax .
        @param left First operand in CTNumber value compare.
        @param right Second operand value compare.
        */
        public static bool operator>=(CTNumber left, CTNumber right)
        {
	        if (ctdb.NumberCmp(left.m_number, right.m_number) < 0)
	        {
		        return false;
	        }
	        return true;
        }

        /** Implements 'CTNumber' object "Is equal" compare syntax .
        @param left First operand in CTNumber value compare.
        @param right Second operand value compare.
        */
        public static bool operator==(CTNumber left, CTNumber right)
        {
	        if ((object)left == null || (object)right == null) return (object)left == (object)right;
	        if (ctdb.NumberCmp(left.m_number, right.m_number) != 0)
	        {
		        return false;
	        }
	        return true;
        }

        /** Implements 'CTNumber' object "is not equal" compare syntax .
        @param left First operand in CTNumber value compare.
        @param right Second operand value compare.
        */
        public static bool operator !=(CTNumber left, CTNumber right)
        {
	        if ((object)left == null || (object)right == null) return (object)left != (object)right;
	        if (ctdb.NumberCmp(left.m_number, right.m_number) == 0)
	        {
		        return false;
	        }
	        return true;
        }

    }
}
