using System;
using System.Linq;

namespace TorraTra.Isam
{
    /// <summary>
    /// Represents MHL structure in C
    /// </summary>
    public struct MHL
    {
        /// <summary>
        /// mhl* mlnk
        /// </summary>
        public unsafe mhl* mlnk;
        /// <summary>
        /// Block size in bytes; the layout has to match the native header, so fields must not be
        /// reordered or retyped.
        /// </summary>
        public Int32 msiz;
    }

    /// <summary>
    /// Specifies the file type.
    /// </summary>
    public enum FILE_TYPE
    {
        /// <summary>
        /// Not among the codes the engine reports. Use it only as a local marker for a file whose
        /// type could not be read.
        /// </summary>
        UNKNOW = -1, 
        DATA_FILE_   = 0,
        INDX_FILE_   = 1,
        VDAT_FILE_   = 2
    };

    /// <summary>
    /// Specifies the file open modes.
    /// </summary>
    [Flags]
    public enum FILE_MODE
    {
        /// <summary>
        /// EXCLUSIVE_, VIRTUAL_ and FIXED_ are all zero, so they cannot be tested with HasFlag,
        /// which is always true for zero. Exclusive, virtual and fixed mean that SHARED_,
        /// PERMANENT_ and VLENGTH_ are not set.
        /// </summary>
        EXCLUSIVE_      = 0x0000,
        SHARED_         = 0x0001,
        /// <summary>
        /// Zero, so it has the same underlying value as EXCLUSIVE_ and FIXED_. Enum.ToString and
        /// the debugger may show any of these names for a mode of 0.
        /// </summary>
        VIRTUAL_        = 0x0000,
        PERMANENT_      = 0x0002,
        FIXED_          = 0x0000,
        VLENGTH_        = 0x0004,
        READFIL_        = 0x0008,
        PREIMG_         = 0x0010,
        /// <summary>
        /// 0x0030 includes the PREIMG_ bit 0x0010. A test such as (mode &amp; TRNLOG_) != 0 is
        /// therefore also true for PREIMG_ alone; compare (mode &amp; TRNLOG_) == TRNLOG_ to detect
        /// full logging.
        /// </summary>
        TRNLOG_         = 0x0030,
        WRITETHRU_      = 0x0040,
        CHECKLOCK_      = 0x0080,
        DUPCHANEL_      = 0x0100,
        SUPERFILE_      = 0x0200,
        CHECKREAD_      = 0x0400,
        DISABLERES_     = 0x0800,
        ADMOPEN_        = 0x1000,
        MIRROR_SKP_     = 0x2000,
        OPENCRPT_       = 0x4000,
        /// <summary>
        /// The highest bit in a 16-bit mode word. Any new flag has to stay clear of the bits
        /// already in use, because the values are OR'ed together.
        /// </summary>
        LOGIDX_         = 0x8000,

        /// <summary>
        /// The names the callers use for the modes above.
        /// </summary>
        SHARED          = SHARED_,
        READFIL         = READFIL_,
        PREIMG          = PREIMG_,
        TRNLOG          = TRNLOG_,
        WRITETHRU       = WRITETHRU_,
        CHECKLOCK       = CHECKLOCK_,
        CHECKREAD       = CHECKREAD_,
        /// <summary>
        /// The tools' own mark for "open the file with its resource (IFIL)": above the 16 bits of
        /// the engine's mode, so it never reaches the engine, and cleared before a plain open.
        /// </summary>
        OPEN_USE_RESOURCE_FORK = 0x10000
    };

    /// <summary>
    /// Specifies the file open modes.
    /// </summary>
    [Flags]
    public enum FILE_MODE_DISPLAY
    {
        /// <summary>
        /// The values are the same as in FILE_MODE, but only one zero-valued name is kept, so a
        /// mode of 0 formats as FIXED_ rather than as a choice among three aliases. Casting a
        /// FILE_MODE value to this type is only for display.
        /// </summary>
        FIXED_           = 0x0000,
        SHARED_          = 0x0001,
        PERMANENT_       = 0x0002,
        VLENGTH_         = 0x0004,
        READFIL_         = 0x0008,
        PREIMG_          = 0x0010,
        /// <summary>
        /// As in FILE_MODE, this includes the PREIMG_ bit. ToString with [Flags] prints TRNLOG_
        /// alone when both bits are set.
        /// </summary>
        TRNLOG_          = 0x0030,
        WRITETHRU_       = 0x0040,
        CHECKLOCK_       = 0x0080,
        DUPCHANEL_       = 0x0100,
        SUPERFILE_       = 0x0200,
        CHECKREAD_       = 0x0400,
        DISABLERES_      = 0x0800,
        ADMOPEN_         = 0x1000,
        MIRROR_SKP_      = 0x2000,
        OPENCRPT_        = 0x4000,
        LOGIDX_          = 0x8000
    };

    /// <summary>
    /// Specifies the extended file modes.  These modes are meant to be or'ed with other values
    /// and an OR'ed list of these is the parameter in the ExtendFileOpen and ExtendFileCreate
    /// functions.
    /// </summary>
    [Flags]
    public enum EXTENDED_MODE : uint
    {
        /// <summary>
        /// This type is uint because ctMEMFILE_ uses bit 31, which does not fit in a signed int.
        /// </summary>
        ctFRC2HDRS_	= 0x00000002,  /**< force 2-byte DATA headers */
        ctFILESEGM_     = 0x00000008,
        ctTRANDEP_	= 0x00000010,  /**< Create a transaction-independent file. */
        ctFILEPOS8_	= 0x00000040,  /**< use 8-byte file pointers (offsets) */
        ctNOSPACHK_	= 0x00000080,
        ctNOENCRYP_	= 0x00000100,
        ctTRANMODE_	= 0x00000200,
        ctPIMGMODE_	= 0x00000400,
        ctRSTRDEL_      = 0x00000800,
        /// <summary>
        /// Opposite of ctFRC2HDRS_. Setting both asks for two contradictory header choices in one
        /// call.
        /// </summary>
        ctNO2HDRS_	= 0x00010000,
        /// <summary>
        /// ctLEXTSIZE_ and ctFEXTSIZE_ appear to pair with LXTSIZ_ and FXTSIZ_ in GETFIL_MODE,
        /// which return the first and last 4 bytes of the extended size.
        /// </summary>
        ctLEXTSIZE_	= 0x00020000,
        ctFEXTSIZE_	= 0x00040000,
        ctMAXFILEZ_	= 0x00080000,
        ctSPACEAVL_	= 0x00100000,
        ctSEGAUTO_      = 0x00200000,
        ctPARTHOST_	= 0x00400000,
        ctPARTAUTO_	= 0x00800000,
        ctADD2END_	= 0x10000000,
        /// <summary>
        /// ct6BTRAN_ and ctNO6BTRAN_ are opposing choices, so pass at most one of them.
        /// </summary>
        ct6BTRAN_	= 0x20000000,
        ctNO6BTRAN_	= 0x40000000,
        /// <summary>
        /// Bit 31. It must be converted to uint, not int, when it goes through an API that expects
        /// a mode value.
        /// </summary>
        ctMEMFILE_	= 0x80000000
    }

    /// <summary>
    /// Specifies the key types.
    /// </summary>
    public enum KEY_TYPE 
    {
        /// <summary>
        /// The values are spaced by 4 so that LEADPAD_ 0x000c is LEADING_ 0x0004 OR'ed with
        /// PADDING_ 0x0008. The type has no [Flags], but the combination is built in.
        /// </summary>
        FIXED_      = 0x0000,
        LEADING_    = 0x0004,
        PADDING_    = 0x0008,
        LEADPAD_    = 0x000c
    };

    /// <summary>
    /// Specifies the lock actions
    /// </summary>
    public enum LOCK_MODE 
    {
        /// <summary>
        /// Values 0–22 are whole actions and are compared exactly, not as bits.
        /// </summary>
        FREE_              = 0,
        RESET_             = 1,
        ENABLE_            = 2,
        ENABLE_BLK_        = 3,
        READREC_           = 4,
        SUSPEND_           = 5,
        RESTORE_           = 6,
        RESTRED_           = 7,
        RESTORE_BLK_       = 8,
        KEEP_              = 9,
        FREE_TRAN_         = 10,
        READREC_BLK_       = 11,
        LK_RSV_            = 12,
        LK_RSV_BLK_        = 13,
        RESTRED_BLK_       = 14,
        RESTRSV_           = 15,
        RESTRSV_BLK_       = 16,
        SS_LOCK_           = 17,
        FREE_FILE_         = 18,
        AG_LOCK_           = 19,
        FREE_ISAM_         = 20,
        CHKLOK_            = 21,
        FREE_WRTLOKS_      = 22,
        /// <summary>
        /// Same value as RESET_ (1). It seems to act as a "block" bit OR'ed onto an action, for
        /// example ENABLE_ 2 | 1 = ENABLE_BLK_ 3. Switch statements on this enum cannot list both
        /// RESET_ and LK_BLOCK_.
        /// </summary>
        LK_BLOCK_          = 0x1,
        /// <summary>
        /// 0x80, 0x100 and 0x200 lie above all the plain action numbers (max 44), so they can be
        /// OR'ed onto an action without clashing with it.
        /// </summary>
        GETLKISAM_         = 0x80,
        /// <summary>
        /// These actions restart at 41 after FREE_WRTLOKS_ 22. Values 23–40 are not defined here.
        /// </summary>
        KEEP_OUT_          = 41,
        KEEP_OUT_ALL_      = 42,
        FREEend_           = 43,
        KEEP_XFREED_       = 44,
        NOFLUSHtran_       = 0x100,
        LK_RECR_           = 0x200
    };

    /**
     * Specifies the mode of the ctGetVariable and ctSetVariable calls. 
     */
    public enum GETFIL_MODE : short
    {
        /// <summary>
        /// This type is short, so values passed to the native call must fit in 16 bits. The
        /// numbering skips 8 and 9.
        /// </summary>
        RECLEN_   =  0,  /// to retrieve the on disk size of the record
        KEYLEN_   =  1,  /// get maximum key length 
        FILTYP_   =  2,  /// file type (data, index, variable data, etc.)
        FILMOD_   =  3,  /// returns the fileopen mode
        REVMAP_   =  4,  /// returns pointer to revision map
        KEYTYP_   =  5,  /// returns the keytype (padded, leading, leading padded, fixed)
        KEYDUP_   =  6,  /// returns True(1) if duplicate keys allowed
        NULKEY_   =  7,  /// returns True(1) if file contains null keys
        LOGSIZ_   = 10,  /// size of logical block on disk (blocksize)
        PHYSIZ_   = 11,  /// size of physical block on disk (including smoothing)
        NODSIZ_   = 12,  /// size of node (memory) allocated (physiz * buffers)
        KEYMEM_   = 13,  /// number of bytes of memory used by an index to store keys (index rebuilt) - includes key overhead, pointers, ... 
        KEYPAD_   = 14,  /// byte used for padding ctMode fixed keys - 0 (default) or '\' 
        FLDELM_   = 15,  /// delimiter character marking separate strings in virtual - 0 (default) or '|' 
        RECPAD_   = 16,  /// byte used for padding extended types, longs, floats, dates - default is 0   
        MIRRST_   = 17,  /// returns mirroring status 
        RELKEY_   = 18,  /// return true(1) if the key relationship check is enabled 
        PERMSK_   = 19,  /// permission mask stored with the file (requires extended mode ctNEWUSRS) 
        FILDEF_   = 20,  /// size of uncompressed fileid (interchange id) */
        ALIGNM_   = 21,  /// fixed data block block alignment boundary (4k default - can specify extended blocksize up to x536 }) - pass actual, returns scaled 
        EXTSIZ_   = 22,  /// alias for GETFLMODE2_LXORFEXT_SIZE 
        SUPTYP_   = 23,  /// legacy superfile uses ctSNOsupersource ctSNOdualIDX ctSNOfileskew on dispatch - new superfile uses the attributes above + ctSNOindex + ctSintersect 
        SUPMBR_   = 24,  /// if member is open on disk - return NO_ERROR - return MSNF_ERR badstatus 
        UPDFLG_   = 25,  /// gets the update flag in the file header 
        XFLMOD_   = 26,  /// gets the filemode2 attributes 
        /// <summary>
        /// LXTSIZ_ and FXTSIZ_ each return 4 bytes of a 64-bit size. For example, a high part of 1
        /// and a low part of 0x10 give 0x100000010 bytes. Both calls are needed for files over 4
        /// GB.
        /// </summary>
        LXTSIZ_   = 27,  /// FIRST 4 bytes of extended size (non-zero is extended filesize for >4gb data files) 
        FXTSIZ_   = 28,  /// LAST 4 bytes of extended size  
        NKYMEM_   = 29,  /// get maximum memory per key block. This value should be non-zero only if the key is larger than the physical block requiring the entire key contiguous in port buffer.  
        PRTKEY_   = 30,  /// get prefix keylength - 0 will return base keylength 
        BEGBYT_   = 31,  /// return first byte of fixed field as offset from 0 
        UNQKEY_   = 32,  /// return 1 if an explicitly declared unique key, 0 if not 
        /// <summary>
        /// FLMODE2_ returns the low 32 bits and FLMODE3_ the high 32 bits of the same 64-bit mode,
        /// so combine them to rebuild the full value.
        /// </summary>
        FLMODE2_  = 33,  /// returns the lower 32 bits of the filemode2 accessible via the legacy getfilemode/setfilemode 
        FLMODE3_  = 34,  /// returns the upper 32 bits of the filemode2 + 64 accessible via the legacy getfilemode/setfilemode 
        FILEID_   = 35,  /// get the file ID of the file 
        TIMEID_   = 36,  /// get the time ID of the file 
        SERVID_   = 37,  /// get the server ID of the file 
        FRSACTPRT_= 38,  /// get prefix length of the first active key 
        LSTACTPRT_= 39,  /// get prefix length of the last active key 
    }

    /**
     * Specifies the mode of the GetNameFile function.
     */
    public enum GETNAM_MODE : int
    {
        /// <summary>
        /// Values 0–8 name the file or its parts, and 128 and up name directories or server
        /// details. Values 9–127 are not defined.
        /// </summary>
        FILNAM_   =  0,  // name of the file                                                
        FRSFLD_   =  1,  // name of the first field                                         
        LSTFLD_   =  2,  // name of the last field                                          
        IDXNAM_   =  3,  // name of its primary index file                                  
        MIRNAM_   =  4,  // name of its mirror file                                         
        OWNNAM_   =  5,  // name of the file's owner                                        
        GRPNAM_   =  6,  // name of the file's group                                        
        DEXTNAM_  =  7,  // name of expanded data file                                      
        IEXTNAM_  =  8,  // name of expanded index file                                     
        WRKDIR_   =128,  // work directory list specified in config file.                   
        FILPTH_   =129,  // directory the data file resides in.                             
        MIRPTH_   =130,  // directory the mirror file resides in.                           
        SRVNAM_   =131,  // logical name of TorraTra server the file has been opened from.   
        /// <summary>
        /// FIRST_ITEM_ starts a walk through a directory list and NEXT_ITEM_ continues it, so
        /// FIRST_ITEM_ has to come first.
        /// </summary>
        FIRST_ITEM_= 132,// first item in a wriatable directory list                        
        NEXT_ITEM_=  133 // next item in a writable directory list                         
    }

    /**
      * Specifies the nature of the file being sent to the DumpDiskInformation function.
      */
    public enum GETDODA_MODE : int
    {
        /// <summary>
        /// SCHEMA_MAPandNAMES_ is 3 = 1 | 2, the map and names requests combined. SCHEMA_DODA_ 4 is
        /// a separate request even though the type has no [Flags].
        /// </summary>
        SCHEMA_MAP_       = 1,  // byteMap string.
        SCHEMA_NAMES_     = 2,  // show names schema
        SCHEMA_MAPandNAMES_= 3, // both
        SCHEMA_DODA_      = 4   // full disk layout
    }

    /**
     * Specifies the types of log files from which transaction data can be retrieved.
     */
    public enum LOG_MODE : int
    {
        /// <summary>
        /// The values 1–8 ask about the primary log. STATUS does not fit the even/odd pattern.
        /// </summary>
        ALL         =  1,           //  To get all of the information about the current log file(s): 
        LOG         =  2,           //  To get all the information except for the current time. 
        START       =  3,           //  To get information only for the starting time. 
        LOG_EVEN    =  4,           //  To get all information for the even alternate of dual logging mode except for the current time. 
        LOG_ODD     =  5,           //  To get all information for the odd alternate of dual logging mode except for the current time. 
        START_EVEN  =  6,           //  To get the starting time for the even alternate of dual logging mode. 
        START_ODD   =  7,           //  To get the starting time for the odd alternate of dual logging mode. 
        STATUS      =  8,           //  To get the transaction log status. 

        /// <summary>
        /// Each _MIRROR value is its primary counterpart plus 16; for example, ALL 1 + 16 =
        /// ALL_MIRROR 17. The mirror counterpart of STATUS would be 24, which is not defined.
        /// </summary>
        ALL_MIRROR        =  17,		/**<  To get all of the information about the current log file(s): */
        LOG_MIRROR        =  18, 		/**<  To get all the information except for the current time. */
        START_MIRROR      =  19,		/**<  To get information only for the starting time. */
        LOG_EVEN_MIRROR   =  20,		/**<  To get all information for the even alternate of dual logging mode except for the current time. */
        LOG_ODD_MIRROR    =  21,		/**<  To get all information for the odd alternate of dual logging mode except for the current time. */
        START_EVEN_MIRROR =  22,		/**<  To get the starting time for the even alternate of dual logging mode. */
        START_ODD_MIRROR  =  23,		/**<  To get the starting time for the odd alternate of dual logging mode. */
        /// <summary>
        /// The logs of a session that only looks at files (their path is a temporary folder): all
        /// of the log files go there.
        /// </summary>
        TEMPORARY         =  ALL
    };

    /**
     * Specifies the datatypes for extended data definitions and user variables.
     */
    public enum FIELD_TYPE :ushort
    {
        /// <summary>
        /// This type is ushort because TIMESMS_ and TIMEMS_ exceed a byte (0x101 and 0x102). The
        /// low three bits of the values below 0x100 follow the field width in bytes; for example,
        /// INT2 0x21 and INT2U 0x29 both end in 1, and INT4 0x33 and INT4U 0x3B both end in 3.
        /// </summary>
        BOOL          =  0x08,  // CType - unsigned char
        CHAR          =  0x10,  // CType - signed char
        CHARU         =  0x18,  // CType - unsigned char
        /// <summary>
        /// An unsigned variant is the signed code plus 8, for example INT2 0x21 and INT2U 0x29, or
        /// INT8 0xE7 and INT8U 0xEF.
        /// </summary>
        INT2          =  0x21,  // CType - signed short
        INT2U         =  0x29,  // CType - unsigned short
        INT4          =  0x33,  // CType - signed long
        INT4U         =  0x3B,  // CType - unsigned long
        INT8          =  0xE7,  // CType - ZSIGNED_LLONG
        INT8U         =  0xEF,  // CType - ZUNSIGNED_LLONG
        MONEY         =  0x43,  // CType - signed long
        DATE          =  0x4B,  // CType - unsigned long
        TIME          =  0x53,  // CType - unsigned long
        /// <summary>
        /// TIMEMS 0x102 and TIMESMS 0x101 lie outside the one-byte range used by the other codes,
        /// so storing them in a byte field would cut them short.
        /// </summary>
        TIMEMS        =  0x102, // CType - unsigned long   - milliseconds
        SFLOAT        =  0x5B,  // CType - float
        DFLOAT        =  0x67,  // CType - double
        EFLOAT        =  0x77,  // CType - float
        TIMES         =  0x7C,  // CType - unsigned long 
        TIMESMS       =  0x101, // CType - unsigned long   - seconds and milliseconds
        ARRAY         =  0x80,  // CType - array
        CURRENCY      =  0x8F,  // CType - signed long
        NUMBER        =  0x69,  // CType - double
        /// <summary>
        /// Fixed strings (FSTRING 0x90 to F4STRING 0xA8) and variable strings (VSTRING 0x92 to
        /// V4STRING 0xAA) differ by 2 in each pair, for example FSTRING 0x90 and VSTRING 0x92.
        /// </summary>
        FSTRING       =  0x90,  // CType - typedef struct str90 { unsigned char data[1]; } str90;
        FPSTRING      =  0x98,  // CType - typedef struct str98 { unsigned char data[1]; } str98;
        F2STRING      =  0xA0,  // CType - typedef struct strA0 { unsigned char data[1]; } strA0;
        F4STRING      =  0xA8,  // CType - typedef struct strA8 { unsigned char data[1]; } strA8;
        VSTRING       =  0x92,  // CType - struct strength
        VPSTRING      =  0x9A,  // CType - struct str9A
        V2STRING      =  0xA2,  // CType - struct strA2
        V4STRING      =  0xAA,  // CType - struct strAA
        /// <summary>
        /// Unicode fields are given without C types. Each F form is its variable-length form minus
        /// 8, for example UNICODE_ 0xB9 and FUNICODE 0xB1.
        /// </summary>
        UNICODE_      =  0xB9,
        UNICODE2      =  0xC9,
        FUNICODE      =  0xB1,
        FUNICODE2     =  0xC1,

        /// <summary>
        /// The names the record editor uses: the C types (CT_) and the column types (FLD_).
        /// </summary>
        CT_FSTRING    =  FSTRING,
        CT_F2STRING   =  F2STRING,
        CT_F4STRING   =  F4STRING,
        CT_STRING     =  VSTRING,
        CT_PTRING     =  VPSTRING,
        CT_2STRING    =  V2STRING,
        CT_4STRING    =  V4STRING,
        CT_UNICODE    =  UNICODE_,
        CT_2UNICODE   =  UNICODE2,
        CT_F2UNICODE  =  FUNICODE2,
        FLD_BINARY    =  ARRAY,
        FLD_LOGICAL   =  BOOL,
        FLD_CHAR      =  FSTRING,
        FLD_VARCHAR   =  VSTRING,
        FLD_VAR_UNICODE = UNICODE_,
        FLD_DATE      =  MONEY,
        FLD_ACCNT     =  CURRENCY,
        FLD_PDT       =  DATE,
        FLD_PTM       =  TIME,
        FLD_CTS       =  TIMES,
        FLD_FLOAT32   =  SFLOAT,
        FLD_FLOAT64   =  DFLOAT,
        FLD_SIGNED    =  INT2,
        FLD_UNSIGNED  =  INT2U,
        FLD_INTEGER   =  INT4,
        FLD_AUTOINC   =  INT4U,
        FLD_NUMBER    =  NUMBER,
        FLD_INTEGER48 =  INT8,
        FLD_AUTO48    =  INT8U,
        FLD_TIMESTAMP =  TIMESMS,
    };


    /// <summary>
    /// Zero means success. Names ending in _COD_ are mostly negative and seem to be informational
    /// results rather than failures, so a test of result != 0 treats them as errors too. Some names
    /// ending in _COD_ (ORNG_COD_ 763, MSTK_COD_ 807) are positive.
    /// </summary>
    public enum ERROR_CODE :int
    {
        NO_ERROR_    =   0,
        KDUP_ERR_    =   2,
        KMAT_ERR_    =   3,          
        KDEL_ERR_    =   4,
        KBLD_ERR_    =   5,
        BJMP_ERR_    =   6,
        TUSR_ERR_    =   7,
        /// <summary>
        /// Negative codes are mixed in with positive ones. Casting an unlisted int to this enum
        /// still succeeds, so Enum.IsDefined should be checked before relying on the name.
        /// </summary>
        FCNF_COD_    =  -8,
        FDEV_COD_    =  -9,
        SPAC_ERR_    =  10,
        SPRM_ERR_    =  11,
        FNOP_ERR_    =  12,
        FUNK_ERR_    =  13,
        FCRP_ERR_    =  14,
        FCMP_ERR_    =  15,
        KCRAT_ERR_   =  16,
        DCRAT_ERR_   =  17,
        KOPN_ERR_    =  18,
        DOPN_ERR_    =  19,
        KMIN_ERR_    =  20,
        DREC_ERR_    =  21,
        FNUM_ERR_    =  22,
        KMEM_ERR_    =  23,
        FCLS_ERR_    =  24,
        KLNK_ERR_    =  25,
        FACS_ERR_    =  26,
        LBOF_ERR_    =  27,
        ZDRN_ERR_    =  28,
        ZREC_ERR_    =  29,
        LEOF_ERR_    =  30,
        DELFLG_ERR_  =  31,
        DDRN_ERR_    =  32,
        DNUL_ERR_    =  33,
        PRDS_ERR_    =  34,
        SEEK_ERR_    =  35,
        READ_ERR_    =  36,
        WRITE_ERR_   =  37,
        VRTO_ERR_    =  38,
        FULL_ERR_    =  39,
        KSIZ_ERR_    =  40,
        UDLK_ERR_    =  41,
        DLOK_ERR_    =  42,
        FVER_ERR_    =  43,
        OSRL_ERR_    =  44,
        KLEN_ERR_    =  45,
        FUSE_ERR_    =  46,
        FINT_ERR_    =  47,
        FMOD_ERR_    =  48,
        FSAV_ERR_    =  49,
        LNOD_ERR_    =  50,
        UNOD_ERR_    =  51,
        KTYP_ERR_    =  52,
        FTYP_ERR_    =  53,
        REDF_ERR_    =  54,
        DLTF_ERR_    =  55,
        DLTP_ERR_    =  56,
        DADV_ERR_    =  57,
        KLOD_ERR_    =  58,
        KLOR_ERR_    =  59,
        KFRC_ERR_    =  60,
        CTNL_ERR_    =  61,
        LERR_ERR_    =  62,
        RSER_ERR_    =  63,
        RLEN_ERR_    =  64,
        RMEM_ERR_    =  65,
        RCHK_ERR_    =  66,
        RENF_ERR_    =  67,
        LALC_ERR_    =  68,
        BNOD_ERR_    =  69,
        TEXS_ERR_    =  70,
        TNON_ERR_    =  71,
        TSHD_ERR_    =  72,
        TLOG_ERR_    =  73,
        TRAC_ERR_    =  74,
        TROW_ERR_    =  75,
        TBAD_ERR_    =  76,
        TRNM_ERR_    =  77,
        TABN_ERR_    =  78,
        FLOG_ERR_    =  79,
        BKEY_ERR_    =  80,
        ATRN_ERR_    =  81,
        UALC_ERR_    =  82,
        IALC_ERR_    =  83,
        MUSR_ERR_    =  84,
        LUPD_ERR_    =  85,
        DEAD_ERR_    =  86,
        QIET_ERR_    =  87,
        LMEM_ERR_    =  88,
        TMEM_ERR_    =  89,
        NQUE_ERR_    =  90,
        QWRT_ERR_    =  91,
        QMRT_ERR_    =  92,
        QRED_ERR_    =  93,
        PNDG_ERR_    =  94,
        STSK_ERR_    =  95,
        LOPN_ERR_    =  96,
        SUSR_ERR_    =  97,
        BTMD_ERR_    =  98,
        TTYP_ERR_    =  99,
        ICUR_ERR_    = 100,
        INOT_ERR_    = 101,
        INOD_ERR_    = 102,
        IGIN_ERR_    = 103,
        IFIL_ERR_    = 104,
        IUND_ERR_    = 105,
        IDRI_ERR_    = 106,
        IDRK_ERR_    = 107,
        IMKY_ERR_    = 108,
        IKRS_ERR_    = 109,
        ISRC_ERR_    = 110,
        IKRI_ERR_    = 111,
        IPND_ERR_    = 112,
        INOL_ERR_    = 113,
        IRED_ERR_    = 114,
        ISLN_ERR_    = 115,
        IMOD_ERR_    = 116,
        IMRI_ERR_    = 117,
        /// <summary>
        /// 119 is not defined, so the numbering jumps from 118 to 120.
        /// </summary>
        SKEY_ERR_    = 118,
        RRLN_ERR_    = 120,
        KBUF_ERR_    = 121,
        RMOD_ERR_    = 122,
        RVHD_ERR_    = 123,
        INIX_ERR_    = 124,
        IINT_ERR_    = 125,
        ABDR_ERR_    = 126,
        ARQS_ERR_    = 127,
        ARSP_ERR_    = 128,
        NINT_ERR_    = 129,
        AFNM_ERR_    = 130,
        AFLN_ERR_    = 131,
        ASPC_ERR_    = 132,
        ASKY_ERR_    = 133,
        ASID_ERR_    = 134,
        AAID_ERR_    = 135,
        AMST_ERR_    = 136,
        AMQZ_ERR_    = 137,
        AMRD_ERR_    = 138,
        ABNM_ERR_    = 139,
        VMAX_ERR_    = 140,
        AMSG_ERR_    = 141,
        SMXL_ERR_    = 142,
        SHND_ERR_    = 143,
        QMEM_ERR_    = 144,
        SCSF_ERR_    = 145,
        VDLK_ERR_    = 146,
        VDLFLG_ERR_  = 147,
        VLEN_ERR_    = 148,
        VRLN_ERR_    = 149,
        SHUT_ERR_    = 150,
        STRN_ERR_    = 151,
        LEXT_ERR_    = 152,
        VBSZ_ERR_    = 153,
        VRCL_ERR_    = 154,
        SYST_ERR_    = 155,
        NTIM_ERR_    = 156,
        VFLG_ERR_    = 158,
        VPNT_ERR_    = 159,
        ITIM_ERR_    = 160,
        SINA_ERR_    = 161,
        SGON_ERR_    = 162,
        SFRE_ERR_    = 163,
        SFIL_ERR_    = 164,
        SNFB_ERR_    = 165,
        SNMC_ERR_    = 166,
        SRQS_ERR_    = 167,
        SRSP_ERR_    = 168,
        TCRE_ERR_    = 169,
        SFUN_ERR_    = 170,
        SMSG_ERR_    = 171,
        SSPC_ERR_    = 172,
        SSKY_ERR_    = 173,
        SSID_ERR_    = 174,
        SAMS_ERR_    = 175,
        SMST_ERR_    = 176,
        SMQZ_ERR_    = 177,
        SINM_ERR_    = 178,
        SOUT_ERR_    = 179,
        IKRU_ERR_    = 180,
        IKMU_ERR_    = 181,
        IKSR_ERR_    = 182,
        IDRU_ERR_    = 183,
        ISDP_ERR_    = 184,
        ISAL_ERR_    = 185,
        ISNM_ERR_    = 186,
        IRBF_ERR_    = 187,
        ITBF_ERR_    = 188,
        IJSK_ERR_    = 189,
        IJER_ERR_    = 190,
        IJNL_ERR_    = 191,
        IDSK_ERR_    = 192,
        IDER_ERR_    = 193,
        IDNL_ERR_    = 194,
        IDMU_ERR_    = 195,
        ITML_ERR_    = 196,
        IMEM_ERR_    = 197,
        BIFL_ERR_    = 198,
        NSCH_ERR_    = 199,
        /// <summary>
        /// Codes 200 to 399 are not defined here. SORT_ERR_ 370 appears further down, out of
        /// numeric order.
        /// </summary>
        RCRE_ERR_    = 400,
        RNON_ERR_    = 401,
        RXCL_ERR_    = 402,
        RZRO_ERR_    = 403,
        RBUF_ERR_    = 404,
        RDUP_ERR_    = 405,
        RCSE_ERR_    = 406,
        RRED_ERR_    = 407,
        RNOT_ERR_    = 408,
        RELN_ERR_    = 409,
        USTP_ERR_    = 410,
        BSUP_ERR_    = 411,
        LCIP_ERR_    = 412,
        SDIR_ERR_    = 413,
        SNST_ERR_    = 414,
        SADD_ERR_    = 415,
        SDEL_ERR_    = 416,
        SPAG_ERR_    = 417,
        SNAM_ERR_    = 418,
        SRCV_ERR_    = 419,
        TPND_ERR_    = 420,
        BTFL_ERR_    = 421,
        BTFN_ERR_    = 422,
        BTIC_ERR_    = 423,
        BTAD_ERR_    = 424,
        BTIP_ERR_    = 425,
        BTNO_ERR_    = 426,
        BTST_ERR_    = 427,
        BTMT_ERR_    = 428,
        BTBZ_ERR_    = 429,
        BTRQ_ERR_    = 430,
        LAGR_ERR_    = 431,
        FLEN_ERR_    = 432,
        SSCH_ERR_    = 433,
        DLEN_ERR_    = 434,
        FMEM_ERR_    = 435,
        DNUM_ERR_    = 436,
        DADR_ERR_    = 437,
        DZRO_ERR_    = 438,
        DCNV_ERR_    = 439,
        DDDM_ERR_    = 440,
        DMEM_ERR_    = 441,
        DAVL_ERR_    = 442,
        DSIZ_ERR_    = 443,
        DCRE_ERR_    = 444,
        SDAT_ERR_    = 445,
        BMOD_ERR_    = 446,
        BOWN_ERR_    = 447,
        DEFP_ERR_    = 448,
        DADM_ERR_    = 449,
        LUID_ERR_    = 450,
        LPWD_ERR_    = 451,
        LSRV_ERR_    = 452,
        NSRV_ERR_    = 453,
        NSUP_ERR_    = 454,
        SGRP_ERR_    = 455,
        SACS_ERR_    = 456,
        SPWD_ERR_    = 457,
        SWRT_ERR_    = 458,
        SDLT_ERR_    = 459,
        SRES_ERR_    = 460,
        SPER_ERR_    = 461,
        SHDR_ERR_    = 462,
        UQID_ERR_    = 463,
        IISM_ERR_    = 464,
        IINI_ERR_    = 465,
        IIDT_ERR_    = 466,
        IINM_ERR_    = 467,
        IITR_ERR_    = 468,
        NGIO_ERR_    = 469,
        LGST_ERR_    = 470,
        JOBT_ERR_    = 471,
        /// <summary>
        /// Placed among the 470s but valued 370, so lists sorted by name and by value will not
        /// match.
        /// </summary>
        SORT_ERR_    = 370,
        NLOG_ERR_    = 498,
        FIDD_ERR_    = 499,
        SQLINIT_ERR_ = 500,
        SQLCONNECT_ERR_ = 501,
        SQL_REQUEST_ERROR_ = 502,
        SQL_INVALID_CONTINUE_= 503,
        NSQL_ERR_    = 504,
        USQL_ERR_    = 505,
        SRFL_ERR_    = 506,
        SRIO_ERR_    = 507,
        SRIN_ERR_    = 508,
        DSRV_ERR_    = 509,
        RFCK_ERR_    = 510,
        ILOP_ERR_    = 511,
        DLOP_ERR_    = 512,
        SBLF_ERR_    = 513,
        CQUE_ERR_    = 514,
        OIFL_ERR_    = 515,
        GNUL_ERR_    = 516,
        GNOT_ERR_    = 517,
        GEXS_ERR_    = 518,
        IEOF_ERR_    = 519,
        HTRN_ERR_    = 520,
        /// <summary>
        /// Codes 521 to 526 are not defined.
        /// </summary>
        BIDX_ERR_    = 527,
        SLEN_ERR_    = 528,
        CHKP_ERR_    = 529,
        LMTC_ERR_    = 530,
        BREP_ERR_    = 531,
        ASAV_ERR_    = 532,
        MTRN_ERR_    = 533,
        OTRN_ERR_    = 534,
        REGC_ERR_    = 535,
        AREG_ERR_    = 536,
        TCOL_ERR_    = 537,
        PIOT_ERR_    = 538,
        BFIL_COD_    = -539,
        PNUL_ERR_    = 540,
        LWRT_ERR_    = 541,
        MCRE_ERR_    = 542,
        MOPN_ERR_    = 543,
        MCLS_ERR_    = 544,
        MDLT_ERR_    = 545,
        MWRT_ERR_    = 546,
        MSAV_ERR_    = 547,
        MRED_ERR_    = 548,
        MHDR_ERR_    = 549,
        MSKP_ERR_    = 550,
        MNOT_ERR_    = 551,
        MSEG_ERR_    = 552,
        FBEG_ERR_    = 553,
        ISRL_ERR_    = 554,
        PREA_ERR_    = 555,
        PWRT_ERR_    = 556,
        CWRT_ERR_    = 557,
        PSAV_ERR_    = 558,
        CSAV_ERR_    = 559,
        SMON_ERR_    = 560,
        DDMP_BEG_    = 561,
        DDMP_END_    = 562,
        DDMP_ERR_    = 563,
        /// <summary>
        /// 570 to 576 are a numbered series. 578 is not defined.
        /// </summary>
        RCL1_ERR_    = 570,
        RCL2_ERR_    = 571,
        RCL3_ERR_    = 572,
        RCL4_ERR_    = 573,
        RCL5_ERR_    = 574,
        RCL6_ERR_    = 575,
        RCL7_ERR_    = 576,
        DWRT_ERR_    = 577,
        LIVL_ERR_    = 579,
        FSEC_ERR_    = 580,
        EGRP_ERR_    = 581,
        KSML_ERR_    = 582,
        SAVL_ERR_    = 583,
        LRSM_ERR_    = 584,
        LVAL_ERR_    = 585,
        MFID_COD_    = -586,
        CPND_COD_    = -587,
        CPND_ERR_    = 588,
        LADM_ERR_    = 589,
        NCON_ERR_    = 590,
        OCON_ERR_    = 591,
        ECON_ERR_    = 592,
        XUSR_ERR_    = 593,
        XUSR_COD_    = -594,
        CLEN_ERR_    = 595,
        CMIS_ERR_    = 596,
        CINI_ERR_    = 597,
        CVAL_ERR_    = 598,
        DEXT_ERR_    = 599,
        CTHD_ERR_    = 600,
        VRFY_ERR_    = 601,
        CMEM_ERR_    = 602,
        FLEX_ERR_    = 603,
        FINC_ERR_    = 604,
        KSRL_ERR_    = 605,
        DCOD_ERR_    = 606,
        RCOD_ERR_    = 607,
        IAIX_ERR_    = 608,
        LTPW_ERR_    = 609,
        HNUL_ERR_    = 610,
        HLOG_ERR_    = 611,
        HSTR_ERR_    = 612,
        HONE_ERR_    = 613,
        HMAP_ERR_    = 614,
        HIDX_ERR_    = 615,
        HACT_ERR_    = 616,
        HNOT_ERR_    = 617,
        HENT_ERR_    = 618,
        HZRO_ERR_    = 619,
        HSIZ_ERR_    = 620,
        HTYP_ERR_    = 621,
        HMID_ERR_    = 622,
        HMEM_ERR_    = 623,
        HNET_ERR_    = 624,
        HMTC_ERR_    = 625,
        HUND_ERR_    = 626,
        HUNK_ERR_    = 627,
        HFIL_ERR_    = 628,
        HTFL_ERR_    = 629,
        HUNX_ERR_    = 630,
        SSLO_ERR_    = 631,
        LLOK_COD_    = -632,
        NPLN_ERR_    = 633,
        NLEN_ERR_    = 634,
        TSYC_ERR_    = 635,
        TSYF_ERR_    = 636,
        TSYR_ERR_    = 637,
        TQUE_ERR_    = 638,
        TZRO_ERR_    = 639,
        TINT_ERR_    = 640,
        TSYX_ERR_    = 641,
        EXCT_ERR_    = 642,
        DPND_ERR_    = 643,
        RDEL_COD_    = -644,
        CHGF_ERR_    = 645,
        SDEP_ERR_    = 646,
        E2GB_COD_    = -647,
        E4GB_COD_    = -648,
        DUPJ_ERR_    = 650,
        DUPX_ERR_    = 651,
        DUPL_ERR_    = 652,
        MAPL_ERR_    = 653,
        TLNG_ERR_    = 654,
        FREO_ERR_    = 655,
        LHDR_ERR_    = 656,
        CPYF_ERR_    = 657,
        CPYW_ERR_    = 658,
        CPYR_ERR_    = 659,
        CPYB_ERR_    = 660,
        CPYX_ERR_    = 661,
        CPYJ_ERR_    = 662,
        CPYL_ERR_    = 663,
        LPRI_ERR_    = 664,
        LMIR_ERR_    = 665,
        LFRM_ERR_    = 666,
        MAXZ_ERR_    = 667,
        LRGN_ERR_    = 668,
        XCRE_ERR_    = 669,
        HMIN_ERR_    = 670,
        XOVR_ERR_    = 671,
        HDR8_ERR_    = 672,
        SIG8_ERR_    = 673,
        SEGM_ERR_    = 674,
        SEGS_ERR_    = 675,
        SEGO_ERR_    = 676,
        SEGD_ERR_    = 677,
        SEGN_ERR_    = 678,
        SEGZ_ERR_    = 679,    
        SEGC_ERR_    = 680,
        SEGH_ERR_    = 681,
        SEGL_ERR_    = 682,    
        SEGU_ERR_    = 683,    
        SEGX_ERR_    = 684,    
        SEGF_ERR_    = 685,    
        SEGR_ERR_    = 686,    
        SEGQ_ERR_    = 687,    
        SEGP_ERR_    = 688,
        SEQ8_ERR_    = 689,
        CREQ_ERR_    = 690,
        CRSP_ERR_    = 691,
        CRCQ_ERR_    = 692,
        CRCP_ERR_    = 693,
        NUNC_ERR_    = 694,
        BSPC_ERR_    = 695,
        SEGK_ERR_    = 696,
        DSPC_ERR_    = 697,
        OSEG_ERR_    = 700,
        CSEG_ERR_    = 701,
        ASEG_ERR_    = 702,
        HSEG_ERR_    = 703,
        SSEG_ERR_    = 704,
        DSEG_ERR_    = 705,
        NSEG_ERR_    = 706,
        USEG_ERR_    = 707,
        MBSP_ERR_    = 708,
        MBNM_ERR_    = 709,
        MBFM_ERR_    = 710,
        DIDX_ERR_    = 711,
        PLOW_ERR_    = 712,
        PHST_ERR_    = 713,
        PMBR_ERR_    = 714,
        PNOT_ERR_    = 715,
        PXPR_ERR_    = 716,
        POVR_ERR_    = 717,
        PUSD_ERR_    = 718,
        PPND_ERR_    = 719,
        PPRG_ERR_    = 720,
        PARC_ERR_    = 721,
        PLST_ERR_    = 722,
        PTRY_ERR_    = 723,
        PCRP_ERR_    = 724,
        PVRN_ERR_    = 725,
        PPRG_COD_    = -726,
        PFMD_ERR_    = 727,
        PSUP_ERR_    = 728,
        PUNQ_ERR_    = 729,
        PHGH_ERR_    = 730,
        PRIK_ERR_    = 731,
        UMOD_ERR_    = 732,
        PMOP_ERR_    = 733,
        EXTH_ERR_    = 734,
        CUNF_ERR_    = 735,
        AOVR_ERR_    = 736,
        PMTC_ERR_    = 737,
        MINT_ERR_    = 738,
        FFLT_ERR_    = 739,
        DDCR_ERR_    = 740,
        DDDR_ERR_    = 741,
        S6BT_ERR_    = 742,
        SFHI_ERR_    = 743,
        FREL_ERR_    = 744,
        R6BT_ERR_    = 745,
        ACHN_ERR_    = 746,
        RSYN_ERR_    = 747,
        REXT_ERR_    = 748,
        PBAD_ERR_    = 749,
        ICUV_ERR_    = 750,
        CHKM_ERR_    = 751,
        LSET_ERR_    = 752,
        SPCL_ERR_    = 753,
        QOWN_ERR_    = 754,
        SQUE_ERR_    = 755,
        NACT_ERR_    = 756,
        STPU_ERR_    = 757,
        QNOT_ERR_    = 758,
        QUIN_ERR_    = 759,
        XMON_ERR_    = 760,
        NMON_ERR_    = 761,
        NRNG_ERR_    = 762,
        ORNG_COD_    = 763,
        CRNG_ERR_    = 764,
        CIOB_ERR_    = 765,
        VCLS_ERR_    = 766,
        FALG_ERR_    = 767,
        CMLK_ERR_    = 768,
        CULK_ERR_    = 769,
        XTRN_ERR_    = 770,
        COMP_ERR_    = 771,
        PLAT_ERR_    = 772,
        SREP_ERR_    = 773,
        SMEM_ERR_    = 774,
        UNQK_ERR_    = 775,
        SUPR_ERR_    = 776,
        REPU_ERR_    = 777,
        REPI_ERR_    = 778,
        REPR_ERR_    = 779,
        REPA_ERR_    = 780,
        REPC_ERR_    = 781,
        UCMP_ERR_    = 782,
        IITI_ERR_    = 783,
        LDPI_ERR_    = 784,
        LDPC_ERR_    = 785,
        LDPB_ERR_    = 786,
        LDPA_ERR_    = 787,
        LDPG_ERR_    = 788,
        LGRP_ERR_    = 789,
        LSST_ERR_    = 790,
        LSSK_ERR_    = 791,
        XSHT_ERR_    = 792,
        PKSP_ERR_    = 793,
        XBUF_ERR_    = 794,
        VTSM_COD_    = -795,
        FCPY_ERR_    = 796,
        DRST_ERR_    = 797,
        FBLK_ERR_    = 798,
        FBLK_RDO_    = 799,
        TDEP_ERR_    = 800,
        FBLK_PND_    = 801,
        FBLK_SUP_    = 802,
        LNEW_ERR_    = 803,
        SETO_ERR_    = 804,
        MSTK_ERR_    = 805,
        KCON_ERR_    = 806,
        MSTK_COD_    = 807,
        TRQS_ERR_    = 808,
        TRSP_ERR_    = 809,
        SLOG_ERR_    = 810,
        IAPI_ERR_    = 811,
        ZRCZ_ERR_    = 812,
        UBLK_ERR_    = 813,
        FBLK_ACT_    = 814,
        FBLK_NTF_    = 815,
        QTUQ_ERR_    = 816,
        QTAB_ERR_    = 817,
        QTFB_ERR_    = 818,
        QTBB_ERR_    = 819,
        QTBK_PND_    = 820,
        MLAB_ERR_    = 821,
        MLHG_ERR_    = 822,
        TRAB_COD_    = -823,
        MIMP_ERR_    = 824,
        QTOP_ERR_    = 825,
        /// <summary>
        /// UTIM_OUT_, FBLK_*, QTBK_* and similar names have different endings but are still
        /// ordinary positive codes in this set.
        /// </summary>
        QBAD_ERR_    = 826,
        UTIM_OUT_    = 827,
        ICUV_COD_    = -828,
        ICUV_REB_    = -829,
        TTAB_ERR_    = 830,
        TTHG_ERR_    = 831,
        ITMP_COD_    = -832,
        XNOD_ERR_    = 833,
        XCON_ERR_    = 834,
        TRAB_ERR_    = 835,
        LCON_ERR_    = 836,
        IDUP_COD_    = -837,
        CEXC_ERR_    = 838,
        CTRN_ERR_    = 839,
        CTRN_COD_    = -840,
        SHMC_ERR_    = 841,
        FBLK_ABT_    = 842,
        QTBK_ABT_    = 843,
        BTNO_COD_    = -844,
        DNCT_ERR_    = 845,
        DNCT_XCL_    = 846,
        RPTD_ERR_    = 847,
        RDND_COD_    = -848,
        SAVP_COD_    = -849,
        TR_CLIL_ERR_ = 850,
        TR_RMAP_ERR_ = 851,
        TR_RATR_ERR_ = 852,
        TR_FNOD_ERR_ = 853,
        TR_REDF_ERR_ = 854,
        TR_SAVP_ERR_ = 855,
        TR_RDIF_ERR_ = 856,
        TR_KTFM_ERR_ = 857,
        TR_NSUP_ERR_ = 858,
        UVRC_ERR_    = 859,
        /// <summary>
        /// This is the highest value. Any new code must not reuse a value already defined, because
        /// lookups by value return only one name.
        /// </summary>
        UVRS_ERR_    = 860
    }
}
