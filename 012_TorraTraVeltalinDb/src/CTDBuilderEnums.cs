/*
 * Declares the integer codes for the library's table, batch, field, index, lock, session and other
 * modes as C# enums, each member pinned to an explicit value. Several enums give one value more
 * than one name; FIELD_TYPE, for example, maps 231 to INT8, BIGINT, CT_BIGINT and BFLOAT. For
 * those members the value, not the name, identifies them. Some enums carry [Flags] and are built
 * from single bits, while others mix sequential codes with bit options in one value. The internal
 * CTIX enum holds the operator index and bits that every RANGE_OP value is built from, and the
 * internal OPS enum shares bit values with OPS_MODE.
 */
using System ;

namespace TorraTra.VeltalinDb
{
    //////////////////////// enums ////////////////////////

    /// <summary>
    /// Table alter modes.
    /// </summary>
    public enum ALTER_TABLE : int
    {
        NORMAL   = 0,
        INDEX    = 1,
        /// <summary>
        /// FULL is 3, which includes the INDEX bit 1, so (mode &amp; INDEX) != 0 holds for both
        /// INDEX and FULL; PURGEDUP and KEEPTRAN are single high bits that can be or-ed onto any
        /// level, e.g. FULL | PURGEDUP = 4099.
        /// </summary>
        FULL     = 3,
        PURGEDUP = 4096,
        KEEPTRAN = 32768,
    } ;

    /// <summary>
    /// Table attach modes.
    /// </summary>
    public enum ATTACH_MODE : int
    {
        /// <summary>
        /// Plain ordinals 0-3, not bits, so compare them by equality rather than by masking.
        /// </summary>
        NONE    = 0,
        SESSION = 1,
        CTREEID = 2,
        CURRENT = 3,
    } ;

    /// <summary>
    /// Batch operation modes.
    /// </summary>
    public enum BATCH_MODE : int
    {
        /// <summary>
        /// Operation codes 0-6 sit in the low bits, and each option from GKEY (512) up is a single
        /// bit above them, so an operation and its options combine by |, e.g. INS | LOCK_WRITE = 5
        /// + 16384 = 16389.
        /// </summary>
        NONE          = 0,
        GET           = 1,
        RANGE         = 2,
        PHYS          = 3,
        DEL           = 4,
        INS           = 5,
        UPD           = 6,
        /// <summary>
        /// MANDATORY 255 covers all of the low eight bits, so it overlaps every operation code 0-6
        /// rather than being a bit of its own.
        /// </summary>
        MANDATORY     = 255,
        GKEY          = 512,
        LKEY          = 1024,
        VERIFY        = 2048,
        LOCK_KEEP     = 4096,
        LOCK_READ     = 8192,
        LOCK_WRITE    = 16384,
        LOCK_BLOCK    = 32768,
        LOCK_ONE      = 65536,
        LOCK_COMPLETE = 131072,
    } ;

    /// <summary>
    /// Transaction begin modes.
    /// </summary>
    [Flags]
    public enum BEGIN_MODE : int
    {
        NONE_BEGIN     = 0,
        PREIMG_BEGIN   = 1,
        /// <summary>
        /// TRNLOG_BEGIN 3 contains the PREIMG_BEGIN bit 1, so HasFlag(PREIMG_BEGIN) is also true
        /// for a TRNLOG_BEGIN mode.
        /// </summary>
        TRNLOG_BEGIN   = 3,
        DEFER_BEGIN    = 4,
        AUTOSAVE_BEGIN = 8,
    } ;

    /// <summary>
    /// Binary field storage flags.
    /// </summary>
    public enum BINARY_FLAG : int
    {
        BINARY_UNKNOWN        = 0,
        BINARY_FIXED          = 1,
        BINARY_WITH_LENGTH    = 2,
        BINARY_WITHOUT_LENGTH = 3,
        BINARY_VARCHAR        = 4,
        BINARY_CLOB           = 5,
        BINARY_BLOB           = 6,
        /// <summary>
        /// BINARY_MAX is the highest value here; the storage kinds are ordinals 0-6, not bits.
        /// </summary>
        BINARY_MAX            = 7,
    } ;

    /// <summary>
    /// Callback types.
    /// </summary>
    public enum CALLBACK_TYPE : int
    {
        ON_RECORD_MAPTOPARENT      = 0,
        ON_RECORD_MAPTOCHILD       = 1,
        ON_RECORD_INIT             = 2,
        ON_RECORD_RESET            = 3,
        ON_RECORD_BEFORE_BUILD_KEY = 4,
        ON_RECORD_AFTER_BUILD_KEY  = 5,
        ON_RECORD_BEFORE_READ      = 6,
        ON_RECORD_AFTER_READ       = 7,
        ON_RECORD_BEFORE_WRITE     = 8,
        ON_RECORD_AFTER_WRITE      = 9,
        ON_TABLE_OPEN              = 10,
        ON_TABLE_CLOSE             = 11,
        ON_TABLE_GET_DODA          = 12,
        ON_TABLE_GET_SCHEMA        = 13,
        ON_TABLE_GET_EXT_INFO      = 14,
        ON_TABLE_GET_RECLEN        = 15,
        ON_TABLE_ALTER             = 16,
        ON_TABLE_REBUILD           = 17,
        ON_TABLE_GET_IFIL          = 18,
        ON_TABLE_OPEN_ERROR        = 19,
        ON_TABLE_BEFORE_OPEN       = 20,
        ON_TABLE_GET_VIEW_INFO     = 21,
        ON_DATABASE_CONNECT        = 22,
        ON_DATABASE_DISCONNECT     = 23,
        ON_SESSION_LOGON           = 24,
        ON_SESSION_LOGOUT          = 25,
        /// <summary>
        /// ON_LAST_CALLBACK equals the number of callback kinds before it, 0 through 25; inserting
        /// a new kind before it shifts this value.
        /// </summary>
        ON_LAST_CALLBACK           = 26,
    } ;

    /// <summary>
    /// Table create modes.
    /// </summary>
    [Flags]
    public enum CREATE_MODE : int
    {
        NORMAL_CREATE    = 0,
        /// <summary>
        /// Each mode from PREIMG_CREATE to COMPRESS_CREATE is one bit, so modes combine by |, e.g.
        /// TRNLOG_CREATE | VRLEN_CREATE = 18.
        /// </summary>
        PREIMG_CREATE    = 1,
        TRNLOG_CREATE    = 2,
        WRITETHRU_CREATE = 4,
        CHECKLOCK_CREATE = 8,
        VRLEN_CREATE     = 16,
        NORECBYT_CREATE  = 32,
        NOROWID_CREATE   = 64,
        CHECKREAD_CREATE = 128,
        HUGEFILE_CREATE  = 256,
        NODELFLD_CREATE  = 512,
        NONULFLD_CREATE  = 1024,
        PARTAUTO_CREATE  = 2048,
        V8DELFLD_CREATE  = 4096,
        COMPRESS_CREATE  = 8192,
        /// <summary>
        /// NORMAL and LARGE_FILE_ENABLED are second names for NORMAL_CREATE and HUGEFILE_CREATE,
        /// not new bits.
        /// </summary>
        NORMAL             = NORMAL_CREATE,
        LARGE_FILE_ENABLED = HUGEFILE_CREATE,
    } ;

    /// <summary>
    /// Index range operator bits.
    /// </summary>
    internal enum CTIX : int
    {
        /// <summary>
        /// CTIX_not, CTIX_leq and CTIX_ueq are bits 32, 64 and 128 above the operator field, and
        /// CTIX_msk 31 extracts the operator index 1-11 from the low five bits.
        /// </summary>
        CTIX_not      = 32,
        CTIX_leq      = 64,
        CTIX_ueq      = 128,
        CTIX_msk      = 31,
        CTIX_EQi      = 1,
        CTIX_GTi      = 2,
        CTIX_GEi      = 3,
        CTIX_LEi      = 4,
        CTIX_LTi      = 5,
        CTIX_NEi      = 6,
        CTIX_BETi     = 7,
        CTIX_BET_IEi  = 8,
        CTIX_BET_EIi  = 9,
        CTIX_BET_EEi  = 10,
        CTIX_NOTBETi  = 11,
    } ;

    /// <summary>
    /// Partition modes.
    /// </summary>
    public enum CTPART_MODE_E : int
    {
        /// <summary>
        /// Each partition mode is a single bit from 16 to 4096, so several can be or-ed into one
        /// value even though the enum has no [Flags] attribute.
        /// </summary>
        PURGE    = 16,
        ADD      = 32,
        ARCHIVE  = 64,
        BASE     = 128,
        NUMBER   = 256,
        REUSE    = 512,
        ACTIVATE = 1024,
        STATUS   = 2048,
        MULTI    = 4096,
    } ;

    /// <summary>
    /// Represents the calendar type.
    /// </summary>
    public enum DATE_TYPE : int
    {
        ///<summary>
        /// Month/day/century-year format.
        /// </summary>
        MDCY_DATE = 1,
        ///<summary>
        /// Month/day/year format.
        /// </summary>
        MDY_DATE = 2,
        ///<summary>
        /// Day/month/century-year format.
        /// </summary>
        DMCY_DATE = 3,
        ///<summary>
        /// Day/month/year format.
        /// </summary>
        DMY_DATE = 4,
        ///<summary>
        /// Century-year/month/day format.
        /// </summary>
        CYMD_DATE = 5,
        ///<summary>
        /// Year/month/day format.
        /// </summary>
        YMD_DATE = 6
    } ;

    /// <summary>
    /// Debug flags.
    /// </summary>
    public enum DEBUG_FLAG : int
    {
        NONE          = 0,
        ALLOC_SESSION = 1,
    } ;

    /// <summary>
    /// Field status flags.
    /// </summary>
    [Flags]
    public enum FIELD_STATUS : int
    {
        /// <summary>
        /// OLD is 0, the absence of every bit, so HasFlag(OLD) returns true for any status; test
        /// for it by equality instead.
        /// </summary>
        OLD   = 0,
        NEW   = 1,
        DEL   = 2,
        MOVED = 4,
        NAME  = 16,
        TYPE  = 32,
        LEN   = 64,
        RES   = 128,
    } ;

    /// <summary>
    /// Field types.
    /// </summary>
    public enum FIELD_TYPE : int
    {
        /// <summary>
        /// BOOL shares 8 with CT_BOOL, LOGICAL and BIT, as INT8 shares 231 with BIGINT, CT_BIGINT
        /// and BFLOAT; a switch cannot list two names of one value as separate cases, and ToString
        /// on such a value may return any of its names.
        /// </summary>
        BOOL         = 8,
        CHAR         = 16,
        CHARU        = 24,
        INT2         = 33,
        INT2U        = 41,
        INT4         = 51,
        INT4U        = 59,
        INT8         = 231,
        /// <summary>
        /// MONEY here is 67, while FIELD_TYPE_SQL.MONEY is 105, the NUMERIC code, so converting
        /// between the two enums through int changes which type a money field denotes.
        /// </summary>
        MONEY        = 67,
        DATE         = 75,
        TIME         = 83,
        /// <summary>
        /// TIME_MS 258 and TIMES_MS 257 are the only codes above 255; every other field type fits
        /// in one byte.
        /// </summary>
        TIME_MS      = 258,
        SFLOAT       = 91,
        DFLOAT       = 103,
        TIMES        = 124,
        TIMES_MS     = 257,
        EFLOAT       = 119,
        ARRAY        = 128,
        FSTRING      = 144,
        FPSTRING     = 152,
        F2STRING     = 160,
        F4STRING     = 168,
        BIGINT       = 231,
        NUMBER       = 105,
        CURRENCY     = 143,
        VSTRING      = 146,
        VPSTRING     = 154,
        V2STRING     = 162,
        V4STRING     = 170,
        FUNICODE     = 177,
        VUNICODE     = 185,
        F2UNICODE    = 193,
        V2UNICODE    = 201,
        CT_BOOL      = 8,
        CT_INT2      = 33,
        CT_INT2U     = 41,
        CT_INT4      = 51,
        CT_INT4U     = 59,
        CT_MONEY     = 67,
        CT_DATE      = 75,
        CT_TIME      = 83,
        CT_TIMEMS    = 258,
        CT_SFLOAT    = 91,
        CT_DFLOAT    = 103,
        CT_TIMES     = 124,
        CT_TIMESMS   = 257,
        CT_EFLOAT    = 119,
        CT_BIGINT    = 231,
        CT_NUMBER    = 105,
        CT_CURRENCY  = 143,
        BFLOAT       = 231,
        CDATE        = 75,
        LOGICAL      = 8,
        BIT          = 8,
        TINYINT      = 16,
        UTINYINT     = 24,
        USMALLINT    = 41,
        UINTEGER     = 59,
        /// <summary>
        /// No other name has the unsigned 8-byte integer; its code follows the +8 step of the
        /// other unsigned types.
        /// </summary>
        UBIGINT      = 239,
        SMALLINT     = 33,
        INTEGER      = 51,
        NUMERIC      = 105,
        DECIMAL      = 105,
        FLOAT        = 91,
        DOUBL        = 103,
        TIMESTAMP    = 124,
        TIMESTAMP_MS = 257,
        BINARY       = 128,
        CHARS        = 144,
        VARCHAR      = 146,
        LVC          = 146,
        VARBINARY    = 162,
        LVB          = 170,
        WCHARS       = 177,
        WSTRING      = 193,
        WVARCHAR     = 185,
        WLVC         = 201,
    } ;

    /// <summary>
    /// Native field types.
    /// </summary>
    public enum FIELD_TYPE_CT : int
    {
        /// <summary>
        /// Every member repeats the FIELD_TYPE member of the same name with the identical value, so
        /// a cast through int between the two enums keeps the type meaning.
        /// </summary>
        BOOL     = 8,
        CHAR     = 16,
        CHARU    = 24,
        INT2     = 33,
        INT2U    = 41,
        INT4     = 51,
        INT4U    = 59,
        INT8     = 231,
        MONEY    = 67,
        DATE     = 75,
        TIME     = 83,
        TIME_MS  = 258,
        SFLOAT   = 91,
        DFLOAT   = 103,
        TIMES    = 124,
        TIMES_MS = 257,
        EFLOAT   = 119,
        ARRAY    = 128,
        FSTRING  = 144,
        FPSTRING = 152,
        F2STRING = 160,
        F4STRING = 168,
        BIGINT   = 231,
        NUMBER   = 105,
        CURRENCY = 143,
        VSTRING  = 146,
        VPSTRING = 154,
        V2STRING = 162,
        V4STRING = 170,
    } ;

    /// <summary>
    /// SQL field types.
    /// </summary>
    public enum FIELD_TYPE_SQL : int
    {
        BIT       = 8,
        TINYINT   = 16,
        SMALLINT  = 33,
        INTEGER   = 51,
        BIGINT    = 231,
        NUMERIC   = 105,
        DECIMAL   = 105,
        MONEY     = 105,
        FLOAT     = 91,
        DOUBL     = 103,
        TIMESTAMP = 124,
        BINARY    = 128,
        /// <summary>
        /// SQL CHAR is 144, the code of FIELD_TYPE.FSTRING, not the 16 of FIELD_TYPE.CHAR, so names
        /// alone do not line up across the two enums.
        /// </summary>
        CHAR      = 144,
        CHARS     = 144,
        VARCHAR   = 146,
        LVC       = 146,
        VARBINARY = 162,
        LVB       = 170,
        DATE      = 75,
        TIME      = 83,
    } ;

    /// <summary>
    /// Find modes.
    /// </summary>
    public enum FIND_MODE : int
    {
        EQ = 0,
        LT = 1,
        LE = 2,
        GT = 3,
        GE = 4,
    } ;

    /// <summary>
    /// Full text index modes.
    /// </summary>
    [Flags]
    public enum FTI_MODE : int
    {
        /// <summary>
        /// No member is zero, so default(FTI_MODE) is 0, a value no name covers.
        /// </summary>
        REG   = 1,
        UTF8  = 2,
        UTF16 = 4,
    } ;

    /// <summary>
    /// Full text index options.
    /// </summary>
    [Flags]
    public enum FTI_OPTION : int
    {
        /// <summary>
        /// Despite [Flags], option codes 1-10 are ordinals, not bits, and UPD_IMMEDIATE and
        /// UPD_ATCOMMIT reuse 1 and 2, the values of UPD and TOKENSIZE.
        /// </summary>
        UPD             = 1,
        TOKENSIZE       = 2,
        TOKENIZER       = 3,
        ICULANG         = 4,
        ICUOPTION       = 5,
        CUSTLIB         = 6,
        CUSTPARAM       = 7,
        USE_EXISTING    = 8,
        SUPERFILE       = 9,
        STOP_LIST       = 10,
        UPD_ASYNC       = 0,
        UPD_IMMEDIATE   = 1,
        UPD_ATCOMMIT    = 2,
        /// <summary>
        /// MASK keeps the low eight bits that hold the option code, apart from IGNORE_EXISTING 256
        /// above it, e.g. (CUSTPARAM | IGNORE_EXISTING) &amp; MASK = 263 &amp; 255 = 7.
        /// </summary>
        MASK            = 255,
        IGNORE_EXISTING = 256,
    } ;

    /// <summary>
    /// Handle identifiers.
    /// </summary>
    public enum HANDLE_ID : int
    {
        SESSION  = 3505,
        DATABASE = 3506,
        TABLE    = 3507,
        RECORD   = 3508,
        INDEX    = 3509,
        FIELD    = 3510,
        SEGMENT  = 3511,
        RESOURCE = 3512,
    } ;

    /// <summary>
    /// Special index numbers.
    /// </summary>
    public enum IDXNO : int
    {
        RECBYT_NO = 10000,
        ROWID_NO  = 10001,
        DATA_NO   = 10002,
    } ;

    /// <summary>
    /// Index status flags.
    /// </summary>
    [Flags]
    public enum INDEX_STATUS : int
    {
        OLD      = 0,
        NEW      = 1,
        DEL      = 2,
        KEYTYPE  = 16,
        EMPCHAR  = 32,
        DUPFLAG  = 64,
        NULLFLAG = 128,
        AIDXNAM  = 256,
        RIDXNAM  = 512,
    } ;

    /// <summary>
    /// Lock keep modes.
    /// </summary>
    public enum KEEP_MODE : int
    {
        FREE_KEEP   = 0,
        LOCK_KEEP   = 1,
        OUT_KEEP    = 2,
        OUTALL_KEEP = 3,
        NEED_LOCKS  = 4,
    } ;

    /// <summary>
    /// Key types.
    /// </summary>
    public enum KEY_TYPE : int
    {
        /// <summary>
        /// LEADPAD_INDEX 12 is LEADING_INDEX 4 plus PADDING_INDEX 8, so each part can be tested by
        /// its own bit; ERROR_INDEX 65535 sets all sixteen low bits and so passes any such mask
        /// test.
        /// </summary>
        FIXED_INDEX   = 0,
        LEADING_INDEX = 4,
        PADDING_INDEX = 8,
        LEADPAD_INDEX = 12,
        ERROR_INDEX   = 65535,
    } ;

    /// <summary>
    /// Library types.
    /// </summary>
    [Flags]
    public enum LIB_TYPE : int
    {
        SINGLE = 1,
        MUSER  = 2,
        CLIENT = 4,
        LOCLIB = 8,
        SERVER = 16,
        THREA  = 32,
        TRAN   = 64,
        HUGE   = 128,
        SADMIN = 256,
        /// <summary>
        /// DBSRV is a second name for CLIENT 4, not a separate bit.
        /// </summary>
        DBSRV  = CLIENT,
    } ;

    /// <summary>
    /// Lock modes.
    /// </summary>
    public enum LOCK_MODE : int
    {
        FREE_LOCK                = 0,
        READ_LOCK                = 1,
        READ_BLOCK_LOCK          = 2,
        WRITE_LOCK               = 3,
        WRITE_BLOCK_LOCK         = 4,
        RESET_LOCK               = 5,
        SUSPEND_LOCK             = 6,
        /// <summary>
        /// RESTORE values 7-10 follow the same order as READ_LOCK through WRITE_BLOCK_LOCK 1-4,
        /// each six higher.
        /// </summary>
        RESTORE_READ_LOCK        = 7,
        RESTORE_READ_BLOCK_LOCK  = 8,
        RESTORE_WRITE_LOCK       = 9,
        RESTORE_WRITE_BLOCK_LOCK = 10,
    } ;

    /// <summary>
    /// Table open modes.
    /// </summary>
    [Flags]
    public enum OPEN_MODE : int
    {
        NORMAL_OPEN    = 0,
        EXCLUSIVE_OPEN = 1,
        PERMANENT_OPEN = 2,
        CORRUPT_OPEN   = 4,
        CHECKLOCK_OPEN = 8,
        CHECKREAD_OPEN = 16,
        READONLY_OPEN  = 32,
        DATAONLY_OPEN  = 64,
        UNLOCKONCLOSE  = 128,
        /// <summary>
        /// RAW 288 is 256 + 32, so it carries the READONLY_OPEN bit together with bit 256, which no
        /// other name holds; RAW_OPEN, VERIFY_OPEN and SHARED are second names, not new bits.
        /// </summary>
        RAW            = 288,
        RAW_OPEN       = RAW,
        VERIFY_OPEN    = CORRUPT_OPEN,
        SHARED         = NORMAL_OPEN,
        TRANS          = 512,
    } ;

    /// <summary>
    /// Internal operation state bits.
    /// </summary>
    internal enum OPS : int
    {
        /// <summary>
        /// OPS_ONCE_LOK 4 and OPS_ONCE_BLK 32 equal OPS_MODE.LOCKON_GET and LOCKON_BLK, and the
        /// three reserved bits 64, 128 and 256 fill the gap below OPS_MODE.ADMOPN 512.
        /// </summary>
        OPS_ONCE_LOK = 4,
        OPS_ONCE_BLK = 32,
        OPS_RSVD_2B2 = 64,
        OPS_RSVD_2B3 = 128,
        OPS_RSVD_2B4 = 256,
    } ;

    /// <summary>
    /// Operation state modes.
    /// </summary>
    [Flags]
    public enum OPS_MODE : uint
    {
        UNLOCK_ADD      = 1u,
        UNLOCK_RWT      = 2u,
        /// <summary>
        /// UNLOCK_UPD 3 is UNLOCK_ADD | UNLOCK_RWT, so HasFlag(UNLOCK_ADD) is true for it.
        /// </summary>
        UNLOCK_UPD      = 3u,
        LOCKON_GET      = 4u,
        VARLEN_CMB      = 8u,
        SERVER_SHT      = 16u,
        LOCKON_BLK      = 32u,
        ADMOPN          = 512u,
        OMITCP          = 1024u,
        SKPDAT          = 2048u,
        MIRROR_NOSWITCH = 4096u,
        CLIENT_TRM      = 8192u,
        MIRROR_TRM      = 16384u,
        FUNCTION_MON    = 32768u,
        LOCK_MON        = 65536u,
        TRACK_MON       = 131072u,
        AUTOISAM_TRN    = 262144u,
        SERIAL_UPD      = 524288u,
        MEMORY_SWP      = 1048576u,
        COMMIT_SWP      = 2097152u,
        FLEXFILE        = 4194304u,
        CLRCURP         = 8388608u,
        RBLD_CPY        = 16777216u,
        DEFER_CLOSE     = 33554432u,
        DISK_IO         = 67108864u,
        NOFLUSH_TRN     = 134217728u,
        KEEPLOK_TRN     = 268435456u,
        READLOCK        = 536870912u,
        CONV_STRING     = 1073741824u,
        /// <summary>
        /// TRANABT is bit 31, 2147483648, which exceeds int.MaxValue; that is why the enum has uint
        /// as its underlying type.
        /// </summary>
        TRANABT         = 2147483648u,
    } ;

    /// <summary>
    /// Operation state actions.
    /// </summary>
    [Flags]
    public enum OPS_STATE : int
    {
        OFF = 0,
        SET = 1,
        ON  = 2,
        /// <summary>
        /// RET 3 is SET | ON, so it can be told apart from them only by equality.
        /// </summary>
        RET = 3,
    } ;

    /// <summary>
    /// Index range operators.
    /// </summary>
    public enum RANGE_OP : int
    {
        /// <summary>
        /// Each value packs a CTIX operator index in the low five bits with the CTIX_leq, CTIX_ueq
        /// and CTIX_not bits, e.g. GE 195 = 128 + 64 + 3 masks with 31 to CTIX_GEi, and NE 38 = 32
        /// + 6 is CTIX_not plus CTIX_NEi.
        /// </summary>
        EQ     = 193,
        GT     = 130,
        GE     = 195,
        LE     = 196,
        LT     = 69,
        NE     = 38,
        BET    = 199,
        BET_IE = 72,
        BET_EI = 137,
        /// <summary>
        /// BET_EE 10 has none of the three upper bits, only the index CTIX_BET_EEi.
        /// </summary>
        BET_EE = 10,
        NOTBET = 43,
    } ;

    /// <summary>
    /// Rebuild levels.
    /// </summary>
    [Flags]
    public enum REBUILD : int
    {
        NONE     = 0,
        DODA     = 1,
        RESOURCE = 2,
        INDEX    = 4,
        ALL      = 8,
        FULL     = 16,
    } ;

    /// <summary>
    /// Rebuild modes.
    /// </summary>
    [Flags]
    public enum REBUILD_MODE : int
    {
        NONE       = 0,
        PURGEDUP   = 1,
        UPDATEIFIL = 2,
        DATAONLY   = 4,
        COMPACT    = 8,
    } ;

    /// <summary>
    /// Record buffer modes.
    /// </summary>
    public enum RECBUF_MODE : int
    {
        AUTO_RECBUF   = 0,
        STATIC_RECBUF = 1,
        /// <summary>
        /// RAW_RECBUF 65536 is a single bit far above AUTO_RECBUF 0 and STATIC_RECBUF 1, so it can
        /// be or-ed onto either.
        /// </summary>
        RAW_RECBUF    = 65536,
    } ;

    /// <summary>
    /// Segment status flags.
    /// </summary>
    [Flags]
    public enum SEGMENT_STATUS : int
    {
        OLD   = 0,
        NEW   = 1,
        DEL   = 2,
        MOVED = 4,
        MODE  = 16,
        FIELD = 32,
    } ;

    /// <summary>
    /// Segment modes.
    /// </summary>
    public enum SEG_MODE : int
    {
        REGSEG_SEG     = 0,
        INTSEG_SEG     = 1,
        UREGSEG_SEG    = 2,
        SRLSEG_SEG     = 3,
        VARSEG_SEG     = 4,
        UVARSEG_SEG    = 5,
        SGNSEG_SEG     = 8,
        FLTSEG_SEG     = 9,
        DECSEG_SEG     = 10,
        BCDSEG_SEG     = 11,
        SCHSEG_SEG     = 12,
        USCHSEG_SEG    = 13,
        VSCHSEG_SEG    = 14,
        UVSCHSEG_SEG   = 15,
        /// <summary>
        /// From DESCENDING_SEG 16 upward, most values are single bits above the mode codes 0-15;
        /// SCHSRL_SEG 257 equals RECBYT_SEG plus INTSEG_SEG, and INVALID_SEG 65535 sets all sixteen
        /// low bits.
        /// </summary>
        DESCENDING_SEG = 16,
        ALTSEG_SEG     = 32,
        ENDSEG_SEG     = 64,
        UNCSEG_SEG     = 128,
        RECBYT_SEG     = 256,
        SCHSRL_SEG     = 257,
        GNXSEG_SEG     = 1024,
        INVALID_SEG    = 65535,
        SCHSEG_DESCENDING = DESCENDING_SEG,
    } ;

    /// <summary>
    /// Session parameters.
    /// </summary>
    public enum SESSION_PARAM : int
    {
        BUFS     = 1,
        FILS     = 2,
        SECT     = 3,
        DBUFS    = 4,
        USERPROF = 5,
        /// <summary>
        /// The CT_ names repeat BUFS, SECT, DBUFS and USERPROF; FILS 2 has no second name.
        /// </summary>
        CT_BUFS     = BUFS,
        CT_SECT     = SECT,
        CT_DBUFS    = DBUFS,
        CT_USERPROF = USERPROF,
    } ;

    /// <summary>
    /// Session types.
    /// </summary>
    public enum SESSION_TYPE : int
    {
        CTDB_SESSION  = 0,
        VELTALIN_SESSION = 1,
        SQL_SESSION   = 2,
        /// <summary>
        /// STYPE_LOCAL and RDBMS are second names for 0 and 2, while STYPE_LOGONONLY 3 is a
        /// separate session type.
        /// </summary>
        STYPE_LOCAL     = CTDB_SESSION,
        RDBMS           = SQL_SESSION,
        STYPE_LOGONONLY = 3,
    } ;
 }
