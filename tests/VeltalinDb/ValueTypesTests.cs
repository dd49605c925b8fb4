/*
 * Checks that the date, time, datetime, bigint and money types compare and do arithmetic on their
 * own stored numbers, with no engine call. Comparisons with null must also work without an
 * exception.
 */
using TorraTra.VeltalinDb;
using Xunit;

namespace Tests.VeltalinDb
{
    /// <summary>
    /// The rules the value types compute themselves, on their packed numbers, without the engine.
    /// </summary>
    public class ValueTypesTests
    {
        [Fact]
        public void PackedDatesAndTimesOrderAndCombineByTheirNumbers()
        {
            CTDate first = new CTDate(730000u), later = new CTDate(730031u);
            Assert.True(first < later && first <= later && later > first && later >= first);
            Assert.True(first != later && first == 730000u && !(first != 730000u));
            // Subtraction works on the stored numbers: 730031 − 730000 = 31.
            Assert.Equal(31u, (later - first).GetDate());
            // Addition also sums the raw numbers: 730000 + 730031 = 1460031.
            Assert.Equal(new CTDate(1460031u), first + later);

            CTTime noon = new CTTime { m_time = 43200 }, evening = new CTTime { m_time = 64800 };
            Assert.True(noon < evening && !(noon >= evening) && noon == 43200u);
            Assert.Equal(21600u, (evening - noon).m_time);
            // Division is computed on m_time: 86400 / 43200 = 2.
            Assert.Equal(2u, (new CTTime { m_time = 86400 } / noon).m_time);

            CTDateTime start = new CTDateTime { m_datetime = 730000.25 }, end = new CTDateTime { m_datetime = 730000.75 };
            Assert.True(start < end && end >= start && start == 730000.25 && start != end);
            // The datetimes subtract as doubles: 730000.75 − 730000.25 = 0.5.
            Assert.Equal(0.5, (end - start).GetDateTime());
            Assert.True(start.Equals(new CTDateTime { m_datetime = 730000.25 }));
            CTDate noDate = null;
            // The null comparisons show the equality operators accept a null operand without
            // throwing.
            Assert.True(noDate == null && first != null);
        }

        [Fact]
        public void BigintArithmeticAndAbsWorkOnTheValue()
        {
            CTBigint a = new CTBigint { m_bigint = -9000000000L }, b = new CTBigint { m_bigint = 3 };
            Assert.Equal(-9000000003L, (a - b).AsBigint());
            // The quotient −3000000000 is outside the int range, so the division must keep 64-bit
            // values.
            Assert.Equal(-3000000000L, (a / b).AsBigint());
            Assert.True(a < b && b > a && a != b && !(a == b));
            // abs takes the value as its argument and returns its magnitude, 9000000000.
            Assert.Equal(9000000000L, a.abs(a).AsBigint());
        }

        [Fact]
        public void MoneyComparesWithNullWithoutThrowing()
        {
            CTMoney m = null;
            Assert.True(m == null);
            Assert.True(new CTMoney() != null);
        }
    }
}
