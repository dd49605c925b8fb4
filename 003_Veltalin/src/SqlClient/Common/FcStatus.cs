/*
 * Wraps a single int status value that is written to and read from an FcStream as one 32-bit
 * integer.
 */
namespace Veltalin.SqlClient.Common
{
    internal class FcStatus
    {
        private int m_value = 0;

        // Constructor
        public FcStatus()
        {
        }

        // Constructor
        public FcStatus(int value)
        {
            m_value = value;
        }

        public int Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public void Write(FcStream oSt)
        {
            oSt.Write(m_value);
        }

        /// <summary>
        /// Overwrites the current value with the next int from the stream.
        /// </summary>
        public void Read(FcStream iSt)
        {
            m_value = iSt.ReadInt32();
        }
    }
}
