/*
 * Exchanges stored-procedure parameter data between the client and server roles. Write and Read
 * start with the status word and the m_cltSvr header; Write flips the host type before sending it,
 * and the host type read back picks the layout. A request carries the full descriptor with
 * optional precision and scale arrays, per-cell indicators and non-null values. A reply carries a
 * parameter count, per-parameter flags, and the first row of indicators and values. On reading,
 * only parameters whose ProcArgType is 0x01 consume indicator and value data.
 */
namespace Veltalin.SqlClient.Common
{
    /*      IOSQLDA REPLY class.
    *                                               
    * Description:  this class is used the second time
    *               by Context.Execute, and used to
    *               return stored procedure IO parm info.
    *        
    *       fcda has numrows set at (0) construction time.
    *       These pkts are constructed at the END of a
    *       Context.Execute to return stored procedure
    *       I/O parm info.
    *        
    *       The server needs to be able to handle comm from with both 
    *       DLL client or from a "class client".
    */

    /*      IOSQLDA REPLY-class  */

    /// <summary>	A Function context service i/oqlda. </summary>
    internal sealed class FcSnIoSqlda // SN_IOSQLDA_CLASS
    {
        private int m_status;
        private FcCltSvr m_cltSvr;
        /// <summary>
        /// Per-parameter argument types. Read builds them from the flags it reads, while the reply
        /// Write replaces them with default instances.
        /// </summary>
        private FcProcArgType[] m_ioflags;
        /// <summary>
        /// Raw 16-bit flags, one per parameter, paired index for index with m_ioflags.
        /// </summary>
        private short[] m_flags;
        /// <summary>
        /// Parameter count, set only by Read. The reply Write uses it to size the flag arrays, so a
        /// zero count sends no parameter data.
        /// </summary>
        private int m_NumParams;
        private FcSqlDA m_DA;


        // Client Constructor
        /// <summary>	Specialized default constructor for use only by derived class. </summary>
        public FcSnIoSqlda()
        {
            m_cltSvr = new FcCltSvr(FcHostType.SN_SERVER);
        }

        // Server Constructor
        /// <summary>
        /// 	            Constructor. </summary>
        ///
        /// <param name="hostType">	Type of the host. </param>
        /// <param name="DA">	   	The DA. </param>
        public FcSnIoSqlda(FcHostType hostType, FcSqlDA DA)
        {
            m_cltSvr = new FcCltSvr(hostType);
            m_DA = DA;
        }

        /// <summary>	Finalizer. </summary>

        ~FcSnIoSqlda()
        {
            Close();
        }

        /// <summary>	Closes this. </summary>
        public void Close()
        {
            // Close can run both explicitly and from the finalizer; the null checks make the
            // second call leave the DA alone.
            if (m_DA != null)
            {
                // The DA is closed only in the SN_SERVER role, which depends on the last Write or
                // Read.
                if (m_cltSvr != null && m_cltSvr.HostType == FcHostType.SN_SERVER)
                {
                    m_DA.Close();
                    m_DA = null;
                }
            }

            if (m_ioflags != null)
            {
                for (int i = 0; i < m_ioflags.Length; i++)
                    m_ioflags[i] = null;
                m_ioflags = null;
            }

            m_cltSvr = null;
            m_flags = null;
        }

        /// <summary>	Writes. </summary>
        ///
        /// <param name="outSt">	[in,out] The out st. </param>

        public void Write(FcStream outSt)
        {
            // Status precedes the header in both branches.
            outSt.Write(m_status);

            if (m_cltSvr.HostType == FcHostType.SN_CLIENT)
            {
                /*  Write out a client side request. */

                m_cltSvr.HostType = FcHostType.SN_SERVER;
                m_cltSvr.Write(outSt);

                // A missing or empty DA is sent as a single zero count with nothing after it.
                if (m_DA == null || m_DA.NColumns == 0)
                {
                    outSt.Write((int)0);
                    return;
                }

                short nColumns = m_DA.NColumns;

                outSt.Write((int)nColumns);
                outSt.Write((int)m_DA.NVars);

                int i;

                for (i = 0; i < nColumns; i++)
                    outSt.Write((int)m_DA.GetHostType(i));

                int precFlag;
                int i1;

                // Precision and scale are each sent as a 32-bit flag of 1 or 0. One value per
                // column follows only when the DA holds that array.
                if (m_DA.PrecisionArray != null)
                {
                    precFlag = 1;
                    outSt.Write((int)precFlag);
                    for (i1 = 0; i1 < nColumns; i1++)
                        outSt.Write((int)m_DA.GetPrecision(i1));
                }

                else
                {
                    precFlag = 0;
                    outSt.Write((int)precFlag);
                }

                int scaleFlag;
                int i2;

                if (m_DA.ScaleArray != null)
                {
                    scaleFlag = 1;
                    outSt.Write((int)scaleFlag);
                    for (i2 = 0; i2 < nColumns; i2++)
                        outSt.Write((int)m_DA.GetScale(i2));
                }

                else
                {
                    scaleFlag = 0;
                    outSt.Write((int)scaleFlag);
                }

                // The row count comes after the optional arrays and before the lengths.
                int nRows = m_DA.NRows;
                outSt.Write((int)nRows);

                for (i2 = 0; i2 < nColumns; i2++)
                    outSt.Write((int)m_DA.GetLength(i2));

                // All indicators are sent, column by column as 32-bit values, before any value.
                for (int col = 0; col < nColumns; col++)
                { /* Col */
                    for (int row = 0; row < nRows; row++) /* Row */
                        outSt.Write((int)m_DA.GetIValue(col, row));
                }

                for (int col = 0; col < nColumns; col++)
                { /* Col */
                    for (int row = 0; row < nRows; row++) /* Row */
                    {
                        // Only cells whose indicator is not -1 contribute a value.
                        if (-1 != m_DA.GetIValue(col, row))
                            m_DA.GetValue(col, row).Write(outSt);
                    }
                }
            }

            else if (m_cltSvr.HostType == FcHostType.SN_SERVER)
            {

                /*  Write out a server side reply  */

                m_cltSvr.HostType = FcHostType.SN_CLIENT;
                m_cltSvr.Write(outSt);

                // On a nonzero status only the header is sent.
                if (m_status != 0)
                    return;


                // A missing DA is sent as a zero parameter count.
                if (m_DA == null)
                {
                    outSt.Write((int)0);
                    return;
                }

                outSt.Write((int)m_NumParams);

                if (m_NumParams == 0)
                    return;

                short nColumns = m_DA.NColumns;
                outSt.Write((short)nColumns);



                // The flag arrays are rebuilt here with every flag set to 0, so the flags written
                // below are always zero, whatever Read stored.
                m_ioflags = new FcProcArgType[m_NumParams];
                m_flags = new short[m_NumParams];

                for (int i = 0; i < m_NumParams; i++)
                {
                    m_flags[i] = 0;
                    m_ioflags[i] = new FcProcArgType();
                }

                for (int i = 0; i < m_NumParams; i++)
                    outSt.Write((short)m_flags[i]);

                // Only row 0 is sent: one indicator per column, then the value of each column
                // whose indicator is not -1.
                for (int i = 0; i < nColumns; i++)
                { /* Col */
                    outSt.Write((short)m_DA.GetIValue(i, 0));
                }

                for (int i = 0; i < nColumns; i++)
                { /* Col */
                    if (-1 != m_DA.GetIValue(i, 0))
                        m_DA.GetValue(i, 0).Write(outSt);
                }
            }
        }

        /// <summary>	Reads. </summary>
        ///
        /// <param name="inSt">	[in,out] The in st. </param>

        public void Read(FcStream inSt)
        {
            // The branch is taken from the host type the header leaves.
            m_status = inSt.ReadInt32();

            m_cltSvr.Read(inSt);

            if (m_cltSvr.HostType == FcHostType.SN_CLIENT)
            {

                /*  Read a client request  */

                if (m_status != 0 && m_status != TDH_Constants.NOT_FOUND)
                    return;

                // Reaching here means the status is 0 or NOT_FOUND; any other status stopped after
                // the header.
                m_NumParams = inSt.ReadInt32();

                if (m_NumParams == 0)
                {
                    // With no parameters, one further 32-bit word is read and discarded before
                    // returning.
                    inSt.ReadInt32();
                    return;
                }

                short nColumns = (short)inSt.ReadInt32();
                // The row count comes from the existing DA, not the stream, so m_DA must already
                // hold a descriptor here.
                short nRows = m_DA.NRows;

                // Every parameter is read into its own column of the DA.
                if (m_NumParams < 0 || m_NumParams > nColumns)
                    throw new System.IO.InvalidDataException("Parameter count does not match the column count.");

                // The check above makes every parameter index a valid column; for example, 3
                // parameters over 5 columns pass, while 6 over 5 throw before the resize.
                m_DA.Resize(nColumns, nRows);
                m_flags = new short[m_NumParams];
                m_ioflags = new FcProcArgType[m_NumParams];

                for (int i = 0; i < m_NumParams; i++)
                {
                    m_flags[i] = (short)inSt.ReadInt32();
                    // Each flag is kept raw in m_flags and also wrapped in an FcProcArgType, whose
                    // ProcArgType decides what follows in the stream.
                    m_ioflags[i] = new FcProcArgType(m_flags[i]);
                }

                for (int i = 0; i < m_NumParams; i++)
                {
                    // Only input parameters read an indicator per row; other parameters consume
                    // nothing from the stream and keep their existing indicators.
                    for (int j = 0; j < nRows; j++)
                        /* SQL_PARAM_INPUT = 0x01 */
                        if (m_ioflags[i].ProcArgType == 0x01)
                        {
                            int nullInd;

                            nullInd = inSt.ReadInt32();
                            m_DA.SetIValue(i, j, (sbyte)nullInd);
                        }
                }

                for (int i = 0; i < m_NumParams; ++i)
                { /* Col */
                    for (int j = 0; j < nRows; ++j)
                    { /* Row */
                        // Values are read for input parameters only, using the column's host type;
                        // an indicator of -1 nulls the cell instead.
                        if (m_ioflags[i].ProcArgType == 0x01)
                        {
                            if (m_DA.GetIValue(i, j) != -1)
                                m_DA.GetValue(i, j).Read(inSt, m_DA.GetHostType(i));
                            else
                                m_DA.GetValue(i, j).MakeNull();
                        }
                    }
                }
            }

            else if (m_cltSvr.HostType == FcHostType.SN_SERVER)
            {

                /*  Read a server reply  */
                short nColumns = inSt.ReadInt16();

                // A zero column count ends the reply and leaves m_DA unchanged.
                if (nColumns == 0)
                    return;

                // Otherwise m_DA is replaced by a new descriptor built from the column count and
                // 1.
                m_DA = new FcSqlDA(nColumns, 1);
                m_DA.NVars = inSt.ReadInt16();

                for (int i = 0; i < nColumns; i++)
                    m_DA.SetHostType(i, (FcSqlType)inSt.ReadInt16());
                for (int i = 0; i < nColumns; i++)
                    m_DA.SetLength(i, inSt.ReadInt32());
                for (int i = 0; i < nColumns; i++)
                {
                    // One boolean per column marks it through SetOutFlag; false leaves the column
                    // as it is.
                    bool inout = inSt.ReadBoolean();
                    if (inout == true)
                        m_DA.SetOutFlag(i);
                }
                bool prec_Flag;
                prec_Flag = inSt.ReadBoolean();
                // Precision and scale arrive only when their boolean flag is true, as one 16-bit
                // value per column.
                if (prec_Flag == true)
                { // ODBC only
                    for (int i = 0; i < nColumns; i++)
                        m_DA.SetPrecision(i, inSt.ReadInt16());
                }

                bool scale_Flag = inSt.ReadBoolean();

                if (scale_Flag == true)
                { // ODBC only
                    for (int i = 0; i < nColumns; i++)
                        m_DA.SetScale(i, inSt.ReadInt16());
                }
                // The row count is read from the stream after the optional arrays.
                short nRows = inSt.ReadInt16();

                // Each indicator is a single byte cast to sbyte, so a byte of 255 becomes -1 and
                // marks a null cell.
                for (int j = 0; j < nColumns; ++j)
                { /* Col */
                    for (int i = 0; i < nRows; ++i) /* Row */
                        m_DA.SetIValue(j, i, (sbyte)inSt.ReadByte());
                }

                for (int j = 0; j < nColumns; ++j)
                { /* Col */
                    for (int i = 0; i < nRows; ++i) /* Row */
                    {
                        // Values are read only for non-null cells and without a host type, unlike
                        // the request branch.
                        if (-1 != m_DA.GetIValue(j, i))
                            m_DA.GetValue(j, i).Read(inSt);
                    }
                }
            }
        }
    }
}
