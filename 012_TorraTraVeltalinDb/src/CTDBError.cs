using System ;

namespace  TorraTra.VeltalinDb
{
    //////////////////////// enums ////////////////////////
    /// <summary>
    /// enum of error codes
    /// </summary>
    public enum CTDBRET : int
    {
        OK                = 0,	
        /// <summary>
        /// Library codes are BASE plus a small offset, so a code of 4000 or more comes from this
        /// layer.
        /// </summary>
        BASE              = 4000,	/* used to offset prefix SDB errors */
        NOMEMORY          = 4001,	/* memory not available */
        NULHANDLE         = 4002,	/* invalid handle */
        NOTSESSION        = 4003,	/* not a session handle */
        INVARG            = 4004,	/* invalid argument */
        INDEXRANGE        = 4005,	/* invalid index number */
        ARGSMALL          = 4006,	/* argument or buffer size is smaller than expected */
        NULARG            = 4007,	/* a NULL argument was given */
        ARGNUL            = 4008,	/* a NULL argument was not expected */
        NOTOPEN           = 4009,	/* table is not open */
        NOTDATABASE       = 4010,	/* not a database handle */
        ISACTIVE          = 4011,	/* database is already active */
        NOTACTIVE         = 4012,	/* database is not active */
        NOTTABLE          = 4013,	/* not a table handle */
        NOSUCHFIELD       = 4014,	/* field name not in table dictionary */
        CANTDELETE        = 4015,	/* cannot delete */
        FIELDEXIST        = 4016,	/* field already exists */
        NOTFIELD          = 4017,	/* not a field handle */
        NOTINDEX          = 4018,	/* not an index handle */
        INVTYPE           = 4019,	/* invalid type for this context */
        NOTSEGMENT        = 4020,	/* not a segment handle */
        DATABASEEXIST     = 4021,	/* database already exists */
        TABLEEXIST        = 4022,	/* table already exists */
        NOSUCHTABLE       = 4023,	/* table name not in database dictionary  */
        NOTRECORD         = 4024,	/* no valid record available */
        INTERNAL          = 4025,	/* an internal error has occurred */
        INVFIND           = 4026,	/* find operation not valid for indexed records */
        NODATA            = 4027,	/* no data available */
        INVFORMAT         = 4028,	/* invalid date or number format */
        INVDATE           = 4029,	/* a bad date was passed */
        INVDAY            = 4030,	/* day is not between 1 and 31 */
        INVMONTH          = 4031,	/* month is not between 1 and 12 */
        INVYEAR           = 4032,	/* year is not between 0 and 9999 */
        INVTIME           = 4033,	/* a bad time was passed */
        INVHOUR           = 4034,	/* hour is not between 0 and 12 */
        INVMINUTE         = 4035,	/* minute is not between 0 and 59 */
        INVSECOND         = 4036,	/* second is not between 0 and 59 */
        INVAMPM           = 4037,	/* am/pm flag missing */
        /// <summary>
        /// OVERFLOW and UNDERFLOW are enum members only; they are distinct from the CLR
        /// OverflowException.
        /// </summary>
        OVERFLOW          = 4038,	/* number overflow */
        UNDERFLOW         = 4039,	/* number underflow */
        DIVBYZERO         = 4040,	/* division by zero */
        INVDATETIME       = 4041,	/* a bad date/time was passed */
        CANTCONVERT       = 4042,	/* cannot convert type to type */
        TOOBIG            = 4043,	/* number too big for pre-compiler */
        NOSUCHPATH        = 4044,	/* environment variable VELTALIN0n undefined */
        NOSUCHINDEX       = 4045,	/* index not found in index file */
        NOTFOUND          = 4046,	/* file specified by environment variable VELTALIN0n, but not found on the disk */
        INVSEGMODE        = 4047,	/* invalid segment mode */
        NOINDEX           = 4048,	/* null index specified */
        NOSUCHSEGMENT     = 4049,	/* segment not found in database */
        INVICON           = 4050,	/* unrecognized iClon language */
        INDEXEXIST        = 4051,	/* only one index per table */
        MOREDATA          = 4052,	/* more data available */
        NOINDEXNAME       = 4053,	/* no index name specified */
        NOTSUPPORTED      = 4054,	/* not supported */
        INVLOCKMODE       = 4055,	/* invalid lock mode */
        NOLOCK            = 4056,	/* no lock established */
        NOWRITELOCK       = 4057,	/* no write lock established */
        NOTDICT           = 4058,	/* database handle must represent an isam dictionary */
        NOTYET            = 4059,	/* needed but not yet implemented */
        INVNUMBER         = 4060,	/* not negative, and no zero allowed in the first digit */
        INVPREC           = 4061,	/* number precision < 1 or > MAX_LEN */
        INVSCALE          = 4062,	/* scale > precision or scale < 0 */
        INVRECBUF         = 4063,	/* using static recbuf instead of auto recbuf */
        CANTDELRECBYT     = 4064,	/* current table has recbyt key added */
        CANTDELROWID      = 4065,	/* current table has rowid key added */
        NOROWID           = 4066,	/* table has no rowid */
        CANTCREATE        = 4067,	/* folder or table already exists */
        CANTCOPY          = 4068,	/* folder or table already exists */
        NOTSUSPENDED      = 4069,	/* segment is not suspended */
        INVISOLEVEL       = 4070,	/* Invalid Isolation Level must be between 1 and 4 */
        CNDXFALSE         = 4071,	/* condition index returns false */
        CNDXSYNTAX        = 4072,	/* condition index syntax error */
        CNDXTYPE          = 4073,	/* condition index unexpected result type */
        CNDXFIELD         = 4074,	/* condition index field missing */
        CNDXINTERNAL      = 4075,	/* condition index internal error */
        CNDXMEMORY        = 4076,	/* condition index memory error */
        CNDXOVERFLOW      = 4077,	/* condition index overflow error */
        CNDXUNDERFLOW     = 4078,	/* condition index underflow error */
        CNDXEXEC          = 4079,	/* condition index execution error */
        CNDXDIVISION      = 4080,	/* condition index division by zero error */
        CNDXNOSCHEMA      = 4081,	/* condition index no schema error */
        CNDXNORECBUF      = 4082,	/* condition index no recbuf error */
        CNDXSDAT          = 4083,	/* cannot open SDAT file with non-veltaLin Server */
        INVSESSIONTYPE    = 4084,	/* Invalid session type */
        INVALTERACTION    = 4085,	/* Invalid alter specification */
        DIFFERENT         = 4086,	/* Get longs and shorts produced different results */
        INVOPERATOR       = 4087,	/* Invalid SQL Operator */
        READONLY          = 4088,	/* Read Only */
        NOTIMPLEMENTED    = 4089,	/* Not Implemented */
        INVHANDLE         = 4090,	/* Invalid Handle */
        INVCALLBACK       = 4091,	/* Invalid Callback Id */
        CANTMOVE          = 4092,	/* Cannot MOVE a segment unless logging is REQUIRED */
        INDEXDUPNAME      = 4093,	/* Only one iKEY per index file */
        NOSUCHDATABASE    = 4094,	/* iDB Name not found in database dictionary */
        NOSEGMENT         = 4095,	/* Segment not found in database dictionary */
        BATCHNOTACTIVE    = 4096,	/* Batch Not Active */
        BATCHISACTIVE     = 4097,	/* Batch Already Active */
        INVBATCHMODE      = 4098,	/* Invalid Batch Mode */
        NOTRESOURCE       = 4099,	/* Not Resource handle */
        INVATTACH         = 4100,	/* Invalid Attach Mode */
        NOTATTACHED       = 4101,	/* Not Attached */
        BINARYLENGTH      = 4102,	/* Invalid binary length */
        ROUTERERROR       = 4103,	/* Upstream Router Error */
        INVROUTERNAME     = 4104,	/* Invalid Router Name */
        INVROUTERNBR      = 4105,	/* Invalid Router Name */
        INVROUNTERMAP     = 4106,	/* Invalid Mapreduce action */
        DBNOTSQL          = 4107,	/* CREATE TABLES only works on SQL databases */
        INVBUFFER         = 4108,	/* Invalid Buffer Type */
        /// <summary>
        /// The twenty CALLBACK codes follow one another, so CALLBACK_n equals 4108 plus n.
        /// </summary>
        CALLBACK_1        = 4109,	/* User defined callback error */
        CALLBACK_2        = 4110,	/* User defined callback error */
        CALLBACK_3        = 4111,	/* User defined callback error */
        CALLBACK_4        = 4112,	/* User defined callback error */
        CALLBACK_5        = 4113,	/* User defined callback error */
        CALLBACK_6        = 4114,	/* User defined callback error */
        CALLBACK_7        = 4115,	/* User defined callback error */
        CALLBACK_8        = 4116,	/* User defined callback error */
        CALLBACK_9        = 4117,	/* User defined callback error */
        CALLBACK_10       = 4118,	/* User defined callback error */
        CALLBACK_11       = 4119,	/* User defined callback error */
        CALLBACK_12       = 4120,	/* User defined callback error */
        CALLBACK_13       = 4121,	/* User defined callback error */
        CALLBACK_14       = 4122,	/* User defined callback error */
        CALLBACK_15       = 4123,	/* User defined callback error */
        CALLBACK_16       = 4124,	/* User defined callback error */
        CALLBACK_17       = 4125,	/* User defined callback error */
        CALLBACK_18       = 4126,	/* User defined callback error */
        CALLBACK_19       = 4127,	/* User defined callback error */
        CALLBACK_20       = 4128,	/* User defined callback error */
        CANTCHKUID        = 4129,	/* Cannot check UIDBYT field in UIDBYT IDX file */
        NOMOREVTRES       = 4130,	/* no more virtual table resources */
        VTABLEEXIST       = 4131,	/* virtual table already exists */
        VTABLETYPE        = 4132,	/* not a virtual table. Convert the virtual table to a regular table */
        IDENTITYDEFINED   = 4133,	/* an identity key has been previously defined for this table */
        NOIDENTITYDEFINED = 4134,	/* no identity key has been defined for this table. */
        FLDISNULL         = 4135,	/* Field or segment is null. Use ctdbIsRecordFieldNull() to verify a field or  */
        RESERVEDNAME      = 4136,	/* Not allowed, reserved name */
        NOTSUP_IN_DICT    = 4137,	/* Operation not supported on CTDB dictionaries */
        INVFILENAME       = 4138,	/* Invalid filename */
        ISVFIELD          = 4139,	/* Invalid use of a virtual field */
        HASVFIELD         = 4140,	/* Virtual field exists in a record of physical size 0 */
        MISSINGVCLEAR     = 4141,	/* Missing VCLEAR definition for virtual field */
        MISSINGVGET       = 4142,	/* Missing VGET definition for virtual field */
        MISSINGVSET       = 4143,	/* Missing VSET definition for virtual field */
        INVNUMBLEN        = 4144,	/* invalid binary number specified */
        INVMILLISECOND    = 4145,	/* milliseconds should be between 0 and 999 */
        INVLEGACYSEGMENT  = 4146,	/* Invalid key position */
        MSEC_NOTSUPPORTED = 4147,	/* Millisecond-based TIME_MS field type is not supported for this database */
        PARTITION_DEFINED = 4148,	/* Unable to switch from absolute segment mode to relative segment mode on a database
                                                               that is partitioned. You cannot switch from relative segment mode to absolute segment
                                                               mode on a database that is partitioned. Remove partitioning from the database and
                                                               retry the command. */
        NOTFTI            = 4149,	/* Not an FTI file */
        NOSUCHFTI         = 4150,	/* FTI not found in database dictionary */
        NOFTI             = 4151,	/* No FTI defined on table */
        FTI_NOFIELD       = 4152,	/* Full Text Search field not defined in the table */
        CANTATTACH        = 4153,	/* Cannot attach different session to table obtained by another session */
        NOMOREBATCHES     = 4154,	/* No more batches available */
        ISVTABLE          = 4155,	/* Attempt to create general file on virtual table */
        FTS_SYNTAX          = 4156,	/* Full Text Search query syntax error */
        FTS_TOK_INIT        = 4157,	/* Tokenizer driver initialization problem */
        FTS_INVALID_STOP_LIST = 4158,	/* Invalid stop word list */
        /// <summary>
        /// The reserved FTS codes keep their place so later codes keep their numbers.
        /// </summary>
        FTS_RESERVED2		  = 4159,	/* FTS reserved */
		FTS_RESERVED3 		  = 4160,	/* FTS reserved */
        ROWIDSEG             = 4161,  /* Invalid segment definition - cannot use the rowid segment */
        NOTFTID              = 4162,  /* FTID is not a valid VELTALIN FTI definition */
        CANNOTSET            = 4163,  /* Cannot set a fully qualified name key parameter */
        /// <summary>
        /// The trailing comma is allowed in C#; new codes go after this one so existing values stay
        /// fixed.
        /// </summary>
        INVMRT_RECSIZ        = 4164,  /*  Invalid value for RECORD_SIZE in MRT(Multi Recovery Type) processing */
        /// <summary>
        /// Other names the classes use for the codes above.
        /// </summary>
        NO_ERROR             = OK,
        DBERR_GET_MEMORY     = NOMEMORY,
        NOMEM_ERR            = NOMEMORY,
        DBERR_NO_CONTEXT     = NOTATTACHED,
        SYNTAX_ERR           = INVTYPE,
        TABHND_ERR           = NOTTABLE,
        RECHND_ERR           = NOTRECORD,
        FLDNA_ERR            = NOSUCHFIELD,
        CTDATETIME_ERR       = INVDATETIME,
        /// <summary>
        /// Engine codes below BASE.
        /// </summary>
        NOT_FND              = 101,   /* record or resource not found (INOT_ERR) */
        BATCHEOF             = 428,   /* no more records in the batch */
    } ;

    //////////////////////// enums ////////////////////////
    /// <summary>
    /// Enum of SQL callback message identifiers. <p>
    /// These callbacks can be set using ctdbSetCallback with ctdbCallbackType of ctdbCALLBACK_SQL. <p>
    /// Note that callback types of ERROR and WARNING, and the CONFIRM_* types are provided so that an 
    /// application can either give the user the chance to abort, or to handle the situation 
    /// automatically without user intervention. The application should return the contents of rval 
    /// suitably set upon return from the callback received from this mode.  <p>
    /// Possible values for rval:<p>

    /// ctdbRETURN_ABORT - abort, do not continue<p>
    /// ctdbRETURN_OK - continue on as the default support does<p>
    /// ctdbRETURN_YES - continue on as the default support does unless for the callback modes<p>
    /// SQLCB_CONFIRM_PUTPAD SQLCB_CONFIRM_REPLACELNK SQLCB_CONFIRM_CHANGEPAD SQLCB_CONFIRM_SPACEPAD SQLCB_CONFIRM_NULLTERM<p>
    /// where ctdbRETURN_YES specifies to handle the pad/length storage as the older engines did.<p>
    /// </summary>
    public enum SQLCB_MODE : int
    {
        /// <summary>
        /// Values are passed to the engine as plain integers, so even deprecated members must keep
        /// their numbers.
        /// </summary>
        ERROR                          =  1, // deprecated
        WARNING                        =  2, // deprecated
        CONFIRM_SKIPIDX                =  3, // deprecated
        CONFIRM_PUTIFIL                =  4, //  return ctdbRETURN_NO if index should not be built and index file discarded<p>
        CONFIRM_NOPUTIFIL              =  5, // deprecated
        CONFIRM_REPLACELNK             =  6, //  return ctdbRETURN_YES to use old length/pad flag stored in file<p>
        CONFIRM_CHANGEPAD              =  7, //  return ctdbRETURN_YES to use old length/pad flag stored in file<p>
        CONFIRM_SPACEPAD               =  8, //  return ctdbRETURN_YES to use old length/pad flag stored in file<p>
        CONFIRM_NULLTERM               =  9, //  return ctdbRETURN_YES to use old length/pad flag stored in file<p>
        CONFIRM_PUTPAD                 = 10, //  return ctdbRETURN_YES to use auto length detect rather than the tablename uidbyt (legacy)<p>
        CONFIRM_NOPUTPAD               = 11, //  return ctdbRETURN_YES to get the tablename uidbyt for legacy use rather than auto length detect 
        CONFIRM_SKPHIDFLD              = 12, // deprecated
        CONFIRM_SKPHFLDIDX             = 13, // deprecated
        RETURN_SYMTBLNAME              = 14, //  return ctdbRETURN_YES to get an error message generated that contains the symbol table name vs. getting an ISAM error returned <p>
        ELAB_IDX                       = 15, //  return ctdbRETURN_YES to echo the obtained index number to the application for debug 
        PROMOTE_UINT                   = 16, //  return ctdbRETURN_YES to use auto length detect rather than the tablename uidbyt (legacy) <p>
        /// <summary>
        /// For this mode a return of YES favours the index named OK_PRIMARY when segments come from
        /// several indexes.
        /// </summary>
        RETURN_PRIIDXNAME              = 17, //  for DODA query result set data row count column: <p>
                                             //   return ctdbRETURN_YES if segments from multiple indexes are 
                                             //   should attempt to return the index named 'OK_PRIMARY' as the data row count source 
                                             //   If no 'OK_PRIMARY' index found then count returned is that from the presumably only found index.
        RETURN_TBLUID                  = 18, // deprecated
        STRING_PARTSEG                 = 19, // deprecated
        FORCE_PADDING                  = 20, // deprecated
        RETURN_MAXFLDLEN               = 21, // deprecated
        RETURN_IDXMETHOD               = 22, // deprecated
        CONFIRM_NONCONVIDS             = 23, //  return ctdbRETURN_YES to allow building/using key segments corresponding to server side ID fields (VarChar,Binary,Unicode,CHARS)
        GRANT_PUBLIC                   = 24, // deprecated
        CONFIRM_PRIIDX                 = 25, //  return ctdbRETURN_YES to build and fill 'OK_PRIMARY' keyed index if not already present 
										     //  for legacy UID support (for binary/varbinary field as first field
											 // in a legacy dictionary - pads that field with 0's)
        RETURN_TBLPREFIX               = 26, //  return ctdbRETURN_YES to get a server number prefixed without table name error messages generated vs. getting an ISAM error return
        /// <summary>
        /// The default of 65535 index entries applies only when the callback returns YES.
        /// </summary>
        CONFIRM_MAXIDXENTRIES          = 27, //  return ctdbRETURN_YES to use common default maximum index file entries (65535) with READER API programs
        /// <summary>
        /// Questions asked while a data file is added to an SQL database (AddTable).
        /// </summary>
        SQLCBM_ALLOWDUPKEYS            = 28, //  return YES to allow duplicate keys
        SQLCBM_ALLOWLVARCHR            = 29, //  return YES to allow long variable-length fields
        SQLCBM_GETLVARSIZE             = 30, //  write the maximum long variable-length field size (int) to extra
        SQLCBM_CHECKNULLENDSEG         = 31, //  return YES to check for a null end segment
        SQLCBM_FORCESPACEPAD           = 32, //  return YES to pad string fields with spaces
        SQLCBM_GETPROMOTETYPE          = 33, //  return YES to promote unsigned types
        SQLCBM_IDX_DUPKEYS             = 34, //  return YES to allow duplicate keys in the index
        SQLCBM_MAKEALLKEYS             = 35, //  return NO to skip building the indexes
        SQLCBM_MAKEPRIKEY              = 36, //  return YES after writing the primary key name to extra (512 bytes)
        SQLCBM_NEWTABLENAME            = 37, //  return YES after writing the new table name to extra (512 bytes)
        SQLCBM_GETDELSKIP              = 38, //  return YES to skip deleted fields
    } ;
}
