namespace Veltalin.SqlClient.Common
{
    /// <summary>
    /// Tells which side wrote a request body: it travels as one int, the host type.
    /// </summary>
    internal sealed class FcCltSvr
    {
        private FcHostType m_hostType;

        public FcCltSvr(FcHostType hostType)
        {
            m_hostType = hostType;
        }

        public FcHostType HostType
        {
            get { return m_hostType; }
            set { m_hostType = value; }
        }

        public void Write(FcStream outSt)
        {
            outSt.Write((int)m_hostType);
        }

        public void Read(FcStream inSt)
        {
            m_hostType = (FcHostType)inSt.ReadInt32();
        }
    }
}
