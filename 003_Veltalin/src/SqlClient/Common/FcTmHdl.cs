/*
 * Holds a transaction handle's user name, isolation level, flag and level integers and current
 * transaction id, and serializes them to and from an FcStream. Write and Read handle the fields in
 * the same order, so changes to one must be mirrored in the other.
 */
namespace Veltalin.SqlClient.Common
{
    internal class FcTmHdl
    {
        private string m_user;     // user name
        private FcIsolationLvl m_isolationLvl; // isolation level
        public int m_transFlags;
        private int m_trLevel;

        private FcUUid m_curTrans; // current transaction id

        public FcIsolationLvl IsolationLvl
        {
            get
            {
                return this.m_isolationLvl;
            }
            set
            {
                this.m_isolationLvl = value;
            }
        }

        public FcTmHdl()
	    {
            m_user = "admin";
		    m_isolationLvl = new FcIsolationLvl(FcIsolationLevel.READ_COMMITTED);
		    m_curTrans = new FcUUid();
	    }

        ~FcTmHdl()
        {
            Close();
        }

        public void Close()
	    {
            m_user = null;
		    // After Close, Write and Read throw, because they call methods on these nulled
		    // objects.
		    m_isolationLvl = null;
		    m_curTrans = null;
	    }

        public void Write(FcStream outSt)
	    {
            FcSqlPacket.WriteString(outSt, m_user);
		    m_isolationLvl.Write(outSt);
		    outSt.Write(m_transFlags);
		    outSt.Write(m_trLevel);
		    m_curTrans.Write(outSt);
	    }

        public void Read(FcStream inSt) 
	    {
            m_user = FcSqlPacket.ReadString(inSt);
		    // Reads into the objects the constructor created rather than replacing them, so Read
		    // needs them non-null.
		    m_isolationLvl.Read(inSt);
		    m_transFlags = inSt.ReadInt32();
		    m_trLevel = inSt.ReadInt32();
		    m_curTrans.Read(inSt);
	    }	
    }
}
