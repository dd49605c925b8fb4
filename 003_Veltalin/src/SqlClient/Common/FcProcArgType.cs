/*
 * Holds a procedure argument type code limited to two values and moves it to and from an FcStream.
 * The setter maps any other code to the user type, and Write sends the stored short.
 */
namespace Veltalin.SqlClient.Common
{
    class FcProcArgType
    {
        const short FC_SQL_USERTYPE = 0;
        const short FC_SQL_NUMERICTYPE = 1;

        short m_procArgType;
        public short ProcArgType
        {
            get { return m_procArgType; } 
            set {
                // For example, 1 is kept, while 7 or -1 becomes 0.
                switch (value)
                {
                    case FC_SQL_USERTYPE:
                    case FC_SQL_NUMERICTYPE:
                        m_procArgType = value;
                        break;
                    default:
                        m_procArgType = FC_SQL_USERTYPE;
                        break;
                }
            }
        }

        public FcProcArgType(int paramType)
        {
            ProcArgType = (short)paramType;
        }

        public FcProcArgType()
        {
            ProcArgType = FC_SQL_USERTYPE;
        }

        public void Write(FcStream outSt)
        {
            outSt.Write(m_procArgType);
        }

        public void Read(FcStream inSt)
        {
	        // Read assigns the field directly and bypasses the setter, so a received value outside
	        // 0 and 1 is stored as it is.
	        m_procArgType = (short)inSt.ReadInt32();
        }
    }
}
