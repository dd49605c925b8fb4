/*
 * Declares data shapes only, with no behaviour: flag and code enums plus fixed-layout value
 * structs for the ISAM layer, then snapshot structs in a second namespace for server monitoring.
 * Nothing here runs logic, so values come in and go out only through code that fills or reads
 * these types. The structs use C#'s default sequential layout, so field order, field types and the
 * runs of private numbered fields set each struct's size and every later field's offset. Several
 * [Flags] enums mix single bits with precomputed combinations, so one value can test true for more
 * than one name.
 */
namespace TorraTra.Isam
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Three parallel groups of five bits each: OPF from 1 to 16, GPF from 32 to 512 and WPF from
  /// 1024 to 16384. Above them come one NOPASS bit per group and OPF_ISAMKOFF_ at 262144. ORing
  /// across groups combines them, e.g. OPF_READ_ | GPF_READ_ | WPF_READ_ = 2 + 64 + 2048 = 2114.
  /// </summary>
  [Flags]
  public enum PERMISSION_MASK
  {
    OPF_NONE_ = 1,
    OPF_READ_ = 2,
    OPF_WRITE_ = 4,
    OPF_DEF_ = 8,
    OPF_DELETE_ = 16,
    /// <summary>
    /// ALL_ covers READ, WRITE, DEF and DELETE but not NONE: 2+4+8+16 = 30, so OPF_ALL_ &amp;
    /// OPF_NONE_ is 0 and a mask holding both is 31.
    /// </summary>
    OPF_ALL_ = 30,
    GPF_NONE_ = 32,
    GPF_READ_ = 64,
    GPF_WRITE_ = 128,
    GPF_DEF_ = 256,
    GPF_DELETE_ = 512,
    /// <summary>
    /// 960 = 64+128+256+512, the GPF counterpart of OPF_ALL_, again leaving GPF_NONE_ (32) out.
    /// </summary>
    GPF_ALL_ = 960,
    WPF_NONE_ = 1024,
    WPF_READ_ = 2048,
    WPF_WRITE_ = 4096,
    WPF_DEF_ = 8192,
    WPF_DELETE_ = 16384,
    /// <summary>
    /// 30720 = 2048+4096+8192+16384; WPF_NONE_ (1024) is excluded, as in the other two groups.
    /// </summary>
    WPF_ALL_ = 30720,
    /// <summary>
    /// The NOPASS bits sit at 2^15, 2^16 and 2^17, above all three groups, so they never overlap
    /// any ALL_ value.
    /// </summary>
    OPF_NOPASS_ = 32768,
    GPF_NOPASS_ = 65536,
    WPF_NOPASS_ = 131072,
    OPF_ISAMKOFF_ = 262144,
  }

  /// <summary>
  /// Three mutually exclusive codes rather than bits; an uninitialised field or default(RESET_MODE)
  /// equals SAVCURI_ because that member is 0.
  /// </summary>
  public enum RESET_MODE
  {
    SAVCURI_ = 0,
    RSTCURI_ = 1,
    SWTCURI_ = 2,
  }

  /// <summary>
  /// Nine distinct bits from 1 to 256. RESOURCE_INFO and RESOURCE_NEXT add no new bits: they equal
  /// LENGTH (64) and NEXT (128), so testing an alias tests the same bit.
  /// </summary>
  [Flags]
  public enum RESOURCE_MODE
  {
    LOCK = 1,
    TYPNUM = 2,
    TYPE = 4,
    FIRST = 8,
    NAME = 16,
    POS = 32,
    LENGTH = 64,
    NEXT = 128,
    UNAVL = 256,
    RESOURCE_INFO = LENGTH,
    RESOURCE_NEXT = NEXT,
  }

  /// <summary>
  /// Although marked [Flags], the low four bits hold one of sixteen numbered modes (0 to 15) and
  /// cannot be combined bit by bit. 16, 32, 64 and 128 are separate modifier bits, and 256 is a
  /// further bit above them. REGSEG_ is 0, so HasFlag(REGSEG_) is true for every value.
  /// </summary>
  [Flags]
  public enum SEG_MODE
  {
    REGSEG_ = 0,
    INTSEG_ = 1,
    UREGSEG_ = 2,
    SRLSEG_ = 3,
    VARSEG_ = 4,
    UVARSEG_ = 5,
    YOURSEG1_ = 6,
    YOURSEG2_ = 7,
    SGNSEG_ = 8,
    FLTSEG_ = 9,
    DECSEG_ = 10,
    BCDSEG_ = 11,
    SCHSEG_ = 12,
    USCHSEG_ = 13,
    VSCHSEG_ = 14,
    UVSCHSEG_ = 15,
    /// <summary>
    /// XTDSEG_ and RECBYT_ share 256, and SCHSRL_ is 256 | 1, i.e. that bit together with low mode
    /// 1.
    /// </summary>
    XTDSEG_ = 256,
    RECBYT_ = 256,
    SCHSRL_ = 257,
    /// <summary>
    /// 271 = 256 + 15 keeps the four mode bits and the 256 bit and drops the modifiers. Example:
    /// VARSEG_ | DSCSEG_ | ALTSEG_ = 4+16+32 = 52, and 52 &amp; 271 = 4, giving back VARSEG_.
    /// </summary>
    SEGMSK_ = 271,
    DSCSEG_ = 16,
    ALTSEG_ = 32,
    ENDSEG_ = 64,
    UNCSEG_ = 128,
  }

  /// <summary>
  /// Two exclusive codes; AUTO is 0 and so is the default value.
  /// </summary>
  public enum THREAD_MODE
  {
    AUTO = 0,
    FIXED = 1,
  }

  /// <summary>
  /// TRNLOG_ = 48 is 32 | 16, so it already contains the PREIMG_ bit. A value built only from
  /// TRNLOG_ therefore passes a test for PREIMG_. Bit 32 on its own has no name here.
  /// </summary>
  [Flags]
  public enum TRAN_BEGIN_MODE
  {
    TRNLOG_ = 48,
    PREIMG_ = 16,
    ENABLE_ = 2,
    READREC_ = 4,
    LK_BLOCK_ = 1,
    LK_RECR_ = 512,
    SAVENV_ = 256,
    AUTOSAVE_ = 32768,
    COMMIT_SWAP_ = 16384,
    /// <summary>
    /// Alias with the same value 48, not a separate bit.
    /// </summary>
    TRNLOG = TRNLOG_,
  }

  /// <summary>
  /// FREE_ is 0, so it is the default and HasFlag(FREE_) is true for every value. KEEP_ = 9 (8|1),
  /// KEEP_OUT_ = 41 (32|9) and KEEP_OUT_ALL_ = 42 (32|8|2). KEEP_OUT_ contains all of KEEP_, but
  /// KEEP_OUT_ALL_ lacks bit 1, so (KEEP_OUT_ALL_ &amp; KEEP_) == KEEP_ is false.
  /// </summary>
  [Flags]
  public enum TRAN_END_MODE
  {
    FREE_ = 0,
    KEEP_ = 9,
    KEEP_OUT_ = 41,
    KEEP_OUT_ALL_ = 42,
    /// <summary>
    /// Alias for KEEP_, value 9.
    /// </summary>
    KEEP = KEEP_,
  }

  /// <summary>
  /// Backed by short. Its fifteen single bits, from 1 to 16384, fill every bit below the sign bit.
  /// ORing all of them gives 32767, which is short.MaxValue, so any higher bit would make the value
  /// negative.
  /// </summary>
  [Flags]
  public enum USER_PROF : short
  {
    NONE = 0,
    NTKEY = 1,
    SAV_ENV = 2,
    TRANREPL = 4,
    SERIAL = 8,
    MEMABS = 16,
    NDATA = 32,
    LOCLIB = 64,
    PTHTMP = 128,
    CODCNV = 256,
    CLRCHK = 512,
    CUSTOM = 1024,
    ENCRYPT = 2048,
    ADMSPCL = 4096,
    LOGRED = 8192,
    REPLWRT = 16384,
  }

  /// <summary>
  /// Five single bits from 1 to 16, combinable, e.g. OPEN_EXCLUSIVE | CHK_DATA_WITH_KEYS = 5. No
  /// member is 0, so default(VERIFY_FILE_OPTIONS) has no name.
  /// </summary>
  [Flags]
  public enum VERIFY_FILE_OPTIONS
  {
    OPEN_EXCLUSIVE = 1,
    CHK_DATA_ONLY = 2,
    CHK_DATA_WITH_KEYS = 4,
    CHK_INDEX_ONLY = 8,
    CHK_INDEX_WITH_RECORDS = 16,
  }

  /// <summary>
  /// Every member is negative, in two groups of three ordered Start, Pct, End. Data uses -1 to -3
  /// and index uses -4 to -6, so each index stage equals its data stage minus 3.
  /// </summary>
  public enum VERIFY_FILE_PROGRESS_OPCODE
  {
    VFYFILdataStart = -1,
    VFYFILdataPct = -2,
    VFYFILdataEnd = -3,
    VFYFILindexStart = -4,
    VFYFILindexPct = -5,
    VFYFILindexEnd = -6,
  }

  /// <summary>
  /// Sixteen 4-byte fields give 64 bytes with no padding under sequential layout. Field order fixes
  /// each offset, so reordering or retyping any field shifts every field after it.
  /// </summary>
  public struct XCREBLK_STRUCT
  {
    public int x8mode;
    public UInt32 segsiz;
    public int mxfilzhw;
    public int mxfilzlw;
    public int fxtsiz;
    public int lxtsiz;
    public int segmax;
    public UInt32 dskful;
    public UInt32 filkey;
    public int prtkey;
    /// <summary>
    /// splval is a plain Int32 and not typed as XCREblk_splval, so flags need an explicit cast,
    /// e.g. (int)(XCREblk_splval.KEEPOPEN | XCREblk_splval.REPLICATE) = 4 | 8 = 12.
    /// </summary>
    public Int32 splval;
    /// <summary>
    /// rs4_0 to rs4_3 take 16 bytes after splval (offset 40), which puts callparm at offset 60.
    /// </summary>
    public int rs4_0;
    public int rs4_1;
    public int rs4_2;
    public int rs4_3;
    public int callparm;
  }

  /// <summary>
  /// Thirteen single bits from 0x1 to 0x1000. None overlaps and none is zero, so any subset can be
  /// ORed without collision.
  /// </summary>
  [Flags]
  public enum XCREblk_splval
  {
    FILEOPENED = 0x00000001,
    INDEX4MEMF = 0x00000002,
    KEEPOPEN = 0x00000004,
    REPLICATE = 0x00000008,
    REPLICATEint = 0x00000010,
    MEMFILEint = 0x00000020,
    AUTO_PREIMGint = 0x00000040,
    AUTO_TRNLOGint = 0x00000080,
    ATODEP = 0x00000100,
    CompressRec = 0x00000200,
    AugmentedFxd = 0x00000400,
    IDFIELDint = 0x00000800,
    AUTOMKDIR = 0x00001000,
  }

  /// <summary>
  /// Two ints, 8 bytes in total.
  /// </summary>
  public struct ctVFERRINF
  {
    public int errcod;
    public int syscod;
  }

  /// <summary>
  /// Matches any method that takes one int and returns void. If an instance is handed to native
  /// code, it must stay referenced for as long as that code may call it, or the garbage collector
  /// can reclaim it.
  /// </summary>
  public delegate void del_cbVERIFYFILE(int A_0);

  /// <summary>
  /// Mixed widths add alignment gaps under sequential layout: predsr1 at 0, numexc at 4, a 2-byte
  /// gap, predsr2 at 8, then leaf, sucesr1 and sucesr2. nkv sits at 24, followed by another 2-byte
  /// gap, nkb at 28 and bmem at 32, for 36 bytes in all.
  /// </summary>
  public struct nodeTreeBuf
  {
    public int predsr1;
    public short numexc;
    public int predsr2;
    public int leaf;
    public int sucesr1;
    public int sucesr2;
    public ushort nkv;
    public UInt32 nkb;
    public int bmem;
  }

  /// <summary>
  /// Size=20 forces a 20-byte footprint although only a 2-byte short is declared, so the other 18
  /// bytes have no field name. The CompilerServices attributes mark it as an unsafe native-layout
  /// value type. Being internal, it is not visible outside its assembly.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size=20)]
  [UnsafeValueType, NativeCppClass]
  internal struct tagCTNUMBER
  {
    private short w;
  }
}

namespace TorraTra.ServerMonitor
{
  using System;

  /// <summary>
  /// Opens with client_ver, server_ver, fixlen and varlen, the same four UInt32 that lead GSMS,
  /// GUMS and SQLS. Fixed arrays are written as one public field followed by private numbered
  /// siblings, so only the first element has a name callers can use. The siblings give each block
  /// its length, and removing one moves every later offset.
  /// </summary>
  public struct GFMS
  {
    public UInt32 client_ver;
    public UInt32 server_ver;
    public UInt32 fixlen;
    public UInt32 varlen;
    public Int64 snapshottm;
    public Int64 phyrec;
    public Int64 numrec;
    public Int64 sernum;
    public Int64 nument;
    public Int64 hghtrn;
    public Int64 tstamp;
    public Int64 mxfilz;
    public Int64 fredops;
    public Int64 fredbyt;
    public Int64 fwrtops;
    public Int64 fwrtbyt;
    public Int64 scthrtimbas;
    public Int64 mhghbyt;
    public Int64 fredtim;
    public Int64 fwrttim;
    /// <summary>
    /// avail8 plus avail81 to avail85: six Int64, 48 bytes.
    /// </summary>
    public Int64 avail8;
    private Int64 avail81;
    private Int64 avail82;
    private Int64 avail83;
    private Int64 avail84;
    private Int64 avail85;
    /// <summary>
    /// From idxhgt onward the fields are 32-bit, apart from the later byte run and the Int64 blocks
    /// at the end.
    /// </summary>
    public int idxhgt;
    public UInt32 fileid;
    public UInt32 servid;
    public UInt32 timeid;
    public UInt32 nodsiz;
    public UInt32 reclen;
    public UInt32 logtyp;
    public UInt32 maxkbl;
    public UInt32 maxkbn;
    public UInt32 filtyp;
    public UInt32 keylen;
    public UInt32 kmem;
    public UInt32 nmem;
    public UInt32 suptyp;
    public UInt32 maxmrk;
    public UInt32 hdrseq;
    public UInt32 floktry;
    public UInt32 flokhlk;
    public UInt32 flokblk;
    public UInt32 flokhbk;
    public UInt32 flokdlk;
    public UInt32 flokdny;
    public UInt32 flokfre;
    public UInt32 flokrel;
    public UInt32 flokcur;
    public UInt32 fblkcur;
    public UInt32 datlmt;
    public UInt32 datspl;
    public UInt32 bufcnt;
    public UInt32 datcnt;
    public UInt32 numchn;
    public UInt32 fusrcnt;
    public UInt32 memcnt;
    public UInt32 hghcnt;
    public UInt32 flokkil;
    /// <summary>
    /// avail4 plus avail41 to avail44: five UInt32, 20 bytes.
    /// </summary>
    public UInt32 avail4;
    private UInt32 avail41;
    private UInt32 avail42;
    private UInt32 avail43;
    private UInt32 avail44;
    public UInt32 contents;
    public Int32 segmax;
    public Int32 seglst;
    /// <summary>
    /// updflg through availt are twelve single bytes; availt is signed, the rest unsigned.
    /// </summary>
    public byte updflg;
    public byte ktype;
    public byte autodup;
    public byte deltyp;
    public byte keypad;
    public byte flflvr;
    public byte flalgn;
    public byte flpntr;
    public byte sflvr;
    public byte salgn;
    public byte spntr;
    public sbyte availt;
    /// <summary>
    /// Sequential layout aligns this Int64 to 8 bytes, so unnamed gap bytes follow the byte run.
    /// </summary>
    private Int64 availt1;
    /// <summary>
    /// filename plus filename1 to filename31: thirty-two Int64, 256 bytes, of which only filename
    /// is public.
    /// </summary>
    public Int64 filename;
    private Int64 filename1;
    private Int64 filename2;
    private Int64 filename3;
    private Int64 filename4;
    private Int64 filename5;
    private Int64 filename6;
    private Int64 filename7;
    private Int64 filename8;
    private Int64 filename9;
    private Int64 filename10;
    private Int64 filename11;
    private Int64 filename12;
    private Int64 filename13;
    private Int64 filename14;
    private Int64 filename15;
    private Int64 filename16;
    private Int64 filename17;
    private Int64 filename18;
    private Int64 filename19;
    private Int64 filename20;
    private Int64 filename21;
    private Int64 filename22;
    private Int64 filename23;
    private Int64 filename24;
    private Int64 filename25;
    private Int64 filename26;
    private Int64 filename27;
    private Int64 filename28;
    private Int64 filename29;
    private Int64 filename30;
    private Int64 filename31;
  }

  /// <summary>
  /// Follows the GFMS header and array pattern with larger blocks. Each run of one public field and
  /// its private numbered siblings must keep its count, or every later field moves.
  /// </summary>
  public struct GSMS
  {
    public UInt32 client_ver;
    public UInt32 server_ver;
    public UInt32 fixlen;
    public UInt32 varlen;
    public UInt32 contents;
    public UInt32 logsets;
    public Int64 snapshottm;
    public Int64 sctdnd_red;
    public Int64 sctdnd_wrt;
    public Int64 sctdnd_rwt;
    public Int64 sctdnd_abn;
    public Int64 sctdnd_rmv;
    public Int64 sctdnd_non;
    public Int64 sctloktry;
    public Int64 sctlokhlk;
    public Int64 sctlokdny;
    public Int64 sctlokblk;
    public Int64 sctlokhbk;
    public Int64 sctlokdlk;
    public Int64 sctlokfre;
    public Int64 sctlokrel;
    public Int64 sctlokcur;
    public Int64 sctblkcur;
    public Int64 scttrntim;
    public Int64 scttrncnt;
    public Int64 scttrnmax;
    /// <summary>
    /// These two 4-byte fields together fill 8 bytes, so scttot_call stays 8-byte aligned with no
    /// gap.
    /// </summary>
    public UInt32 sct_compflg3;
    public int sctrqtmonint;
    public Int64 scttot_call;
    public Int64 scttot_recv;
    public Int64 scttot_work;
    public Int64 scttot_send;
    public Int64 sctmemhgh;
    public Int64 sctmemsum;
    public Int64 sct_dbrqs;
    public Int64 sct_dbhit;
    public Int64 sct_ibrqs;
    public Int64 sct_ibhit;
    public Int64 sct_rdops;
    public Int64 sct_rdbyt;
    public Int64 sct_wrops;
    public Int64 sct_wrbyt;
    public Int64 sct_rcops;
    public Int64 sct_rcbyt;
    public Int64 sct_wcops;
    public Int64 sct_wcbyt;
    public Int64 sctwlgops;
    public Int64 sctwlgbyt;
    public Int64 sctrlgops;
    public Int64 sctrlgbyt;
    public Int64 sctxlgops;
    public Int64 sctxlgbyt;
    public Int64 sct_trbeg;
    public Int64 sct_trend;
    public Int64 sct_trabt;
    public Int64 sct_trsav;
    public Int64 sct_trrst;
    public Int64 sct_trfls;
    public Int64 sctsync_dosfls;
    public Int64 sctsync_logfil;
    public Int64 sctsync_regfil;
    public Int64 scthrtimbas;
    public Int64 sctchkpnttim;
    public Int64 sctchkpntsiz;
    /// <summary>
    /// sctchkpnt plus seven siblings: eight Int64, 64 bytes.
    /// </summary>
    public Int64 sctchkpnt;
    private Int64 sctchkpnt1;
    private Int64 sctchkpnt2;
    private Int64 sctchkpnt3;
    private Int64 sctchkpnt4;
    private Int64 sctchkpnt5;
    private Int64 sctchkpnt6;
    private Int64 sctchkpnt7;
    public Int64 sctcmtdlytry;
    public Int64 sctcmtdlycnt;
    public Int64 sctcmtdlycoh;
    public Int64 sctcmtcohmax;
    public Int64 sctcmtdlyclr;
    public Int64 sctcmtlopclr;
    public Int64 sctcmtdlynot;
    public Int64 sctcmtlopfls;
    public Int64 sctcmtdlydfr;
    public UInt32 sctcmtlopmax;
    public UInt32 sctcmtmaxadp;
    public Int64 sctcmtavgadp;
    public Int64 sctcmtlopfls2;
    /// <summary>
    /// stimchk plus seven siblings: eight Int64, 64 bytes.
    /// </summary>
    public Int64 stimchk;
    private Int64 stimchk1;
    private Int64 stimchk2;
    private Int64 stimchk3;
    private Int64 stimchk4;
    private Int64 stimchk5;
    private Int64 stimchk6;
    private Int64 stimchk7;
    public Int64 selapwrktim;
    public Int64 selapsrvtim;
    public Int64 sctcmtblktim;
    public Int64 sctcmtclrtim;
    public Int64 stimchktarget;
    public Int64 stimchkconsec;
    public Int64 stimchkavg;
    public Int64 sctcmtdlyfls;
    public Int64 sctcmtfls;
    public Int64 sctbegfls;
    public Int64 sctidxfls;
    public Int64 sctupdfls;
    public Int64 sctcmtavgdfr;
    public Int64 sctcmtmaxdfr;
    public Int64 sctcmtdlyfls2;
    public Int64 scttrnbox;
    public Int64 sctlogfls;
    public Int64 sctlogtim;
    public Int64 sctSQLmemsum;
    public Int64 sctDBmemsum;
    public Int64 sctredcmtlpc;
    public Int64 sctrepfls;
    public Int64 sctchkbufwrt;
    public Int64 sctchkchewrt;
    /// <summary>
    /// scttrndet plus twenty-three siblings: twenty-four UInt32, 96 bytes, the same count as
    /// strntdet in GUMS.
    /// </summary>
    public UInt32 scttrndet;
    private UInt32 scttrndet1;
    private UInt32 scttrndet2;
    private UInt32 scttrndet3;
    private UInt32 scttrndet4;
    private UInt32 scttrndet5;
    private UInt32 scttrndet6;
    private UInt32 scttrndet7;
    private UInt32 scttrndet8;
    private UInt32 scttrndet9;
    private UInt32 scttrndet10;
    private UInt32 scttrndet11;
    private UInt32 scttrndet12;
    private UInt32 scttrndet13;
    private UInt32 scttrndet14;
    private UInt32 scttrndet15;
    private UInt32 scttrndet16;
    private UInt32 scttrndet17;
    private UInt32 scttrndet18;
    private UInt32 scttrndet19;
    private UInt32 scttrndet20;
    private UInt32 scttrndet21;
    private UInt32 scttrndet22;
    private UInt32 scttrndet23;
    public Int32 sctactfil;
    public Int32 scttotfil;
    public Int32 scttotblk;
    public Int32 sctactfilx;
    public Int32 scttotfilx;
    public Int32 scttotblkx;
    public Int32 sctnusers;
    public Int32 sctnusersx;
    public Int32 sctloknm;
    public Int32 sctloknmx;
    public UInt32 sct_mxbuf;
    public UInt32 sctbufcnt;
    public UInt32 sctbufhgh;
    public UInt32 sct_dxbuf;
    public UInt32 sctdatcnt;
    public UInt32 sctdathgh;
    public UInt32 scmtblkseq;
    public UInt32 sct_compflg;
    public UInt32 sct_compflg2;
    public UInt32 sct_diagflg;
    public UInt32 sct_diagflg2;
    public Int32 sct_cmtdly;
    public Int32 sct_chkdly;
    public UInt32 sct_cmtscl;
    public UInt32 sct_cmtbas;
    public UInt32 stimchkusec;
    public UInt32 stimchkiter;
    public UInt32 sct_udefer_thld;
    public UInt32 sct_udefer_64yd;
    public UInt32 sctITIMretry;
    public UInt32 sctTPNDretry;
    public UInt32 sctITIMlimit;
    public UInt32 sctITIMfailed;
    public UInt32 sctredcmtdfr;
    public UInt32 sctredcmtlpr;
    public UInt32 sctITIMdefer;
    public Int64 sctismaddcnt;
    public Int64 sctismdelcnt;
    public UInt32 sct_dxspllmt;
    public UInt32 sct_dxsplcnt;
    public UInt32 sct_dxsplhgh;
    public UInt32 sctcpcnt;
    public Int32 sct_numvfil;
    public Int32 sct_avlfil;
    public Int32 sctactusr;
    public Int32 sct_nutcnt;
    public Int32 sct_nupcnt;
    public Int32 sct_dutcnt;
    public Int32 sct_dupcnt;
    public Int32 sctwatshtdwn;
    public Int64 sct_wrtcmp;
    public Int64 sct_no_cmp;
    public Int64 sct_tp_cmp;
    public Int64 sct_rj_cmp;
    public Int64 sct_bytcmp;
    public Int32 sctlogcmpfloor;
    public Int32 sctlogcmpfactor;
    /// <summary>
    /// Two Int16 and the four single bytes sflvr to availt add up to 8 bytes before the next Int64.
    /// </summary>
    public Int16 sct_mxfil;
    public Int16 sct_ndsec;
    public byte sflvr;
    public byte salgn;
    public byte spntr;
    public sbyte availt;
    public Int64 sctlokkil;
    public Int64 sctismupdcnt;
    public Int64 sctismredcnt;
    public Int64 sctloktim;
    public Int64 sctlokcnt;
    public Int64 sctlokmax;
    public Int64 sctlokbox;
    /// <summary>
    /// sctlokdet plus fifteen siblings: sixteen UInt32, 64 bytes; sctxlkdet below has the same
    /// shape.
    /// </summary>
    public UInt32 sctlokdet;
    private UInt32 sctlokdet1;
    private UInt32 sctlokdet2;
    private UInt32 sctlokdet3;
    private UInt32 sctlokdet4;
    private UInt32 sctlokdet5;
    private UInt32 sctlokdet6;
    private UInt32 sctlokdet7;
    private UInt32 sctlokdet8;
    private UInt32 sctlokdet9;
    private UInt32 sctlokdet10;
    private UInt32 sctlokdet11;
    private UInt32 sctlokdet12;
    private UInt32 sctlokdet13;
    private UInt32 sctlokdet14;
    private UInt32 sctlokdet15;
    public Int64 sctxlktim;
    public Int64 sctxlkcnt;
    public Int64 sctxlkmax;
    public Int64 sctxlkbox;
    public UInt32 sctxlkdet;
    private UInt32 sctxlkdet1;
    private UInt32 sctxlkdet2;
    private UInt32 sctxlkdet3;
    private UInt32 sctxlkdet4;
    private UInt32 sctxlkdet5;
    private UInt32 sctxlkdet6;
    private UInt32 sctxlkdet7;
    private UInt32 sctxlkdet8;
    private UInt32 sctxlkdet9;
    private UInt32 sctxlkdet10;
    private UInt32 sctxlkdet11;
    private UInt32 sctxlkdet12;
    private UInt32 sctxlkdet13;
    private UInt32 sctxlkdet14;
    private UInt32 sctxlkdet15;
    /// <summary>
    /// description plus fifteen siblings: sixteen Int64, 128 bytes.
    /// </summary>
    public Int64 description;
    private Int64 description1;
    private Int64 description2;
    private Int64 description3;
    private Int64 description4;
    private Int64 description5;
    private Int64 description6;
    private Int64 description7;
    private Int64 description8;
    private Int64 description9;
    private Int64 description10;
    private Int64 description11;
    private Int64 description12;
    private Int64 description13;
    private Int64 description14;
    private Int64 description15;
    public Int32 sctcurusr;
    public Int32 sctmaxusr;
    public UInt32 scti_svvr;
    public UInt32 sctioblkretry;
    public UInt32 sct_compflg4;
    public UInt32 sct_dxscan;
    public UInt32 sct_dxscancnt;
    public UInt32 sct_dxscanhgh;
    public UInt32 sct_hbTbuf;
    public UInt32 sct_hbRbuf;
    public UInt32 sct_hbTcac;
    public UInt32 sct_hbRcac;
    public UInt32 sct_diagflg3;
    public UInt32 sctmldmsec;
    public Int32 avail1;
    private Int32 avail11;
    public Int64 sctdatflschk;
    public Int64 sctdatfls;
    public Int64 sctmldfls;
    /// <summary>
    /// avail82 opens a three-Int64 block here (with avail821 and avail822). The same name is a
    /// private element of GFMS's avail8 block, but the two belong to different structs and are
    /// unrelated.
    /// </summary>
    public Int64 avail82;
    private Int64 avail821;
    private Int64 avail822;
    public Int64 sctntdfls;
    public Int64 sctntifls;
    public Int32 sctntdlmt;
    public Int32 sctntilmt;
    public Int32 sctntdage;
    public Int32 sctntiage;
    public Int32 sctntdbkt;
    public Int32 sctntdbkc;
    public Int32 sctntibkt;
    public Int32 sctntibkc;
    public Int32 sctntdmax;
    public Int32 sctntimax;
    /// <summary>
    /// The _2 fields repeat the group just above with the same types and order: two Int64, then ten
    /// Int32.
    /// </summary>
    public Int64 sctntdfls_2;
    public Int64 sctntifls_2;
    public Int32 sctntdlmt_2;
    public Int32 sctntilmt_2;
    public Int32 sctntdage_2;
    public Int32 sctntiage_2;
    public Int32 sctntdbkt_2;
    public Int32 sctntdbkc_2;
    public Int32 sctntibkt_2;
    public Int32 sctntibkc_2;
    public Int32 sctntdmax_2;
    public Int32 sctntimax_2;
  }

  /// <summary>
  /// Same four-field header as GFMS. unused pads contents to 8 bytes so snapshottm starts
  /// 8-aligned.
  /// </summary>
  public struct GUMS
  {
    public UInt32 client_ver;
    public UInt32 server_ver;
    public UInt32 fixlen;
    public UInt32 varlen;
    public UInt32 contents;
    public UInt32 unused;
    public Int64 snapshottm;
    public Int64 strntsum;
    public Int64 strntmax;
    public Int64 scthrtimbas;
    public Int64 strntbox;
    public Int64 avail8;
    private Int64 avail81;
    private Int64 avail82;
    private Int64 avail83;
    private Int64 avail84;
    private Int64 avail85;
    private Int64 avail86;
    private Int64 avail87;
    /// <summary>
    /// smarktim (eight Int64) and smarkcnt (eight UInt32) have matching element counts.
    /// </summary>
    public Int64 smarktim;
    private Int64 smarktim1;
    private Int64 smarktim2;
    private Int64 smarktim3;
    private Int64 smarktim4;
    private Int64 smarktim5;
    private Int64 smarktim6;
    private Int64 smarktim7;
    public UInt32 smarkcnt;
    private UInt32 smarkcnt1;
    private UInt32 smarkcnt2;
    private UInt32 smarkcnt3;
    private UInt32 smarkcnt4;
    private UInt32 smarkcnt5;
    private UInt32 smarkcnt6;
    private UInt32 smarkcnt7;
    /// <summary>
    /// strntdet plus twenty-three siblings: twenty-four UInt32, 96 bytes.
    /// </summary>
    public UInt32 strntdet;
    private UInt32 strntdet1;
    private UInt32 strntdet2;
    private UInt32 strntdet3;
    private UInt32 strntdet4;
    private UInt32 strntdet5;
    private UInt32 strntdet6;
    private UInt32 strntdet7;
    private UInt32 strntdet8;
    private UInt32 strntdet9;
    private UInt32 strntdet10;
    private UInt32 strntdet11;
    private UInt32 strntdet12;
    private UInt32 strntdet13;
    private UInt32 strntdet14;
    private UInt32 strntdet15;
    private UInt32 strntdet16;
    private UInt32 strntdet17;
    private UInt32 strntdet18;
    private UInt32 strntdet19;
    private UInt32 strntdet20;
    private UInt32 strntdet21;
    private UInt32 strntdet22;
    private UInt32 strntdet23;
    public UInt32 slOWNR;
    public UInt32 sisolev;
    public UInt32 sctops;
    public UInt32 sctstate;
    public UInt32 sabnlog;
    public UInt32 strntcnt;
    public UInt32 sctutrbeg;
    public UInt32 sctutrend;
    public UInt32 sctutrabt;
    public UInt32 snbrfile;
    public UInt32 slogtime;
    public UInt32 srqstime;
    public UInt32 srqsfunc;
    public UInt32 srqssubf;
    public UInt32 sactflag;
    public UInt32 sct_trdflg;
    public UInt32 sabnflg;
    public UInt32 sctusrprf;
    public UInt32 sctumxfil;
    public UInt32 scthghfil;
    public UInt32 sloktry;
    public UInt32 slokhlk;
    public UInt32 slokblk;
    public UInt32 slokhbk;
    public UInt32 slokdlk;
    public UInt32 slokdny;
    public UInt32 slokfre;
    public UInt32 slokrel;
    public UInt32 slokcur;
    public UInt32 sblkcur;
    public UInt32 sctstat2;
    public UInt32 slokkil;
    public UInt32 sipaddr;
    /// <summary>
    /// sip6addr to sip6addr3 are four public UInt32, 16 bytes, each reachable by name, unlike the
    /// private-sibling blocks.
    /// </summary>
    public UInt32 sip6addr;
    public UInt32 sip6addr1;
    public UInt32 sip6addr2;
    public UInt32 sip6addr3;
    public UInt32 avail4;
    private UInt32 avail41;
    private UInt32 avail42;
    /// <summary>
    /// Six single bytes precede the Int64 availt, which alignment places on the next 8-byte
    /// boundary.
    /// </summary>
    public byte clflvr;
    public byte clalgn;
    public byte clpntr;
    public byte sflvr;
    public byte salgn;
    public byte spntr;
    public Int64 availt;
    private Int64 availt1;
    private Int64 availt2;
    /// <summary>
    /// snodname and sct_userid are each four Int64, 32 bytes, with only the first element public.
    /// </summary>
    public Int64 snodname;
    private Int64 snodname1;
    private Int64 snodname2;
    private Int64 snodname3;
    public Int64 sct_userid;
    private Int64 sct_userid1;
    private Int64 sct_userid2;
    private Int64 sct_userid3;
  }

  /// <summary>
  /// Nine Int32 (36 bytes), then two ushort and two Int16 (8 bytes), give 44 bytes with no
  /// alignment gaps.
  /// </summary>
  public struct HistoryHeader
  {
    public Int32 tranno2;
    public Int32 tranno;
    public Int32 recbyt;
    public Int32 lognum;
    public Int32 logpos;
    public Int32 imglen;
    public Int32 trntim;
    public Int32 trnfil;
    public Int32 rechgh;
    public ushort membno;
    public ushort imgmap;
    public Int16 trntyp;
    public Int16 trnusr;
  }

  /// <summary>
  /// The string fields hold references, so the struct is not blittable, and copying it copies
  /// references rather than text.
  /// </summary>
  public struct MUSRPRF
  {
    public Int16 utaskid;
    public Int16 uactflg;
    public string uname;
    public string ucominfo;
    public string urqst;
    public Int32 umemsum;
    public Int32 ulogtim;
    public Int32 ucurtim;
    public Int32 urqstim;
    public Int32 utrntim;
    public Int32 unbrfil;
    public Int32 urqstfn;
    public string unodnam;
  }

  /// <summary>
  /// Codes start at 1, so default(REPL_AGENT_CODE), which is 0, matches no member.
  /// </summary>
  public enum REPL_AGENT_CODE
  {
    SHUTDOWN = 1,
    GETSTATS = 2,
    PAUSE = 3,
  }

  /// <summary>
  /// IDLE is 0 and therefore the default.
  /// </summary>
  public enum REPL_AGENT_STATUS
  {
    IDLE = 0,
    MASTER = 1,
    LOCAL_ = 2,
    PAUSED = 3,
  }

  /// <summary>
  /// Reuses the values 1 and 2 of REPL_AGENT_STATUS under the same names. Casting MASTER or LOCAL_
  /// between the two enums keeps the name, while casting IDLE or PAUSED gives the unnamed 0 or 3.
  /// </summary>
  public enum REPL_AGENT_STATUS2
  {
    MASTER = 1,
    LOCAL_ = 2,
  }

  /// <summary>
  /// Shares the four-field header and the sflvr, salgn, spntr, availt byte run with GSMS.
  /// </summary>
  public struct SQLS
  {
    public UInt32 client_ver;
    public UInt32 server_ver;
    public UInt32 fixlen;
    public UInt32 varlen;
    public UInt32 contents;
    public UInt32 unused;
    public Int64 snapshottm;
    public Int64 sctmemhgh;
    public Int64 sctmemsum;
    public Int64 sctdscrqs;
    public Int64 sctdschit;
    public Int64 sctsscrqs;
    public Int64 sctsschit;
    public Int32 sctmemcnt;
    public Int32 sctdsctot;
    public Int32 sctdschgh;
    public Int32 sctdscmax;
    public Int32 sctssctot;
    public Int32 sctsschgh;
    public Int32 sctsscmax;
    public byte sflvr;
    public byte salgn;
    public byte spntr;
    public sbyte availt;
    public Int32 sctdyn;
    public Int32 sctsta;
    public Int32 sctloc;
    public Int32 sctlsctot;
    public Int32 sctlschgh;
    public Int32 sctlscmax;
    public Int64 sctlscrqs;
    public Int64 sctlschit;
    public Int64 sctidxonly;
    public Int64 sctidxrec;
  }

  /// <summary>
  /// Two UInt32 then an Int64 at offset 8: 16 bytes with no gap.
  /// </summary>
  public struct WRKSTT
  {
    public UInt32 fnc;
    public UInt32 cnt;
    public Int64 tim;
  }

  /// <summary>
  /// filtyp and suptyp are sbyte here (range -128 to 127) but UInt32 in GFMS, so copying across
  /// needs an explicit narrowing cast.
  /// </summary>
  public struct ctFileInfo
  {
    public int filno;
    public int status;
    public sbyte filtyp;
    public sbyte suptyp;
    public string filnam;
  }

  /// <summary>
  /// recbyt is Int64 here but Int32 in HistoryHeader, so assigning this one to that one needs an
  /// explicit cast.
  /// </summary>
  public struct ctLockInfo
  {
    public Int64 recbyt;
    public int loktyp;
    public int taskid;
    public int waitcnt;
    public string usrnam;
  }

  public struct ctUserInfo
  {
    public int taskid;
    public int ufilno;
    public string usrnam;
  }

  /// <summary>
  /// Most n* counters have an e* partner of the same type, e.g. ntotl and etotl or nradd and eradd;
  /// ntusr has none. The twenty-four Int64 after the header end at offset 200, and the six Int32
  /// from lognum to tdelta end at 224, so nsalt stays 8-aligned.
  /// </summary>
  public struct raSTAT
  {
    public UInt32 client_ver;
    public UInt32 server_ver;
    public Int64 fnseqno;
    public Int64 ntotl;
    public Int64 nappl;
    public Int64 ntbeg;
    public Int64 ntabt;
    public Int64 ntend;
    public Int64 ntsuc;
    public Int64 ntusr;
    public Int64 nradd;
    public Int64 nrupd;
    public Int64 nrdel;
    public Int64 nfopn;
    public Int64 nfcls;
    public Int64 etotl;
    public Int64 eappl;
    public Int64 etbeg;
    public Int64 etabt;
    public Int64 etend;
    public Int64 etsuc;
    public Int64 eradd;
    public Int64 erupd;
    public Int64 erdel;
    public Int64 efopn;
    public Int64 efcls;
    public Int32 lognum;
    public Int32 logpos;
    public Int32 curstate;
    public Int32 curctfunc;
    public Int32 constate;
    public Int32 tdelta;
    public Int64 nsalt;
    public Int64 esalt;
    public Int64 nsrsc;
    public Int64 esrsc;
  }
}
