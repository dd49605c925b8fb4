/*
 * Holds an identifier made of two time-like ints, a query timeout and four single bytes. It
 * serializes them as three ints followed by a four-byte block, in a fixed order that Read mirrors.
 * GenUUid fills only the two time values with random numbers; the timeout comes from its setter,
 * and only Read sets the four bytes.
 */
using System;

namespace Veltalin.SqlClient.Common
{
    internal class FcUUid
    {
        private int m_timeHigh;
        private int m_timeLow;
        private int m_query_timeout;
        private byte m_family;
        private byte m_host1;
        private byte m_host2;
        private byte m_host3;

        /// <summary>
        /// These properties are write-only; the values leave the object only through Write.
        /// </summary>
        public int TimeHigh
        {
            set { this.m_timeHigh = value; }
        }
        public int TimeLow
        {
            set { this.m_timeLow = value; }
        }
        public int QueryTimeout
        {
            set { this.m_query_timeout = value; }
        }

        public FcUUid()
        {
        }

        public void Write(FcStream outSt)
        {
            outSt.Write(this.m_timeHigh);
            outSt.Write(this.m_timeLow);
            outSt.Write(this.m_query_timeout);
            byte[] value = new byte[4];
            value[0] = this.m_family;
            value[1] = this.m_host1;
            value[2] = this.m_host2;
            value[3] = this.m_host3;
            outSt.Write(value, 0, value.Length);
        }

        public void Read(FcStream inSt)
        {
            m_timeHigh = inSt.ReadInt32();
            m_timeLow = inSt.ReadInt32();
            m_query_timeout = inSt.ReadInt32();
            byte[] value = new byte[4];
            // Fills the four byte fields in the same order Write emitted them.
            inSt.Read(value, 0, 4);
            m_family = value[0];
            m_host1 = value[1];
            m_host2 = value[2];
            m_host3 = value[3];
        }

        public void GenUUid()
        {
            // Uses a new Random on each call, and each of the two bytes gives 0 to 255. The else
            // branches run only for a zero byte, where negating still gives 0, so both fields end
            // in that range.
            Random r = new Random();
            byte[] n = new byte[2];
            r.NextBytes(n);
            if (n[0] > 0)
            {
                m_timeHigh = (int)n[0];
            }
            else
            {
                m_timeHigh = (int)-n[0];
            }

            if (n[1] > 0)
            {
                m_timeLow = (int)n[1];
            }
            else
            {
                m_timeLow = (int)-n[1];
            }
        }
    }
}
