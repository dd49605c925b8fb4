/*
 * Holds the catalog description of a stored procedure, user-defined function or trigger, and
 * converts it to and from an FcStream in one fixed field order. Write and Read mirror each other.
 * Each begins with a common header: kind, names, runtime, language, class, source text, a padded
 * binary body, options and column count. One FcSQLProccolinfo entry follows for each column, then
 * a tail whose layout depends on the kind. The nested FcSQLProccolinfo gets the same kind, so
 * trigger columns carry only their name, and any change to the order in one method must also be
 * made in the other.
 */
using System;
using System.Collections.Generic;

namespace Veltalin.SqlClient.Common
{
    public class FcSQLProcInfo
    {
        /// <summary>
        /// The kind chooses the wire layout: STP and UDF end with a flag word, TRG ends with table
        /// and trigger fields, and TRG columns shrink to a name.
        /// </summary>
        public enum FcSQLProcType
        {
            STP = 0,
            UDF = 1,
            TRG = 2
        }

        public enum FcSQLProcRuntime
        {
            JVM = 0,
            CLIRT = 1
        }

        public enum FcSQLProcColtype
        {
            SQL_PROC_SRG_UNKNOWN = 0,
            SQL_PROC_ARG_IN = 1,
            SQL_PROC_ARG_INOUT = 2,
            SQL_PROC_RESULT = 3,
            SQL_PROC_ARG_OUT = 4,
            SQL_PROC_RETURN = 5,
            SQL_UDF_RETURN = 6,
            SQL_PROC_ARG_INVALID = -1
        }

        public enum FcSQLProcOptions
        {
            NONE = 0,
            ALTER_CHECK = 1,
            ALTER_NOCHECK = 2
        }

        private string m_owner = "";
        private string m_name = "";
        private FcSQLProcType m_kind;   // proc, udf, trigger
        /// <summary>
        /// Write indexes this list up to m_col_num, so it must hold at least that many entries;
        /// Read appends to it without clearing it first.
        /// </summary>
        private List<FcSQLProccolinfo> m_proc_colinfo = new List<FcSQLProccolinfo>();
        private int m_col_num;
        private string m_src_head = "";
        private string m_src_txt = "";
        /// <summary>
        /// Starts as a one-byte array with m_bin_len 0, so Write emits no binary body until Bin is
        /// assigned.
        /// </summary>
        private byte[] m_bin = new byte[1];
        private int m_bin_len;
        /// <summary>
        /// Kept as a raw int so Read can store whatever number the stream carries; the Options
        /// property casts it to FcSQLProcOptions on the way out.
        /// </summary>
        private int m_options;
        private FcSQLProcRuntime m_sqlp_runtime;
        private string m_sqlp_lang = "";
        private string m_sqlp_runclass = "";
        private bool m_has_result_set;
        private bool m_has_return_value;
        private bool m_built_in;
        private string m_tbl_name = "";
        private string m_tbl_owner = "";
        private char m_trigger_time;
        private char m_trigger_event;
        private bool m_refers_to_old;
        private bool m_refers_to_new;
        private char m_statement_or_row;
        /// <summary>
        /// Raw and m_raw_len are not touched by Write or Read; only the Raw property reaches them.
        /// </summary>
        private byte[] m_raw = new byte[1];
        private int m_raw_len;

        public FcSQLProcInfo(string Owner, string Name, FcSQLProcType Type)
        {
            m_owner = Owner;
            m_name = Name;
            m_kind = Type;
        }

        public FcSQLProcType Kind
        {
            get { return m_kind; }
            set { m_kind = value; }
        }

        public string Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public List<FcSQLProccolinfo> Proc_colinfo
        {
            get { return m_proc_colinfo; }
            set { m_proc_colinfo = value; }
        }

        public int Col_num
        {
            get { return m_col_num; }
            set { m_col_num = value; }
        }

        public string Src_head
        {
            get { return m_src_head; }
            set { m_src_head = value; }
        }

        public string Src_txt
        {
            get { return m_src_txt; }
            set { m_src_txt = value; }
        }

        /// <summary>
        /// Setting the array also sets Bin_len to its length, which is the count Write uses for
        /// both the body and its padding.
        /// </summary>
        public byte[] Bin
        {
            get { return m_bin; }
            set
            {
                m_bin = value;
                m_bin_len = m_bin.Length;
            }
        }

        /// <summary>
        /// Has no setter; it changes only through the Bin setter or through Read.
        /// </summary>
        public int Bin_len
        {
            get { return m_bin_len; }
        }

        /// <summary>
        /// A stored number with no matching member comes back as an unnamed FcSQLProcOptions value
        /// rather than failing.
        /// </summary>
        public FcSQLProcOptions Options
        {
            get { return ((FcSQLProcOptions)m_options); }
            set { m_options = (int)value; }
        }

        public FcSQLProcRuntime Sqlp_runtime
        {
            get { return m_sqlp_runtime; }
            set { m_sqlp_runtime = value; }
        }

        public string Sqlp_lang
        {
            get { return m_sqlp_lang; }
            set { m_sqlp_lang = value; }
        }

        public string Sqlp_runclass
        {
            get { return m_sqlp_runclass; }
            set { m_sqlp_runclass = value; }
        }

        public bool Has_result_set
        {
            get { return m_has_result_set; }
            set { m_has_result_set = value; }
        }

        public bool Has_return_value
        {
            get { return m_has_return_value; }
            set { m_has_return_value = value; }
        }

        public bool Built_in
        {
            get { return m_built_in; }
            set { m_built_in = value; }
        }

        public string Tbl_name
        {
            get { return m_tbl_name; }
            set { m_tbl_name = value; }
        }

        public string Tbl_owner
        {
            get { return m_tbl_owner; }
            set { m_tbl_owner = value; }
        }

        public char Trigger_time
        {
            get { return m_trigger_time; }
            set { m_trigger_time = value; }
        }

        public char Trigger_event
        {
            get { return m_trigger_event; }
            set { m_trigger_event = value; }
        }

        public bool Refers_to_old
        {
            get { return m_refers_to_old; }
            set { m_refers_to_old = value; }
        }

        public bool Refers_to_new
        {
            get { return m_refers_to_new; }
            set { m_refers_to_new = value; }
        }

        public char Statement_or_row
        {
            get { return m_statement_or_row; }
            set { m_statement_or_row = value; }
        }

        public byte[] Raw
        {
            get { return m_raw; }
            set
            {
                m_raw = value;
                m_raw_len = m_raw.Length;
            }
        }

        public int Raw_len
        {
            get { return m_raw_len; }
        }

        /// <summary>
        /// Serializes every field in the order Read expects, using FcStream's own Write overloads
        /// for strings and ints.
        /// </summary>
        internal void Write(FcStream outSt)
        {
            outSt.Write((int)(m_kind));
            outSt.Write(m_owner);
            outSt.Write(m_name);
            outSt.Write((int)(m_sqlp_runtime));
            outSt.Write(m_sqlp_lang);
            outSt.Write(m_sqlp_runclass);
            outSt.Write(m_src_head);
            outSt.Write(m_src_txt);
            outSt.Write(m_bin_len);
            // Only the first m_bin_len bytes of m_bin go out, which is the whole array whenever
            // Bin was set through its property.
            outSt.Write(m_bin, 0, m_bin_len);
            // Pads the body to a multiple of four bytes: a 10-byte body leaves remainder 2, so 4 -
            // 2 = 2 bytes are skipped and the next field starts 12 bytes after the body began.
            int padBytes = m_bin_len % 4;
            if (padBytes != 0)
            {
                outSt.SkipBytes(4 - padBytes);
            }
            outSt.Write(m_options);
            // The count comes from m_col_num, not from the list size, so the two must agree for
            // Read to find the tail section.
            outSt.Write(m_col_num);
            for (int i = 0; i < m_col_num; i++)
            {
                FcSQLProccolinfo procColInfo = m_proc_colinfo[i];
                procColInfo.Write(outSt, m_kind);
            }
            // Kind values outside the three named members write no tail at all.
            if (m_kind == FcSQLProcType.STP ||
                 m_kind == FcSQLProcType.UDF)
            {
                // Packs the three booleans into bits 0, 1 and 2; a built-in routine with a result
                // set gives 0x01 + 0x04 = 0x05.
                int flags = (m_has_result_set == true ? 0x01 : 0x0) +
                            (m_has_return_value == true ? 0x02 : 0x0) +
                            (m_built_in == true ? 0x04 : 0x0);
                outSt.Write(flags);
            }
            else if (m_kind == FcSQLProcType.TRG)
            {
                outSt.Write(m_tbl_name);
                outSt.Write(m_tbl_owner);
                // The char fields are widened to 32-bit ints on the wire and narrowed back with a
                // cast in Read.
                outSt.Write((int)(m_trigger_time));
                outSt.Write((int)(m_trigger_event));
                outSt.Write((int)(m_statement_or_row));
                // Bit 0 carries Refers_to_old and bit 1 Refers_to_new; both set gives 0x03.
                int flags = (m_refers_to_old == true ? 0x01 : 0x0) +
                            (m_refers_to_new == true ? 0x02 : 0x0);
                outSt.Write(flags);
            }
        }

        /// <summary>
        /// Fills this instance from the stream in the exact order Write produced, reading most
        /// strings through FcSqlPacket.ReadString.
        /// </summary>
        internal void Read(FcStream inSt)
        {
            m_kind = (FcSQLProcType)(inSt.ReadInt32());
            m_owner = FcSqlPacket.ReadString(inSt);
            m_name = FcSqlPacket.ReadString(inSt);
            m_sqlp_runtime = (FcSQLProcRuntime)(inSt.ReadInt32());
            m_sqlp_lang = FcSqlPacket.ReadString(inSt);
            m_sqlp_runclass = FcSqlPacket.ReadString(inSt);
            m_src_head = FcSqlPacket.ReadString(inSt);
            m_src_txt = FcSqlPacket.ReadString(inSt);
            // The body length comes first so ReadBytes knows how many bytes to take; the same
            // remainder-of-four rule as in Write then skips the padding.
            m_bin_len = inSt.ReadInt32();
            this.m_bin = inSt.ReadBytes(m_bin_len);
            int padBytes = m_bin_len % 4;
            if (padBytes != 0)
            {
                inSt.SkipBytes(4 - padBytes);
            }
            m_options = inSt.ReadInt32();
            // Each column is read with the kind decoded above, so m_kind must be set before this
            // loop runs.
            m_col_num = inSt.ReadInt32();

            for (int i = 0; i < m_col_num; i++)
            {
                FcSQLProccolinfo procColInfo = new FcSQLProccolinfo();
                procColInfo.Read(inSt, m_kind);
                // New entries are appended, so an instance that already had columns keeps them
                // ahead of the ones read here.
                m_proc_colinfo.Add(procColInfo);
            }

            if (m_kind == FcSQLProcType.STP ||
                 m_kind == FcSQLProcType.UDF)
            {
                // Each bit is tested on its own and any higher bits are ignored; 0x05 yields a
                // result set and built-in but no return value.
                int flags = inSt.ReadInt32();
                m_has_result_set = ((flags & 0x01) == 0x01 ? true : false);
                m_has_return_value = ((flags & 0x02) == 0x02 ? true : false);
                m_built_in = ((flags & 0x04) == 0x04 ? true : false);
            }
            else if (m_kind == FcSQLProcType.TRG)
            {
                m_tbl_name = inSt.ReadString();
                m_tbl_owner = inSt.ReadString();
                // The ints are narrowed to char with a cast, reversing the widening done in Write.
                m_trigger_time = (char)(inSt.ReadInt32());
                m_trigger_event = (char)(inSt.ReadInt32());
                m_statement_or_row = (char)(inSt.ReadInt32());
                int flags = inSt.ReadInt32();
                m_refers_to_old = ((flags & 0x01) == 0x01 ? true : false);
                m_refers_to_new = ((flags & 0x02) == 0x02 ? true : false);
            }
        }

        /// <summary>
        /// Describes one parameter, result or return column of the enclosing routine; the routine's
        /// kind chooses the layout it is serialized in.
        /// </summary>
        public class FcSQLProccolinfo
        {
            int m_pci_proccolid;
            string m_pci_col;
            string m_pci_datatype;
            FcSQLProcColtype m_pci_coltype;
            int m_pci_width;
            int m_pci_scale;
            bool m_pci_nonull;
            string m_pci_default;

            public int Pci_proccolid
            {
                get { return m_pci_proccolid; }
                set { m_pci_proccolid = value; }
            }

            public string Pci_col
            {
                get { return m_pci_col; }
                set { m_pci_col = value; }
            }

            public string Pci_datatype
            {
                get { return m_pci_datatype; }
                set { m_pci_datatype = value; }
            }

            public FcSQLProcColtype Pci_coltype
            {
                get { return m_pci_coltype; }
                set { m_pci_coltype = value; }
            }

            public int Pci_width
            {
                get { return m_pci_width; }
                set { m_pci_width = value; }
            }

            public int Pci_scale
            {
                get { return m_pci_scale; }
                set { m_pci_scale = value; }
            }

            public bool Pci_nonull
            {
                get { return m_pci_nonull; }
                set { m_pci_nonull = value; }
            }

            public string Pci_default
            {
                get { return m_pci_default; }
                set { m_pci_default = value; }
            }

            /// <summary>
            /// For triggers only the column name is on the wire, so every other field keeps its
            /// default of 0, null or false.
            /// </summary>
            internal void Read(FcStream inSt, FcSQLProcType kind)
            {
                if (kind != FcSQLProcType.TRG)
                {
                    m_pci_proccolid = inSt.ReadInt32();
                }
                m_pci_col = FcSqlPacket.ReadString(inSt);
                if (kind != FcSQLProcType.TRG)
                {
                    m_pci_datatype = FcSqlPacket.ReadString(inSt);
                    m_pci_coltype = (FcSQLProcColtype)(inSt.ReadInt32());
                    m_pci_width = inSt.ReadInt32();
                    m_pci_scale = inSt.ReadInt32();
                    // Any nonzero int counts as true, matching Write, which emits 1 or 0.
                    m_pci_nonull = (inSt.ReadInt32() == 0 ? false : true);
                    m_pci_default = FcSqlPacket.ReadString(inSt);
                }
            }

            /// <summary>
            /// Must write exactly the fields that Read consumes for the same kind, in the same
            /// order.
            /// </summary>
            internal void Write(FcStream outSt, FcSQLProcType kind)
            {
                if (kind != FcSQLProcType.TRG)
                {
                    outSt.Write(m_pci_proccolid);
                }
                outSt.Write(m_pci_col);
                if (kind != FcSQLProcType.TRG)
                {
                    outSt.Write(m_pci_datatype);
                    outSt.Write((int)(m_pci_coltype));
                    outSt.Write(m_pci_width);
                    outSt.Write(m_pci_scale);
                    outSt.Write(m_pci_nonull ? 1 : 0);
                    // A null default is sent as an empty string.
                    outSt.Write(m_pci_default == null ? "" : m_pci_default);
                }
            }
        }
    }
}
