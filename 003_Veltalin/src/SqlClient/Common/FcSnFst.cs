/*
 * Carries the first-time exchange for a query. A request describes the columns, row count and
 * lengths; a reply carries indicator and value data for m_arraysz rows. Write and Read both begin
 * with the status word and the m_cltSvr header, whose host type picks the layout, and Write flips
 * that host type before sending it. Row data is written and read column by column: first all null
 * indicators, then the values of non-null cells only. Read caps binary values at MaxFieldSize
 * bytes and nulls cells whose indicator is -1.
 */
namespace Veltalin.SqlClient.Common
{
    /*      FirstTime Reply class.
    *                                               
    * Description:  this class is used by the Context.Execute, NextResults,
    *               Fetch and MoveTo functions.
    *        
    *       fcda has numrows set at construction time.  These pkts are constructed
    *        at the "beginning" of a query.
    *        
    *       The server needs to be able to handle comm from with both 
    *       DLL client or from a "class client".
    *       
    *       The server de-serializes a pkt it reads off of the queue by
    *       the first three bytes, version, pktnum and packet type.
    *       The version is used by older DLL clients.  The class clients
    *       have a different format for the pkt.
    */

    /*    FIRST-TIME-REPLY    */

    /// <summary>	A Function context service first time. </summary>

    internal sealed class FcSnFst // SN_FST_CLASS
    {
        private int m_status;
        private FcCltSvr m_cltSvr;
        /// <summary>
        /// Set only by the client-request branch of Read. It drives both the DA resize there and
        /// the row loops of the reply Write.
        /// </summary>
        private int m_arraysz; /* create this many rows on first fetch */
        private FcSqlDA m_DA;

        // Client Constructor
        /// <summary>	Specialized default constructor for use only by derived class. </summary>
        public FcSnFst()
        {
            m_cltSvr = new FcCltSvr(FcHostType.SN_SERVER);
        }

        // Server Constructor
        /// <summary>
        /// 	            Constructor. </summary>
        ///
        /// <param name="hostType">	Type of the host. </param>
        /// <param name="DA">	   	The DA. </param>
        public FcSnFst(FcHostType hostType, FcSqlDA DA)
        {
            m_cltSvr = new FcCltSvr(hostType);
            m_DA = DA;
        }

        /// <summary>	Finalizer. </summary>

        ~FcSnFst()
        {
            Close();
        }

        /// <summary>	Closes this. </summary>
        public void Close()
        {
            // Close runs both explicitly and from the finalizer; the null checks let a second call
            // pass without touching the DA.
            if (m_DA != null && m_cltSvr != null)
            {
                // The DA is closed only in the SN_SERVER role, which Write flips.
                if (m_cltSvr.HostType == FcHostType.SN_SERVER)
                {
                    m_DA.Close();
                    m_DA = null;
                }
            }

            m_cltSvr = null;
        }

        /// <summary>	Writes. </summary>
        ///
        /// <param name="outSt">	[in,out] The out st. </param>

        public void Write(FcStream outSt)
        {
            // Status precedes the header in both directions.
            outSt.Write((int)m_status);

            if (m_cltSvr.HostType == FcHostType.SN_CLIENT)
            {

                /*  Write out a client side request.  */

                m_cltSvr.HostType = FcHostType.SN_SERVER;
                // The host type is switched before it is written and stays switched, so this
                // object takes the other role afterwards.
                m_cltSvr.Write(outSt);
                short nColumns = m_DA.NColumns;

                outSt.Write((int)nColumns);


                for (int i = 0; i < nColumns; i++)
                    outSt.Write((int)m_DA.GetHostType(i));

                // The row count follows the per-column host types and comes before the lengths.
                outSt.Write((int)m_DA.NRows);


                //  This code shrinks the amount that gets sent over the network by 
                //  sending only the value of MaxFieldSize instead of the length of the data
                //  The server is then sending the actual length of the data because Context.Fetch
                //  is called and that sends the number of rows of data.  
                // Context.Fetch was changed to send the actual size of the data because there can
                //  be blanks after the data or before it and this code will just read the number
                // of characters specified, not truncate them.
                for (int i = 0; i < nColumns; i++)
                {
                    if (FcValue.IsCharType(m_DA.GetHostType(i)))
                    {
                        // Character columns are capped at MaxFieldSize characters plus one, in
                        // units of c_CHAR_SZ. With MaxFieldSize 255 and c_CHAR_SZ 2 the cap is
                        // 512, so a length of 4000 is sent as 512 and a length of 300 is sent as
                        // is.
                        int buffsize = (m_DA.MaxFieldSize * FcSqlPacket.c_CHAR_SZ) + FcSqlPacket.c_CHAR_SZ;
                        int fillen = m_DA.GetLength(i);
                        if (fillen > buffsize)
                            outSt.Write((int)buffsize);
                        else
                            outSt.Write((int)fillen);
                    }

                    else
                        outSt.Write((int)m_DA.GetLength(i));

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

                outSt.Write((int)m_arraysz);

                short nColumns = m_DA.NColumns;
                // The row count is narrowed to short, so m_arraysz must fit in 16 bits for the
                // loops to cover every row.
                short nRows = (short)m_arraysz;

                outSt.Write((short)nColumns);

                // With zero rows the reply ends after the two counts.
                if (m_arraysz == 0)
                    return;

                // Indicators go out for every cell, column by column, as 16-bit values.
                for (int j = 0; j < nColumns; ++j) /* Col */
                {
                    for (int i = 0; i < nRows; ++i) /* Row */
                        outSt.Write((short)m_DA.GetIValue(j, i));
                }

                for (int j = 0; j < nColumns; ++j)
                { /* Col */
                    for (int i = 0; i < nRows; ++i) /* Row */
                    {
                        // Values follow in the same order, but only for cells whose indicator is
                        // not -1, so a reader needs the indicators first to know which values to
                        // expect.
                        if (-1 != m_DA.GetIValue(j, i))
                            m_DA.GetValue(j, i).Write(outSt);
                    }
                }
            }
        }

        /// <summary>	Reads. </summary>
        ///
        /// <param name="inSt">	[in,out] The in st. </param>

        public void Read(FcStream inSt)
        {
            // The branch is chosen from the host type read from the header, not the one given to
            // the constructor.
            m_status = inSt.ReadInt32();

            m_cltSvr.Read(inSt);

            if (m_cltSvr.HostType == FcHostType.SN_CLIENT)
            {

                /*  Read a client request  */
                if (m_status != 0)
                    return;

                // m_arraysz is read before the column count. The DA is resized to both before any
                // cell is touched, even when the row count is zero.
                m_arraysz = inSt.ReadInt32();

                short nColumns = (short)inSt.ReadInt32();
                short nRows = (short)m_arraysz;

                m_DA.Resize(nColumns, nRows);

                if (m_arraysz == 0)
                    return;

                for (int i = 0; i < nColumns; ++i)
                { /* Col */
                    for (int j = 0; j < nRows; ++j)
                    { /* Row */
                        int tmp;

                        tmp = inSt.ReadInt32();

                        // Any indicator other than -1 is stored as 0, so only the null marker
                        // survives.
                        if (tmp == -1)
                            m_DA.SetIValue(i, j, (sbyte)(-1));
                        else
                            m_DA.SetIValue(i, j, (sbyte)0);
                    }
                }

                for (int i = 0; i < nColumns; ++i)
                { /* Col */
                    for (int j = 0; j < nRows; ++j)
                    { /* Row */
                        FcSqlType hostType = m_DA.GetHostType(i);

                        // NOTE: We read in the data using the Host
                        //       type and not the true protocol
                        //       because some numeric values are
                        //       sent in string representation when
                        //       they are output parameters.

                        if (-1 != m_DA.GetIValue(i, j))
                        {
                            m_DA.GetValue(i, j).Read(inSt, hostType);

                            // If binary type, we must ensure that we
                            // do not send more bytes than MAX_FIELD_SIZE

                            if (hostType == FcSqlType.Binary || hostType == FcSqlType.VarBinary)
                            {
                                // A Binary or VarBinary value longer than MaxFieldSize is cut to
                                // its first MaxFieldSize bytes; for example, 300 bytes with a
                                // limit of 255 keeps bytes 0 to 254.
                                int maxBinSize = m_DA.MaxFieldSize;
                                int actualBinSize = m_DA.GetValue(i, j).GetBytes().Length;

                                if (actualBinSize > maxBinSize)
                                {
                                    byte[] maxData = new byte[maxBinSize];
                                    System.Array.Copy(m_DA.GetValue(i, j).GetBytes(), maxData, maxBinSize);
                                    m_DA.SetValue(i, j, maxData);
                                }
                            }  
                        }
                        else
                            m_DA.GetValue(i, j).MakeNull();
                    }
                }
            }

            else if (m_cltSvr.HostType == FcHostType.SN_SERVER)
            {

                /*  Read a server reply  */
                int nColumns = (int)inSt.ReadInt16();
                // A reply carries 16-bit column and variable counts, then 16-bit host types and
                // 32-bit lengths, each run covering all columns.
                int nVars = (int)inSt.ReadInt16();
                // A reply always replaces m_DA with a new descriptor.
                m_DA = new FcSqlDA(nColumns, nVars);

                for (int i = 0; i < nColumns; ++i) /* Col */
                    m_DA.SetHostType(i, (FcSqlType)inSt.ReadInt16());
                for (int i = 0; i < nColumns; ++i) /* Col */
                    m_DA.SetLength(i, inSt.ReadInt32());

                // ODBC #500 - get the current max field varchar size to limit the field data sent back
                m_DA.MaxFieldSize = inSt.ReadInt32();
            }
        }
    }
}
