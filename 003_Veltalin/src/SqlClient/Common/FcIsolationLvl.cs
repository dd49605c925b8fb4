namespace Veltalin.SqlClient.Common
{
    /// <summary>
    /// The isolation level of a transaction handle; one int on the wire.
    /// </summary>
    internal sealed class FcIsolationLvl
    {
        private FcIsolationLevel m_isolationLevel;

        public FcIsolationLvl(FcIsolationLevel isolationLevel)
        {
            m_isolationLevel = isolationLevel;
        }

        public FcIsolationLevel IsolationLevel
        {
            get { return m_isolationLevel; }
        }

        public void Write(FcStream outSt)
        {
            outSt.Write((int)m_isolationLevel);
        }

        public void Read(FcStream inSt)
        {
            m_isolationLevel = (FcIsolationLevel)inSt.ReadInt32();
        }
    }
}
