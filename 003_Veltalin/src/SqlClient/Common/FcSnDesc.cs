/*
 * Serializes the column description of an FcSqlDA to an FcStream and restores it from one. The
 * direction is held in m_cltSvr.HostType. Write and Read both begin with the status word and the
 * m_cltSvr header, and the host type then picks which layout follows. Write flips HostType before
 * writing the header, so the object's own role changes with every Write. A reply layout sends each
 * per-column attribute across all columns before the next attribute, and sends optional name
 * arrays as a presence flag followed by per-column flags and strings. Close releases the DA only
 * while the host type is SN_SERVER.
 */
namespace Veltalin.SqlClient.Common
{
    /*      Describe class for Context.Notify and Context.NextNotify */

    /// <summary>	A Function context service describe class. </summary>
    internal sealed class FcSnDesc // SN_DESC_CLASS
    {
        /// <summary>
        /// Status word written first by Write and set only by Read; a nonzero value ends both the
        /// reply Write and the client-request Read right after the header.
        /// </summary>
        private int m_status;
        /// <summary>
        /// Holds the host type that selects the branch in Write, Read and Close; it is null after
        /// Close, so Write and Read must not be called after Close.
        /// </summary>
        private FcCltSvr m_cltSvr;
        /// <summary>
        /// Column descriptor that is written out or filled in. The default constructor leaves it
        /// null until a read in the SN_SERVER branch creates one, while the client-request branch
        /// of Read writes into it, so that path needs a DA from the two-argument constructor.
        /// </summary>
        private FcSqlDA m_DA;

        // Client Constructor

        /// <summary>	Specialized default constructor for use only by derived class. </summary>
        public FcSnDesc()
        {
            // Starts in the SN_SERVER role with no DA; the host type is replaced by the header on
            // the first Read.
            m_cltSvr = new FcCltSvr(FcHostType.SN_SERVER);
        }

        // Server Constructor

        /// <summary>
        /// 	            Constructor. </summary>
        ///
        /// <param name="hostType">	Type of the host. </param>
        /// <param name="DA">	   	The DA. </param>
        public FcSnDesc(FcHostType hostType, FcSqlDA DA)
        {
            // The caller's DA is kept as given; Close later calls Close on it only if the host
            // type is SN_SERVER at that moment.
            m_cltSvr = new FcCltSvr(hostType);
            m_DA = DA;
        }

        /// <summary>	Finalizer. </summary>

        ~FcSnDesc()
        {
            // Runs Close on collection; because Close nulls m_cltSvr, an earlier explicit Close
            // makes this call skip the DA.
            Close();
        }

        /// <summary>	Closes this. </summary>
        public void Close()
        {
            // Both references are checked because Close can run twice, explicitly and from the
            // finalizer, and the second call finds m_cltSvr null.
            if (m_DA != null && m_cltSvr != null)
            {
                // The host type here is whatever the last Write or Read left, since Write flips
                // it; the DA is closed only in the SN_SERVER role, and otherwise the reference is
                // kept.
                if (m_cltSvr.HostType == FcHostType.SN_SERVER)
                {
                    // Server only!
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
            // The status word goes out before the header in both branches, in the same order that
            // Read consumes them.
            outSt.Write(m_status);

            // The header is written with the opposite host type, and the switch stays on this
            // object afterwards, so a second Write would take the other branch.
            if (m_cltSvr.HostType == FcHostType.SN_CLIENT)
            {
                // Write out a client side request.
                m_cltSvr.HostType = FcHostType.SN_SERVER;
                m_cltSvr.Write(outSt);
                // Only the column count and VarnmSize follow in a request; no per-column data is
                // written in this direction.
                int fcdaSize = m_DA.NColumns;

                outSt.Write((int)fcdaSize);
                outSt.Write((int)m_DA.VarnmSize);
            }

            else if (m_cltSvr.HostType == FcHostType.SN_SERVER)
            {
                // Write out a server side reply.

                m_cltSvr.HostType = FcHostType.SN_CLIENT;
                m_cltSvr.Write(outSt);

                // On a nonzero status the reply ends after the header, with no descriptor data.
                if (m_status != 0)
                    return;

                // Counts go out as 16-bit values here, unlike the 32-bit values of the request
                // branch.
                short nColumns = m_DA.NColumns;

                outSt.Write((short)nColumns);
                outSt.Write((short)m_DA.NVars);


                int i;

                // Each attribute is written for all columns before the next attribute starts: all
                // host types, then all precisions, and so on. A reader must use the same column
                // count for every run.
                for (i = 0; i < nColumns; i++)
                    outSt.Write((short)m_DA.GetHostType(i));
                for (i = 0; i < nColumns; i++)
                    outSt.Write((short)m_DA.GetPrecision(i));
                for (i = 0; i < nColumns; i++)
                    outSt.Write((short)m_DA.GetScale(i));
                for (i = 0; i < nColumns; i++)
                    outSt.Write((short)m_DA.GetFlag(i));


                for (i = 0; i < nColumns; i++)
                    outSt.Write((int)m_DA.GetLength(i));


                // An optional name array is sent as one presence flag. When present, each column
                // adds its own flag and, only if true, the string. For three columns named A, null
                // and C the stream is true, true, A, false, true, C.
                if (m_DA.VarNameArray != null)
                {
                    outSt.Write(true);
                    for (i = 0; i < nColumns; i++)
                    {
                        if (m_DA.GetVarName(i) != null)
                        {
                            outSt.Write(true);
                            outSt.Write((string)m_DA.GetVarName(i));
                        }

                        else
                            outSt.Write(false);
                    }
                }

                else
                    outSt.Write(false);


                for (i = 0; i < nColumns; i++)
                    outSt.Write((int)m_DA.GetClength(i));
                for (i = 0; i < nColumns; i++)
                    outSt.Write((int)m_DA.GetRlength(i));
                for (i = 0; i < nColumns; i++)
                    outSt.Write((short)m_DA.GetOdbcFlag(i));
                // These four runs and the later run of zeros send fixed values per column rather
                // than anything taken from the DA.
                for (i = 0; i < nColumns; i++)
                    outSt.Write((short)0);
                for (i = 0; i < nColumns; i++)
                    outSt.Write((short)0);
                for (i = 0; i < nColumns; i++)
                    outSt.Write((short)1);
                for (i = 0; i < nColumns; i++)
                    outSt.Write((short)0);
                // GetParamType is written at the width its return type gives, without the cast
                // used on the neighbouring fields.
                for (i = 0; i < nColumns; i++)
                    outSt.Write(m_DA.GetParamType(i));
                for (i = 0; i < nColumns; i++)
                    outSt.Write((short)0);
                outSt.Write(false); // would be SetCollationFlag
                outSt.Write(false); // write datetimeoffset base array flag

                // Base table, base column and table names follow the same flagged layout as the
                // variable names.
                if (m_DA.BaseTableNameArray != null)
                {
                    outSt.Write(true);
                    for (i = 0; i < nColumns; i++)
                    {
                        if (m_DA.GetBaseTableName(i) != null)
                        {
                            outSt.Write(true);
                            outSt.Write((string)m_DA.GetBaseTableName(i));
                        }

                        else
                            outSt.Write(false);
                    }
                }

                else
                    outSt.Write(false);

                if (m_DA.BaseColumnNameArray != null)
                {
                    outSt.Write(true);
                    for (i = 0; i < nColumns; i++)
                    {
                        if (m_DA.GetBaseColumnName(i) != null)
                        {
                            outSt.Write(true);
                            outSt.Write((string)m_DA.GetBaseColumnName(i));
                        }

                        else
                            outSt.Write(false);
                    }
                }

                else
                    outSt.Write(false);


                if (m_DA.TableNameArray != null)
                {
                    outSt.Write(true);
                    for (i = 0; i < nColumns; i++)
                    {
                        if (m_DA.GetTableName(i) != null)
                        {
                            outSt.Write(true);
                            outSt.Write((string)m_DA.GetTableName(i));
                        }

                        else
                            outSt.Write(false);
                    }
                }

                else
                    outSt.Write(false);

            }
        }

        /// <summary>	Reads. </summary>
        ///
        /// <param name="inSt">	[in,out] The in st. </param>
        public void Read(FcStream inSt)
        {
            short fcdaSize;
            short i;

            // The status and header are read before anything else, and the branch is chosen from
            // the host type the header leaves, not from the constructor's.
            m_status = inSt.ReadInt32();

            m_cltSvr.Read(inSt);

            if (m_cltSvr.HostType == FcHostType.SN_CLIENT)
            {
                // Read a client request.
                if (m_status != 0)
                    return;

                // Every numeric field in this branch arrives as a 32-bit integer and is narrowed
                // to the setter's type.
                fcdaSize = (short)inSt.ReadInt32();;
                m_DA.NVars = (short)inSt.ReadInt32();

                // The first count is replaced whenever NVars is non-negative. A stream giving 5
                // and then 3 loads three columns, while 5 and then -1 loads five.
                if (m_DA.NVars >= 0)
                    fcdaSize = (short)m_DA.NVars;

                for (i = 0; i < fcdaSize; i++)
                    m_DA.SetHostType(i, (FcSqlType)inSt.ReadInt32());
                for (i = 0; i < fcdaSize; i++)
                    m_DA.SetPrecision(i, (short)inSt.ReadInt32());
                for (i = 0; i < fcdaSize; i++)
                    m_DA.SetScale(i, (short)inSt.ReadInt32());
                for (i = 0; i < fcdaSize; i++)
                    m_DA.SetFlag(i, (short)inSt.ReadInt32());
                for (i = 0; i < fcdaSize; i++)
                    m_DA.SetLength(i, inSt.ReadInt32());

                // Variable names are present only when this flag word is nonzero; otherwise no
                // string is consumed and the DA's names are left untouched.
                if (inSt.ReadInt32() != 0)
                {
                    for (i = 0; i < fcdaSize; i++)
                    {
                        string temp_string;
                        temp_string = FcSqlPacket.ReadString(inSt);
                        // An empty string is stored as a null name.
                        if (temp_string.Length > 0)
                            m_DA.SetVarName(i, temp_string);
                        else
                            m_DA.SetVarName(i, null);
                    }
                }

                for (i = 0; i < fcdaSize; i++)
                    m_DA.SetClength(i, inSt.ReadInt32());
                for (i = 0; i < fcdaSize; i++)
                    m_DA.SetRlength(i, inSt.ReadInt32());
                for (i = 0; i < fcdaSize; i++)
                    m_DA.SetOdbcFlag(i, (short)inSt.ReadInt32());


                // When UnicodeCompatibility is 1, each column's type is set to the host type read
                // above, so this step must follow the host-type run.
                if (FcSqlControlPacket.UnicodeCompatibility == 1)
                {
                    /*     ODBC 2.60  Make the column type same as host 
                     *     type for unicode support
                     */
                    for (i = 0; i < fcdaSize; i++)
                        m_DA.SetType(i, m_DA.GetHostType(i));
                }
                // These four runs are consumed only to keep the stream position; their values are
                // discarded.
                for (i = 0; i < fcdaSize; i++)
                    inSt.ReadInt32();
                for (i = 0; i < fcdaSize; i++)
                    inSt.ReadInt32();
                for (i = 0; i < fcdaSize; i++)
                    inSt.ReadInt32();
                for (i = 0; i < fcdaSize; i++)
                    inSt.ReadInt32();
                for (i = 0; i < fcdaSize; i++)
                    m_DA.SetParamType(i, (short)inSt.ReadInt32());
                for (i = 0; i < fcdaSize; i++)
                    inSt.ReadInt32(); // would be CollationId
                // Two runs of strings are read and discarded, before the three name runs that are
                // kept.
                for (i = 0; i < fcdaSize; i++)
                    FcSqlPacket.ReadString(inSt);
                for (i = 0; i < fcdaSize; i++)
                    FcSqlPacket.ReadString(inSt);

                /*  Initialize the Base table name array and the Base column name array */
                for (i = 0; i < fcdaSize; i++)
                {
                    string temp_string;

                    // Unlike the variable names, these three runs have no presence flag and are
                    // always read, one string per column, with empty strings stored as null.
                    temp_string = FcSqlPacket.ReadString(inSt);
                    if (temp_string.Length > 0)
                        m_DA.SetBaseTableName(i, temp_string);
                    else
                        m_DA.SetBaseTableName(i, null);
                }

                for (i = 0; i < fcdaSize; i++)
                {
                    string temp_string;

                    temp_string = FcSqlPacket.ReadString(inSt);
                    if (temp_string.Length > 0)
                        m_DA.SetBaseColumnName(i, temp_string);
                    else
                        m_DA.SetBaseColumnName(i, null);
                }

                for (i = 0; i < fcdaSize; i++)
                {
                    string temp_string;

                    temp_string = FcSqlPacket.ReadString(inSt);
                    if (temp_string.Length > 0)
                        m_DA.SetTableName(i, temp_string);
                    else
                        m_DA.SetTableName(i, null);
                }
            }

            else if (m_cltSvr.HostType == FcHostType.SN_SERVER)
            {
                // Read a server reply.

                int nColumns = inSt.ReadInt16();
                // A reply replaces m_DA with a new descriptor built from the column count and 1,
                // so any DA supplied to the constructor is no longer referenced.
                m_DA = new FcSqlDA(nColumns, 1);
                m_DA.VarnmSize = inSt.ReadInt16();
            }
        }
    }
}
