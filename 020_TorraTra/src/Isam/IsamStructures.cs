/*
 * Describes ISAM files as plain data: segment records nest in index records, and index records
 * nest in a file record built through either of its constructors. A field descriptor class pairs a
 * field's name, type and length with its managed value and formatted text. Resource, verification
 * and on-disk header records are plain field bags. Converters declares native entry points in
 * TorraTraTool2.dll that convert money, currency, number, date and time values to and from text,
 * and adds a managed reader for zero-terminated Latin-1 strings. VeltalinException carries a fixed
 * numeric error code.
 */
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace TorraTra.Isam
{
    /// <summary>
    /// One key segment, meaning a slice of the data record that is slength bytes long and starts at
    /// byte soffset, plus the modifiers that shape how that slice is keyed.
    /// </summary>
    public struct ISEG_STRUCT
    {
        public short soffset;		/* Offset in record for field of index segment */
        public short slength;  		/* Length of field */

        public TorraTra.Isam.SEG_MODE segmode;		/* Segment modifiers */

        /// <summary>
        /// Stores the three values as given, with no range checks, so a negative offset or a slice
        /// that runs past the record length is not caught here.
        /// </summary>
        public ISEG_STRUCT(short soffset, short slength, global::TorraTra.Isam.SEG_MODE segmode)
        {
            this.soffset = soffset;
            this.slength = slength;
            this.segmode = segmode;
        }
    }

    /// <summary>
    /// One index description; inumseg is a separate count and is not derived from seg.Count, so
    /// whoever fills the struct must keep the two in step.
    /// </summary>
    public struct IIDX_STRUCT
    {
        public short ikeylen;		                /* Total length of key */
        public TorraTra.Isam.KEY_TYPE ikeytyp;       /* Type of index key (supported by DBMS) */
        public short ikeydup;		                /* Total number of duplicates */
        public short inulkey;		                /* Total number of nulls allowed */
        public short iempchr;		                /* Number of empty character segments */
        public short inumseg;		                /* Number of segments in index */
        /// <summary>
        /// Holds a reference, so copies of this struct share the same List and a change through one
        /// copy shows in all of them.
        /// </summary>
        public List<ISEG_STRUCT> seg;               /* Segments of the Index */
        public string ridxnam;	                    /* Index name as stored in field data dictionary */
        public string aidxnam;	                    /* Index name as supplied by user */

        // The following are HOST ONLY parameters!
        public System.Int16[] altseq;               /* Alternate sequence specification   */
        public System.Byte pvbyte;                  /* Unique value for padding specified by user */
        /// <summary>
        /// Chaining to this() zero-initialises every field first, which C# requires before a struct
        /// constructor returns, so altseq starts null and pvbyte starts at 0 unless set afterwards.
        /// </summary>
        public IIDX_STRUCT(short ikeylen, global::TorraTra.Isam.KEY_TYPE ikeytyp, short ikeydup, short inulkey,
            short iempchr, short inumseg, List<ISEG_STRUCT> seg, string ridxnam, string aidxnam) : this()
        {
            this.ikeylen = ikeylen;
            this.ikeytyp = ikeytyp;
            this.ikeydup = ikeydup;
            this.inulkey = inulkey;
            this.iempchr = iempchr;
            this.inumseg = inumseg;
            this.seg = seg;
            this.ridxnam = ridxnam;
            this.aidxnam = aidxnam;
        }
    }

    /// <summary>
    /// File description; isValid is false in default(IFIL_STRUCT) and in new IFIL_STRUCT(), and
    /// both explicit constructors set it to true, so callers can tell a filled description from an
    /// empty one.
    /// </summary>
    public struct IFIL_STRUCT
    {
        public string pfilnam;		// Physical file name ( must be provided by caller )
        public short dfilno;		// DBMS file number ( must be provided by caller )
        public ushort dreclen;		// Logical record length ( must be provided by caller )
        public ushort dxtdsiz;		// Size of data file extent
        public TorraTra.Isam.FILE_MODE dfilmod;		// File operating mode
        /// <summary>
        /// Set independently of ix.Count; nothing in this struct reconciles the two.
        /// </summary>
        public short dnumidx;		// Total number of index segments in the file 
        public ushort ixtdsiz;		// Size of index file extent
        public TorraTra.Isam.FILE_MODE ifilmod;		// Index file operating mode
        public List<IIDX_STRUCT> ix;	// List of index descriptions for a maximum of 100 indexes
        public string rfstfld;		// Name of first field in record as stored in DD 
        public string rlstfld;		// Name of last field in record as stored in DD 
        public System.Int16 tfilno;         // Temporary DBMS file number
        public System.Boolean isValid;       // Is struct set via a constructor

        /// <summary>
        /// Copies a boxed IFIL_STRUCT by unboxing it once per field, so a boxed value of any other
        /// type throws InvalidCastException and null throws NullReferenceException. tfilno is left
        /// at zero rather than copied, isValid becomes true whatever the source held, and ix still
        /// refers to the source's List.
        /// </summary>
        public IFIL_STRUCT(System.ValueType ifil) : this()
        {
            this.pfilnam = ((IFIL_STRUCT)ifil).pfilnam;
            this.dfilno = ((IFIL_STRUCT)ifil).dfilno;
            this.dreclen = ((IFIL_STRUCT)ifil).dreclen;
            this.dxtdsiz = ((IFIL_STRUCT)ifil).dxtdsiz;
            this.dfilmod = ((IFIL_STRUCT)ifil).dfilmod;
            this.dnumidx = ((IFIL_STRUCT)ifil).dnumidx;
            this.ixtdsiz = ((IFIL_STRUCT)ifil).ixtdsiz;
            this.ifilmod = ((IFIL_STRUCT)ifil).ifilmod;
            this.ix = ((IFIL_STRUCT)ifil).ix;
            this.rfstfld = ((IFIL_STRUCT)ifil).rfstfld;
            this.rlstfld = ((IFIL_STRUCT)ifil).rlstfld;
            this.isValid = true;
        }
        /// <summary>
        /// Stores each argument unchanged; tfilno stays zero from the this() chain, and isValid
        /// marks the result as built through a constructor.
        /// </summary>
        public IFIL_STRUCT(string pfilnam, short dfilno, ushort dreclen, 
            ushort dxtdsiz, global::TorraTra.Isam.FILE_MODE dfilmod, short dnumidx, ushort ixtdsiz, 
            global::TorraTra.Isam.FILE_MODE ifilmod, List<IIDX_STRUCT> ix, string rfstfld, string rlstfld) : this()
        {
            this.pfilnam = pfilnam;
            this.dfilno = dfilno;
            this.dreclen = dreclen;
            this.dxtdsiz = dxtdsiz;
            this.dfilmod = dfilmod;
            this.dnumidx = dnumidx;
            this.ixtdsiz = ixtdsiz;
            this.ifilmod = ifilmod;
            this.ix = ix;
            this.rfstfld = rfstfld;
            this.rlstfld = rlstfld;
            this.isValid = true;
        }

    }

    /// <summary>
    /// A class rather than a struct, so instances are passed by reference; the two void* fields
    /// mean any code that touches them must compile as unsafe.
    /// </summary>
    public class DATOBJ_STRUCT
    {
        public System.String fsymb;		// field name
        public System.Int32 fadr;		// field address in the record
        public global::TorraTra.Isam.FIELD_TYPE ftype;		// field type
        public System.UInt16 flen;		// field length
        public System.Int16 fwhat;		// charstring field mode and card field mode
        public System.Int16 flev;		// lsr token field mode
        public System.UInt16 fhrc;		// help record number
        public System.Int16 frsv;		// reserved field
        public unsafe void* fusrp;	// pointer to user data
        public unsafe void* frsrv;	//  pointer to reserved data
        public System.Object data;		//  pointer to the data 
        public System.String formattedValue;	//  user field value

        /// <summary>
        /// data starts null and formattedValue starts as an empty string instead of null; fsymb
        /// stays null and the numeric fields stay zero.
        /// </summary>
        public DATOBJ_STRUCT()
        {
            data = null;
            formattedValue = "";
        }
        /// <summary>
        /// Sets only the name, type and length; fadr, fwhat, flev and the other numeric fields keep
        /// their zero defaults, and the pointers stay null.
        /// </summary>
        public DATOBJ_STRUCT(string fsymb, global::TorraTra.Isam.FIELD_TYPE ftype, ushort flen)
        {
            this.fsymb = fsymb;
            this.ftype = ftype;
            this.flen = flen;
            data = null;
            formattedValue = "";
        }

    }
    
    public struct RESOURCE_STRUCT
    {
        public uint type;		//	resource type
        public uint number;		//	resource slot number
        public uint length;		//	resource length
        public ulong offset;	//	resource offset into the file
        public string name;		//	path of resource or null
        public byte[] info;		//	information to/from resource 

        /// <summary>
        /// Allocates info with exactly size bytes, so a size of 0 gives an empty array; a
        /// default-constructed RESOURCE_STRUCT instead has info null.
        /// </summary>
        public RESOURCE_STRUCT(uint size) : this()
        {
            info = new byte[size];
        }
    }

    // Verification struct begins.
    public class VERIFY_OUTPUT
    {
        public int smtynod;
        public int sbadnod;
        public int sununod;
        public int sresnod;
        public int smisnod;
        public int sbadlnk;
        public int[] snodcnt;

        public VERIFY_OUTPUT()
        {
            // 0x0F allocates 15 counters, so the valid indexes are 0 to 14 and any index of 15 or
            // more throws IndexOutOfRangeException.
            snodcnt = new int[0x0F];
        }
    };

    public class VERIFY_FILE
    {
        public global::TorraTra.Isam.VERIFY_FILE_OPTIONS options;
        public int chkkey;
        public string datnam;
        public string fileword;
    }

    /// <summary>
    /// Declared without a StructLayout attribute, so C# lays the fields out sequentially in
    /// declaration order; reordering fields would change the layout if this struct is ever
    /// marshalled. Groups such as dstsegs_0 to dstsegs_3 are written as separate fields, which
    /// keeps them inline, whereas an array field would hold only a reference.
    /// </summary>
    public struct HEADER_STRUCT
    {
        public Int32 phyrec1;
        public Int32 delstk1; 
        public Int32 numrec1;
        public Int32 reshdr1;
        public Int32 lstmbr1;
        public Int32 sernum1;
        public Int32 nument1; 
        public Int32 root1; 
        public Int32 fileid;
        public Int32 servid;
        public UInt16 verson; 
        public UInt16 recszh; 
        public UInt16 reclen; 
        public UInt16 extsiz; 
        public UInt16 flmode; 
        public UInt16 logtyp; 
        public UInt16 maxkbl; 
        public UInt16 maxkbn; 
        public sbyte updflg; 
        public sbyte ktype; 
        public sbyte keydup; 
        public sbyte deltyp; 
        public byte keypad; 
        public byte flflvr; 
        public byte flalgn; 
        public byte flpntr; 
        public UInt16 clstyp; 
        public Int16 length;
        public Int16 nmem;
        public Int16 kmem;
        public Int32 lanchr1; 
        public Int32 supid; 
        public Int32 hdrpos1; 
        public Int32 sihdr; 
        public Int32 timeid; 
        public UInt16 suptyp; 
        public UInt16 maxmrk; 
        public UInt16 namlen; 
        public UInt16 xflmod; 
        public Int32 defrel;
        public Int32 hghtrn; 
        public Int32 hdrseq1; 
        public Int32 tstamp; 
        public Int32 camanc;
        public Int32 xtdhdr1; 
        public Int32 cretrn; 
        public Int32 phyrec2;
        public Int32 delstk2; 
        public Int32 numrec2; 
        public Int32 reshdr2; 
        public Int32 lstmbr2; 
        public Int32 sernum2;
        public Int32 nument2;
        public Int32 root2; 
        public Int32 seganc2; 
        public Int32 seganc1; 
        public Int32 lxtsiz; 
        public Int32 fxtsiz; 
        public Int32 flmode2;
        public Int32 segsiz2; 
        public Int32 segsiz1; 
        public Int32 mxfilz2;
        public Int32 mxfilz1;
        public Int32 sghdrz;
        public Int32 lanchr2; 
        public Int32 segmax; 
        public Int32 hdrpos2;
        public Int32 x8sign; 
        public Int32 timeid2; 
        public Int32 seglst;
        public Int32 prawno;
        public Int32 flmode3;
        public Int32 hghtrn2;
        public Int32 hdrseq2;
        public Int32 tstamp2;
        public UInt32 dskful;
        public Int32 xtdhdr2; 
        public Int32 cretrn2; 
        public UInt16 hsrlpos;
        public Int16 hsrllen; 
        public UInt16 crsv1;
        public UInt16 schmid;
        public Int32 prtkey;
        public UInt32 splcnt;
        public Int32 xtdcmp;
        public Int32 idxhgt;
        public Int32 dstent1;
        public Int32 dstent2;
        public Int32 dstsegx;
        public Int32 dstsegn; 
        public Int32 dstsegs_0;
        public Int32 dstsegs_1;
        public Int32 dstsegs_2;
        public Int32 dstsegs_3;
        public Int32 dstsegl_0;
        public Int32 dstsegl_1;
        public Int32 dstsegl_2;
        public Int32 dstsegl_3;
        public Int32 dstseg1_0; 
        public Int32 dstseg1_1; 
        public Int32 dstseg1_2; 
        public Int32 dstseg1_3; 
        public Int32 dstseg2_0;
        public Int32 dstseg2_1;
        public Int32 dstseg2_2;
        public Int32 dstseg2_3;
        public Int32 dstrsvd_0;
        public Int32 dstrsvd_1;
        public Int32 dstrsvd_2;
        public Int32 dstrsvd_3;
        public Int32 dstrsvd_4;
        public Int32 dstrsvd_5;
        public Int32 dstrsvd_6;
        public Int32 dstrsvd_7;
        public Int32 darhdr2;
        public Int32 darhdr1;
        public Byte darnbr_0;
        public Byte darnbr_1;
        public Byte darnbr_2;
        public Byte darnbr_3;
        public Byte darnbr_4;
        public Byte darnbr_5;
        public Byte darnbr_6;
        public Byte darnbr_7;
        public Int32 pinstnc;
        public UInt32 dfrkctr;
        public Int64 pprgent8;
        public Int64 pachent8;
        public Int64 dfrkops; 

        /// <summary>
        /// Static, so it is not part of any instance's layout and one zero-filled 72-byte array is
        /// shared by every use.
        /// </summary>
        public static byte[] rspad = new byte[72];
    }

    public class Converters
    {
        /// <summary>
        /// Every native entry point uses Cdecl and returns an Int16 status. The ToString forms
        /// write into a caller-supplied sbyte buffer of the given size, and the StringTo forms
        /// marshal the managed string as an ANSI LPStr and write the result through a pointer, so
        /// callers must pin or stack-allocate that target.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("TorraTraTool2.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe static extern Int16 ctdbCurrencyToString(Int64 Number, sbyte* pStr, Int32 size);

        [System.Runtime.InteropServices.DllImport("TorraTraTool2.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe static extern Int16 ctdbMoneyToString(Int32 Number, sbyte* pStr, Int32 size);

        [System.Runtime.InteropServices.DllImport("TorraTraTool2.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe static extern Int16 ctdbNumberToString(tagCTNUMBER* pNumber, sbyte* pStr, Int32 size);

        [System.Runtime.InteropServices.DllImport("TorraTraTool2.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe static extern Int16 ctdbDateToString(uint date, Int32 datetype, sbyte* pStr, Int32 size);

        [System.Runtime.InteropServices.DllImport("TorraTraTool2.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe static extern Int16 ctdbTimeToString(uint time, Int32 timetype, sbyte* pStr, Int32 size);

        [System.Runtime.InteropServices.DllImport("TorraTraTool2.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe static extern Int16 ctdbDateTimeToString(double times, Int32 datetype, Int32 timetype, sbyte* pStr, Int32 size);

        [System.Runtime.InteropServices.DllImport("TorraTraTool2.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe static extern Int16 ctdbStringToMoney([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string Value, Int32* Number);

        [System.Runtime.InteropServices.DllImport("TorraTraTool2.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe static extern Int16 ctdbStringToNumber([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string Value, tagCTNUMBER* pNumber);

        [System.Runtime.InteropServices.DllImport("TorraTraTool2.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe static extern Int16 ctdbStringToCurrency([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string Value, Int64* Number);

        [System.Runtime.InteropServices.DllImport("TorraTraTool2.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe static extern Int16 ctdbStringToDate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string Value, Int32 datetype, uint* date);

        [System.Runtime.InteropServices.DllImport("TorraTraTool2.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe static extern Int16 ctdbStringToTime([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string Value, Int32 datetype, uint* time);

        [System.Runtime.InteropServices.DllImport("TorraTraTool2.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private unsafe static extern Int16 ctdbStringToDateTime([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string Value, double* datetime, Int32 datetype, Int32 timetype);

        /// <summary>
        /// ISO-8859-1 maps each byte 0 to 255 to exactly one character, so any byte run decodes
        /// without replacement characters and the string length equals the byte count.
        /// </summary>
        private static System.Text.Encoding iso = System.Text.Encoding.GetEncoding("iso-8859-1");

        /* Prepare data for use with byte[] based veltalin field functions */

        public static string ByteArrayToString(byte[] Buffer, int StartIndex)
        {
            // Scans from StartIndex up to the first zero byte or the end of the buffer and decodes
            // only the bytes before that point. Example: Buffer {0x41, 0x42, 0x00, 0x43} with
            // StartIndex 0 stops at i = 2 and returns the two characters "AB". If StartIndex
            // equals Buffer.Length the loop is skipped and the result is empty. A larger
            // StartIndex makes GetString throw, a negative one fails at Buffer[i], and a null
            // Buffer fails at Buffer.Length.
            int i = StartIndex;
            int L = Buffer.Length;
            if (StartIndex < L)
            {
                while (Buffer[i] != 0)
                {
                    ++i;
                    // With no zero byte before the end, the loop exits here with i == L, so the
                    // whole rest of the buffer is returned.
                    if (i >= L)
                    {
                        break;
                    }
                }
            }
            return iso.GetString(Buffer, StartIndex, i - StartIndex);
        }

        /// <summary>
        /// Same as reading from offset 0, which means an empty array returns an empty string.
        /// </summary>
        public static string ByteArrayToString(byte[] Buffer)
        {
            return ByteArrayToString(Buffer, 0);
        }

    }


    /// <summary>
    /// Error is a public mutable field, so a catcher can read or overwrite it after construction.
    /// </summary>
    public class VeltalinException : Exception
    {
        public int Error;
        public VeltalinException(string msg) : base(msg)
        {

            // Every instance built through this constructor starts with -999, whatever the message
            // says.
            this.Error = -999;
        }

    }
}
