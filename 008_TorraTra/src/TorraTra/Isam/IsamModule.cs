#pragma warning disable 649

using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

internal class Module
{
    /// <summary>
    /// Ignores the function it is given and reports success with 0, so nothing is registered to run
    /// at exit.
    /// </summary>
    internal static unsafe int _atexit_m_appdomain(delegate*<void> _Func)
    {
        return 0; 
    }
}
namespace TorraTra.Isam
{
    /// <summary>
    /// Segment block
    /// </summary>
    public struct ISEG_STRUCT
    {
        public Int16 soffset;
        public Int16 slength;
        public SEG_MODE segmode;

        public ISEG_STRUCT(Int16 soffset, Int16 slength, SEG_MODE segmode)
        {
            this.soffset = soffset;
            this.slength = slength;
            this.segmode = segmode;
        }
    }

    /// <summary>
    /// Index block
    /// </summary>
    public struct IIDX_STRUCT
    {
        /// <summary>
        /// length of key
        /// </summary>
        public Int16 ikeylen;

        /// <summary>
        /// type of key
        /// </summary>
        public KEY_TYPE ikeytyp;

        /// <summary>
        /// flags - see IDX_DUPLICATES_* in IDX_FLAGS OR together
        /// NOperators.Not for descending keys; may use ALTSEQ instead
        /// </summary>
        public Int16 ikeydup;

        /// <summary>
        /// flags - see IDX_NULL_KEYS_* in IDX_FLAGS OR together
        /// </summary>
        public Int16 inulkey;

        /// <summary>
        /// flags - see IDX_EMPTY_STRINGS_* in IDX_FLAGS OR together
        /// </summary>
        public Int16 iempchr;

        /// <summary>
        /// number of key segments
        /// </summary>
        public Int16 inumseg;

        /// <summary>
        /// Holds the key segments of this index; inumseg is expected to agree with its count, but
        /// the constructor does not check this.
        /// </summary>
        public List<ISEG_STRUCT> seg;

        /// <summary>
        /// external index name 
        /// </summary>
        public string ridxnam;

        ///<summary>
        /// alternate sequencing data
        ///</summary>
        public string aidxnam;

        /// <summary>
        /// The constructor never sets altseq, so it stays null until a caller assigns it.
        /// </summary>
        public Int16[] altseq;

        public Byte pvbyte;

        /// <summary>
        /// Constructor
        /// </summary>
        public IIDX_STRUCT(Int16 ikeylen,
                            KEY_TYPE ikeytyp,
                            Int16 ikeydup,
                            Int16 inulkey,
                            Int16 iempchr,
                            Int16 inumseg,
                            List<ISEG_STRUCT> seg,
                            string ridxnam,
                            string aidxnam) : this()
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

    };

    /// <summary>
    /// SQL File Parameters
    /// </summary>
    public struct IFIL_STRUCT
    {

        /// <summary>
        /// physical file name 
        /// </summary>
        public string pfilnam;   /* physical file name */

        /// <summary>
        /// file physical id number
        /// </summary>
        public Int16 dfilno;

        /// <summary>
        /// data record length
        /// </summary>
        public UInt16 dreclen;

        /// <summary>
        /// data extension size
        /// </summary>
        public UInt16 dxtdsiz;

        /// <summary>
        /// data file mode
        /// </summary>
        public FILE_MODE dfilmod;

        /// <summary>
        /// number of indexes (0 for sequential)
        /// </summary>
        public Int16 dnumidx;

        /// <summary>
        /// Index file extension size
        /// </summary>
        public UInt16 ixtdsiz;

        /// <summary>
        /// Index file mode, the counterpart of dfilmod for the index file.
        /// </summary>
        public FILE_MODE ifilmod;
        /// <summary>
        /// array of physical indexes
        /// </summary>
        public List<IIDX_STRUCT> ix;

        /// <summary>
        /// rowid first field name
        /// </summary>
        public string rfstfld;

        /// <summary>
        /// rowid last field name
        /// </summary>
        public string rlstfld;

        /// <summary>
        /// Neither constructor sets tfilno, so it stays zero unless assigned directly.
        /// </summary>
        public Int16 tfilno;
        public bool isValid;

        /// <summary>
        /// Takes the source as a ValueType, so every read unboxes it. Passing anything other than a
        /// boxed IFIL_STRUCT throws InvalidCastException, and passing null throws
        /// NullReferenceException. The ix list is shared with the source rather than copied. tfilno
        /// is not carried over and stays zero.
        /// </summary>
        public IFIL_STRUCT(ValueType ifil) : this()
        {
            pfilnam = ((IFIL_STRUCT)ifil).pfilnam;
            dfilno = ((IFIL_STRUCT)ifil).dfilno;
            dreclen = ((IFIL_STRUCT)ifil).dreclen;
            dxtdsiz = ((IFIL_STRUCT)ifil).dxtdsiz;
            dfilmod = ((IFIL_STRUCT)ifil).dfilmod;
            dnumidx = ((IFIL_STRUCT)ifil).dnumidx;
            ixtdsiz = ((IFIL_STRUCT)ifil).ixtdsiz;
            ifilmod = ((IFIL_STRUCT)ifil).ifilmod;
            ix = ((IFIL_STRUCT)ifil).ix;
            rfstfld = ((IFIL_STRUCT)ifil).rfstfld;
            rlstfld = ((IFIL_STRUCT)ifil).rlstfld;
            // isValid is set only by the two constructors. A default IFIL_STRUCT, or one built
            // with new IFIL_STRUCT() and no arguments, leaves it false, which tells it apart from
            // a filled-in description.
            isValid = true;
        }

        public IFIL_STRUCT(string pfilnam, 
                            Int16 dfilno, 
                            UInt16 dreclen, 
                            UInt16 dxtdsiz, 
                            FILE_MODE dfilmod, 
                            Int16 dnumidx, 
                            UInt16 ixtdsiz, 
                            FILE_MODE ifilmod, 
                            List<IIDX_STRUCT> ix, 
                            string rfstfld, 
                            string rlstfld) : this()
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
            isValid = true;
        }
    };

    public class DATOBJ_STRUCT
    {
        /// <summary>
        /// field name
        /// </summary>
        public string fsymb;   /* field name*/

        /// <summary>
        /// offset in record of data
        /// </summary>
        public Int32 fadr;    

        /// <summary>
        /// FIELD_TYPE type of data value
        /// </summary>
        public FIELD_TYPE ftype;
        
        /// <summary>
        /// lenght of  data value
        /// </summary>
        public UInt16 flen;
        
        /// <summary>
        /// COL_INFO4OPT_*, COL_INFO5OPT_* OR Together - for MESSAGE_TYPE.GET_COLUMN_INFO_4_OPTION_EX
        /// and COL_INFO5OPT_* for MESSAGE_TYPE.GET_COLUMN_INFO_5_OPTION_EX
        /// </summary>
        public Int16 fwhat;
        
        /// <summary>
        /// 	FIELD_LEVEL_BASE_TABLE or 	FIELD_LEVEL_BASE_INDEX
        /// </summary>
        public Int16 flev;
        
        /// <summary>
        /// header record number for field, or pointer to index
        /// </summary>
        public UInt16 fhrc;
        
        /// <summary>
        /// reserved
        /// </summary>
        public Int16 frsv;
        
        /// <summary>
        /// user pointer
        /// </summary>
        public unsafe void* fusrp;  /* user pointer */

        /// <summary>
        /// reserved
        /// </summary>
        public unsafe void* frsrv;
       
        /// <summary>
        /// holder for the field Varaible data value
        /// </summary>
        public object data;

        /// <summary>
        /// field contents with leading and trailing zeros formaated
        /// </summary>
        public string formattedValue;

        /// <summary>
        /// formattedValue starts as an empty string rather than null, so callers can read it before
        /// any value has been formatted.
        /// </summary>
        public DATOBJ_STRUCT()
        {
            data = null;
            formattedValue= "";
        }
        
        public DATOBJ_STRUCT(string fsymb, FIELD_TYPE ftype, UInt16 flen)
        {
            this.fsymb = fsymb;
            this.ftype = ftype;
            this.flen = flen;
            data = null;
            formattedValue= "";
        }
    }

    /// <summary>
    /// A resource entry described by type, number, length and offset. The info array holds its data
    /// bytes.
    /// </summary>
    public struct RESOURCE_STRUCT
    {
        public UInt32 type;
        public UInt32 number;
        public UInt32 length;
        public UInt64 offset;

        public string name;
        public byte[] info;

        /// <summary>
        /// Allocates info with the given size; every other field stays zero or null. A size of zero
        /// gives an empty array rather than null.
        /// </summary>
        public RESOURCE_STRUCT(UInt32 size) : this()
        {
            info = new byte[size];
        }
    };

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
            // snodcnt always holds 15 counters, and code that fills it relies on that fixed
            // length.
            snodcnt = new int[15];
        }
    };
    public class VERIFY_FILE
    {
        public VERIFY_FILE_OPTIONS options;
        public int chkkey;
        public string datnam;
        public string fileword;
   
    };

    /// <summary>
    /// Field-for-field image of a raw file header. Fields with a 1 or 2 suffix are the two halves
    /// of a split value. Fields marked with a V8 condition are meaningful only when the header
    /// version meets that condition.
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
	    public SByte updflg;
	    public SByte ktype;
	    public SByte keydup;
	    public SByte deltyp;
	    public Byte keypad;
	    public Byte flflvr;
	    public Byte flalgn;
	    public Byte flpntr;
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
	    public UInt16 xflmod;	//if (V8 > 4) extended file mode flags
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
	    public Int32 nument2;	//if (V8 > 2) record number offset
	    public Int32 root2;
	    public Int32 seganc2;	//if (V8 > 3) segmented keys supported
	    public Int32 seganc1;
	    public Int32 lxtsiz;	//if (V8 > 4) extended file mode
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
	    public Int32 flmode3;		//if (V8 > 5) extended mode flags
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
	    public Int32 xtdcmp;	//if (V8 > 12) extended record compression  
	    public Int32 idxhgt;	//if (V8 > 13) max index file tree height
	    public Int32 dstent1;	//if (V8 > 14) distribution table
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
	    public Int64 pprgent8;	//if (V8 > 15) prime file MKEY2 record progress
	    public Int64 pachent8;	//alternate chaining point for active entry in MKEY2
	    public Int64 dfrkops;
	    /// <summary>
	    /// Static, so the array is shared by all instances and is not part of any one header's
	    /// per-instance fields.
	    /// </summary>
	    public static byte[] rspad = new byte[72];	//reserved space

	    /// <summary>
	    /// The file's attributes as the header update (ctISAMKBUFhdr) names them: the file mode.
	    /// </summary>
	    public UInt16 tflmod { get { return flmode; } }
    }


    /// <summary>
    /// Converter class to intrface with mtclient converter library.
    /// </summary>
    public partial class Converters
    {
        // do not need to instantiate converter class.

        static Encoding iso = Encoding.GetEncoding("iso-8859-1");

        /// <summary>
        /// Cdecl matches how the native library exports these functions. Each ToString call writes
        /// a zero-terminated string into pStr, whose size is given by the size argument, and
        /// returns a short status code.
        /// </summary>
        [DllImport("mtclient.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern short ctdbCurrencyToString(Int64 Number, sbyte* pStr, Int32 size);

        [DllImport("mtclient.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern short ctdbMoneyToString(Int32 Number, sbyte* pStr, Int32 size);

        [DllImport("mtclient.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern short ctdbNumberToString(tagCTNUMBER* pNumber, sbyte* pStr, Int32 size);

        [DllImport("mtclient.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern short ctdbDateToString(UInt32 date, Int32 datetype, sbyte* pStr, Int32 size);

        [DllImport("mtclient.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern short ctdbTimeToString(UInt32 time, Int32 timetype, sbyte* pStr, Int32 size);

        [DllImport("mtclient.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern short ctdbDateTimeToString(Double times, Int32 datetype, Int32 timetype, sbyte* pStr, Int32 size);

        /// <summary>
        /// Value is marshalled as a single-byte ANSI string. Characters that cannot be represented
        /// in that encoding are not passed through unchanged.
        /// </summary>
        [DllImport("mtclient.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern short ctdbStringToMoney([MarshalAs(UnmanagedType.LPStr)]string Value, Int32* Number);
        
        [DllImport("mtclient.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern short ctdbStringToNumber([MarshalAs(UnmanagedType.LPStr)]string Value, tagCTNUMBER* pNumber);

        [DllImport("mtclient.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern short ctdbStringToCurrency([MarshalAs(UnmanagedType.LPStr)]string Value, Int64* Number);

        [DllImport("mtclient.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern short ctdbStringToDate([MarshalAs(UnmanagedType.LPStr)]string Value, Int32 datetype, UInt32* date);

        [DllImport("mtclient.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern short ctdbStringToTime([MarshalAs(UnmanagedType.LPStr)]string Value, Int32 datetype, UInt32* time);

        [DllImport("mtclient.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern short ctdbStringToDateTime([MarshalAs(UnmanagedType.LPStr)]string Value, Double* datetime, Int32 datetype, Int32 timetype);


        /// <summary>
        /// Reads zero-terminated text starting at StartIndex and decodes it as ISO-8859-1, one byte
        /// per character. Scanning stops at the first zero byte or at the end of the buffer, so
        /// text that fills the buffer with no terminator is still returned whole. Example: bytes 41
        /// 42 00 43 from index 0 give "AB"; from index 3 they give "C".
        /// </summary>
        public static string ByteArrayToString(byte[] Buffer, int StartIndex)
        {
            int index = StartIndex;
            int maxIndex = Buffer.Length;

            // When StartIndex is at or past the end, the scan is skipped and the length passed to
            // GetString is zero. Exactly at the end this yields an empty string; a larger
            // StartIndex makes GetString throw. A null Buffer throws on reading Length.
            if (StartIndex < maxIndex)
                while (Buffer[(index)] != 0)
                {
                    index++;
                    // Checked after the increment so the loop never reads Buffer[maxIndex]; the
                    // terminator test runs only on indexes already known to lie inside the buffer.
                    if (index >= maxIndex)
                        break;
                }

            // The length is index - StartIndex, so the terminating zero byte is never part of the
            // result.
            return iso.GetString(Buffer, StartIndex, index - StartIndex);
        }
        public static string ByteArrayToString(byte[] Buffer)
        {
            return ByteArrayToString(Buffer, 0);
        }

    };

    /// <summary>
    /// Error defaults to -999 for exceptions created from a message alone. Callers may set the
    /// engine's own error code in it afterwards.
    /// </summary>
    public class VeltalinException : Exception
    {
        public int Error;

        public VeltalinException(string msg) : base(msg)
        {
            Error = -999;
        }

        public VeltalinException(string msg, int error) : base(msg + " error " + error)
        {
            Error = error;
        }
    };
}
