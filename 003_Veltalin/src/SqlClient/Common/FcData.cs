namespace Veltalin.SqlClient.Common
{
    /// <summary>
    /// One chunk of long data for GetData and PutData: the buffer, the position in the long value,
    /// the length of the chunk, the request kind (1 char, 17 unicode, 12 or 15 binary) and the
    /// handle of the long column cell.
    /// </summary>
    internal sealed class FcData
    {
        private byte[] m_buffer;
        private int m_position;
        private int m_length;
        private short m_hostType;
        private string m_handle;

        public FcData()
        {
        }

        public FcData(byte[] buf, int pos, int len, short type, string handle)
        {
            m_buffer = buf;
            m_position = pos;
            m_length = len;
            m_hostType = type;
            m_handle = handle;
        }

        public byte[] Buffer
        {
            get { return m_buffer; }
            set { m_buffer = value; }
        }

        public string Handle
        {
            get { return m_handle; }
            set { m_handle = value; }
        }

        public short HostType
        {
            get { return m_hostType; }
            set { m_hostType = value; }
        }

        public int Length
        {
            get { return m_length; }
            set { m_length = value; }
        }

        public int Position
        {
            get { return m_position; }
            set { m_position = value; }
        }
    }
}
