using System;
using Veltalin.SqlClient.Common;

namespace Veltalin.SqlClient
{
    /// <summary>
    /// Values are single bits and can be combined with bitwise OR.
    /// </summary>
    enum FcConnectOptions
    {
        /// <summary>
        /// VeltalinFIN read-only bind property name
        /// </summary>
        CO_READONLY = 1 << 0,

        /// <summary>
        /// VeltalinFIN auto-close bind property name
        /// </summary>
        CO_AUTOCLOSE = 1 << 1,


        /// <summary>
        /// Bit 2, value 4.
        /// </summary>
        CO_TRANSACTIONLEVEL = 1 << 2
    }

    /// <summary>
    /// Stored as short; codes must stay within its range and agree with VeltalinSqlDbType.
    /// </summary>
    public enum FcSqlType : short
    {
        Unknown = -1,
        Char = 1,
        Numeric = 2,
        SmallInt = 3,
        Integer = 4,
        SmallFloat = 5,
        /// <summary>
        /// Alias of SmallFloat with the same value 5.
        /// </summary>
        Real = SmallFloat,
        Float = 6,
        Date = 7,
        Money = 8,
        Time = 9,
        TimeStamp = 10,
        TinyInt = 11,
        Binary = 12,
        Bit = 13,
        LVarChar = 14,
        LVarBinary = 15,
        BigInt = 16,
        NChar = 17,
        NVarChar = 18,
        NCharCS = 19,
        NVarCharCS = 20,
        VarChar = 21,
        Blob = 22,
        Clob = 23,
        NLVC = 24,
        NCLOB = 25,
        VarBinary = 26,
        /// <summary>
        /// Double and Guid lie outside the running 1 to 26 sequence.
        /// </summary>
        Double = 99,
        Guid = 100
    }

    /// <summary>
    /// Consecutive codes 0 to 6.
    /// </summary>
    public enum FcStatementType
    {
        SQL_SELECT = 0,
        SQL_CALL = 1,
        SQL_INSERT = 2,
        SQL_UPDATE = 3,
        SQL_DELETE = 4,
        SQL_OTHER = 5,
        SQL_BATCH = 6
    }
}

namespace Veltalin.SqlClient.Common
{
    enum FcOEM
    {
        ctLCBYT = 0x39
    }

    enum FcOEMX
    {

        ctExpressLCBYTVAL = 0x39,
        ctExpressLCBYTRNG = 0x5,
        ctExpressLCBYTSRV = 0x89
    }


    /// <summary>
    /// Several members share values, for example BOOL_SZ and BYTE_SZ are both 1, so converting a
    /// value back to a name is ambiguous; use the members only as numbers.
    /// </summary>
    public enum FcConstants
    {
        BOOL_SZ = 1,					/* Bool field size			*/ 
        BYTE_SZ = 1,					/* Char field size			*/ 
        CONTROL_SIZE = 4,				/* Contro data size in request/reply */
        debug = 0,						/* Debug mode				*/ 
        DOUBLE_SZ = 8,					/* Double field size		*/ 
        DSN_CTLSZ = 4,					/* DSN control data size	*/ 


        /// <summary>
        /// Limits on request strings, names and packets; changing them changes message layouts.
        /// </summary>
        DSN_MAX_STRSZ = 1024,			/* The max length of procedure *//* string size maximum */ 

        DSN_MAXARG = 5,					/* Max number of arg for request */ 
        DSN_MAXBUF_SZ = 10000,			/* Max DSN packet size		*/ 
        DSN_MAXHOSTNAME_LEN = 256,		/* Max real host name length from SOCKET API */ 
        DSN_MAXIFCNAME_LEN = 32,		/* DSN_MAXIFCNAME_LEN  32 */ 
        DSN_MAXNAME_LEN = 256,			/* The max length of queue name */ 
        DSN_MAXPROC = 100,				/* Max procedure per service */ 
        DSN_MAXTPNAME_LEN = 256,		/* Max transport name length */ 
        DSN_NBLOCK = 2,					/* Wait with Nowait		*/ 
        /// <summary>
        /// DSN_STATUS_OK and STATUS_OK are both 0.
        /// </summary>
        DSN_STATUS_OK = 0,				/* Status of success operation */ 

        /* Float field size			*/

        FLOAT_SZ = 4,

        /* Size of a header for
     * request/reply data area. */

        HEADER_SIZE = 68,


        /* Input and output mode
     * of a parameter for a 
     * remote system call. 
     */

        INPUT_OUTPUT_PARAM = 1,
        INPUT_PARAM = 0,
        INT_SZ = 4,					/* Integer field size		*/ 
        LONG_SZ = 8,					/* Long field size			*/ 
        /// <summary>
        /// MAX_BYTE equals TPE_EXT_MAX_FLDLEN, 32752.
        /// </summary>
        MAX_BYTE = 32752,				/* Max array of BYTE data   */ 
        MAX_CHAR_SZ = 3,				/* max char size in OS		*/ 

        SHORT_SZ = 4,				/* Short field size			*/ 
        SNW_VERSION = 1400,			/* Version number for SNW	*/ 
        STATUS_OK = 0,					/* Status of success operation */ 


        /// <summary>
        /// 32756 is TPE_EXT_MAX_FLDLEN 32752 plus TPE_BINARY_HDR_SZ 4.
        /// </summary>
        TPE_BINARY_DT_SZ = 32756,		/* Binary data field size	*/ 
        TPE_BINARY_HDR_SZ = 4,			/* Binary header field size */ 
        TPE_EXT_MAX_FLDLEN = 32752,		/* Extended max field length CTDATA future client/server packet */ 


        TPE_MAX_FLDLEN = 2000,			/* Max field length			*/ 
        /// <summary>
        /// Must stay TPE_MAX_FLDLEN plus 1: 2000 + 1 = 2001.
        /// </summary>
        TPE_MAX_FLDLEN_P1 = 2001,		/* Max field length plus 1	*/ 
        TPE_NUM_SZ = 19,				/* Numeric field size		*/ 
        TPE_NUMERIC_SIZE = 16,			/* Numeric data size		*/ 
        TPE_TRANS_ABORTED = 1,			/* TPE_TRANS_ABORTED	*/ 

        DH_MAX_DBNAME_LEN = 64,			/* 64 */ 
        DFLT_PACKET_SIZE = 8192,		/* 8192 */ 
        DFLT_SOCKET_TIMEOUT = 5,		/* To check when connect to Sql/Network server */ 


        /* Security stuff	*/
        LOGONSECVER = 2,				/* Logon security shared library version number */ 
        PWS = 32,						/* Password salt 32 chars	*/ 
        PWH = 64,						/* Sha-256, Thus 64 chars	*/ 
        PWZ = 64,						/* Buffer size for logon sec. */ 
        LSBLK_HDR_LEN = 4,				/* Logon security block header length, BYTE of Request type, BYTE of Security version, pad 2 bytes */ 
        LSBLK_SALT_OFFSET = 4,			/* (PWH Passwd Hash + PWS password salt) = Logon Security Block Payload Salt offset relative to after header */ 
        /// <summary>
        /// LSBLK_RAND_OFFSET 36 is the 4-byte header offset plus a 32-byte block.
        /// </summary>
        LSBLK_RAND_OFFSET = 36,			/* After header and salt. (CVBLKSIZ * NCVBLOCKS(4) = RANDBLOCK(32) After salt header Random OFfset in Server *//* Agent combined logon security block */ 
        SIZEOF_LSBLK = 68,				/* LSBLK_HDR_LEN + LSBLK_SALT_OFFSET + LSBLK_RAND_OFFSET = 68 SIZEOF_LSBLK  (sizeof(ctLogonSecBlkHeaderType) + sizeof(ctLogonSecBlkSaltType) +sizeof(ctLogonSecBlkKeyType)) */ 

        ctPwdHsh = 8,					/* Integer in bytes -> Pwd Hash Block Size */ 

        ctPwdHs2 = 16,					/* Short type = 2 bytes * NPWDBLOCK = Password Hash 'RAW' Block Size for Hash Salt Reqeust */ 

        ctPwdKeyExchg = 32,				/* ctChar Exchange Key Hash data Block Size */ 

        CTKXVER = 1,				/* Key Exchange Version */ 
        CVBLKSIZ = 8,					/* (Pwd salt/hash/exchg * 4 = 512, to match key processing (PWS(32) + PWH(64) +PWZ(64)) * 4 = 512) Client/Server Logon Security (CVBLKSIZ * NCVBLOCKS 8 * 4 = 32)*/ 
        PWDSEC_BLKSIZ = 16,				/* Password security block size - 32 bytes of (HSH1, HSH2, KEY) */ 

        LOGONSECVER1 = 1,				/* Logon security shared library version number */ 


        LOGONSECHSHLEN1 = 16,			/* unsigned char hash (16)	*/ 
        LOGONSECHDRLEN1 = 4,			/* Logon security block header length, BYTE of Request type, BYTE of Security version, pad 2 bytes */ 

        PWZ1 = 10,						/* Buffer size (bind query) */ 


        /* Version 9 constants */
        /* Number of bytes we return for an array of binary data */
        MAX_FETCH_SIZE = 16384,

        /// <summary>
        /// Major, minor and mini give 11.5.1, the same as the assembly version attribute.
        /// </summary>
        ctVER_MAJOR = 11,
        ctVER_MINOR = 5,
        ctVER_MINI = 1,

        ctVER_REVSN = 64930,
        ctVER_REAL_REVSN = 206561,
        ctVER_BASE_REVSN = 0
    }

    /// <summary>
    /// Consecutive codes 0 to 2.
    /// </summary>
    public enum FcHostType
    {
        SN_CLIENT = 0,				/* SQLAPI++ runs on the client side */
        SN_SERVER = 1,				/* SQLAPI++ runs on the server side */
        SN_UNKNOWN = 2,				/* Don't know yet */
        NotSet = SN_CLIENT			/* Request bodies written by the client side */
    }

    /// <summary>
    /// Network layer codes lie between -30002 and -30103, driver codes between 26001 and 26091, and
    /// SQL_SUCCESS 0, SQL_SUCCESS_WITH_INFO 1 and SQL_NOT_FOUND 100 follow the usual SQL status
    /// meanings.
    /// </summary>
    enum FcError
    {
        /// <summary>
        /// DSN_ACCEPT_ERR                -30093
        /// </summary>
        DSN_ACCEPT_ERR = -30093,

        /// <summary>
        /// DSN_ALREADY_ATCHD             -30005
        /// </summary>
        DSN_ALREADY_ATCHD = -30005,

        /// <summary>
        /// DSN_ARGCNT_ERR                -30062
        /// </summary>
        DSN_ARGCNT_ERR = -30062,

        /// <summary>
        /// DSN_ATTACH_TYPE_ERR           -30098
        /// </summary>
        DSN_ATTACH_TYPE_ERR = -30098,

        /// <summary>
        /// DSN_BIND_ERR                  -30095
        /// </summary>
        DSN_BIND_ERR = -30095,

        /// <summary>
        /// DSN_CONNECT_ERR               -30094
        /// </summary>
        DSN_CONNECT_ERR = -30094,

        /// <summary>
        /// DSN_DAEMON_ERR                -30061
        /// </summary>
        DSN_DAEMON_ERR = -30061,

        /// <summary>
        /// DSN_ENT_EXISTS                -30007
        /// </summary>
        DSN_ENT_EXISTS = -30007,

        /// <summary>
        /// DSN_ENT_NOTFND                -30006
        /// </summary>
        DSN_ENT_NOTFND = -30006,

        /// <summary>
        /// DSN_ERR_NOTCOMPAT             -30102
        /// </summary>
        DSN_ERR_NOTCOMPAT = -30102,

        /// <summary>
        /// DSN_ERR_NWERR                 -30034
        /// </summary>
        DSN_ERR_NWERR = -30034,

        /// <summary>
        /// DSN_HDLOPT_ERR                -30097
        /// </summary>
        DSN_HDLOPT_ERR = -30097,

        /// <summary>
        /// DSN_HOST_ERR                  -30092
        /// </summary>
        DSN_HOST_ERR = -30092,

        /// <summary>
        /// DSN_IFACE_NFND                -30063
        /// </summary>
        DSN_IFACE_NFND = -30063,

        /// <summary>
        /// DSN_IFACE_NSUP                -30067
        /// </summary>
        DSN_IFACE_NSUP = -30067,

        /// <summary>
        /// DSN_IN_PROCESS                -30051
        /// </summary>
        DSN_IN_PROCESS = -30051,

        /// <summary>
        /// DSN_INTERRUPTED               -30101
        /// </summary>
        DSN_INTERRUPTED = -30101,

        /// <summary>
        /// DSN_INV_CONFIG                -30066
        /// </summary>
        DSN_INV_CONFIG = -30066,

        /// <summary>
        /// DSN_INV_HDL                   -30002
        /// </summary>
        DSN_INV_HDL = -30002,

        /// <summary>
        /// DSN_INV_INTERFACE             -30003
        /// </summary>
        DSN_INV_INTERFACE = -30003,

        /// <summary>
        /// DSN_INV_PROC                  -30004
        /// </summary>
        DSN_INV_PROC = -30004,

        /// <summary>
        /// DSN_INV_PROCID                -30064
        /// </summary>
        DSN_INV_PROCID = -30064,

        /// <summary>
        /// DSN_INV_REPLY                 -30010
        /// </summary>
        DSN_INV_REPLY = -30010,

        /// <summary>
        /// DSN_INV_SVRID                 -30009
        /// </summary>
        DSN_INV_SVRID = -30009,

        /// <summary>
        /// DSN_MARSHAL_ERR               -30099
        /// </summary>
        DSN_MARSHAL_ERR = -30099,

        /// <summary>
        /// DSN_NO_DATA                   -30033
        /// </summary>
        DSN_NO_DATA = -30033,

        /// <summary>
        /// DSN_NO_MEM                    -30011
        /// </summary>
        DSN_NO_MEM = -30011,

        /// <summary>
        /// DSN_RECV_ERR                  -30032
        /// </summary>
        DSN_RECV_ERR = -30032,

        /// <summary>
        /// DSN_SERVICE_ERR               -30091
        /// </summary>
        DSN_SERVICE_ERR = -30091,

        /// <summary>
        /// DSN_SIZE_MISMATCH             -30008
        /// </summary>
        DSN_SIZE_MISMATCH = -30008,

        /// <summary>
        /// DSN_SOC_ERR                   -30096
        /// </summary>
        DSN_SOC_ERR = -30096,

        /// <summary>
        /// DSN_SOCKET_TIMEOUT            -30103
        /// </summary>
        DSN_SOCKET_TIMEOUT = -30103,

        /// <summary>
        /// DSN_SVR_NOTAVL                -30065
        /// </summary>
        DSN_SVR_NOTAVL = -30065,

        /// <summary>
        /// DSN_UNMARSHAL_ERR             -30100
        /// </summary>
        DSN_UNMARSHAL_ERR = -30100,

        /// <summary>
        /// DSN_XMIT_ERR                  -30031
        /// </summary>
        DSN_XMIT_ERR = -30031,

        /// <summary>
        /// JDBC_ERR_BAD_DBNAME           26080
        /// </summary>
        JDBC_ERR_BAD_DBNAME = 26080,

        /// <summary>
        /// JDBC_ERR_BAD_DBOPTIONS        26083
        /// </summary>
        JDBC_ERR_BAD_DBOPTIONS = 26083,

        /// <summary>
        /// JDBC_ERR_BAD_PASSWD           26082
        /// </summary>
        JDBC_ERR_BAD_PASSWD = 26082,

        /// <summary>
        /// JDBC_ERR_BAD_USERNAME         26081
        /// </summary>
        JDBC_ERR_BAD_USERNAME = 26081,

        /// <summary>
        /// JDBC_ERR_BADARG               26055
        /// </summary>
        JDBC_ERR_BADARG = 26055,

        /// <summary>
        /// JDBC_ERR_BADPARAM             26039
        /// </summary>
        JDBC_ERR_BADPARAM = 26039,

        /// <summary>
        /// JDBC_ERR_BADSTMT              26038
        /// </summary>
        JDBC_ERR_BADSTMT = 26038,

        /// <summary>
        /// JDBC_ERR_BATCH_ACTIVE         26084
        /// </summary>
        JDBC_ERR_BATCH_ACTIVE = 26084,

        /// <summary>
        /// JDBC_ERR_BATCH_MAXPARAMNOTSUP 26085
        /// </summary>
        JDBC_ERR_BATCH_MAXPARAMNOTSUP = 26085,

        /// <summary>
        /// JDBC_ERR_BATCH_NOTALLVARBOUND 26086
        /// </summary>
        JDBC_ERR_BATCH_NOTALLVARBOUND = 26086,

        /// <summary>
        /// JDBC_ERR_CANCEL               26057
        /// </summary>
        JDBC_ERR_CANCEL = 26057,

        /// <summary>
        /// JDBC_ERR_CAPABLE              26050
        /// </summary>
        JDBC_ERR_CAPABLE = 26050,

        /// <summary>
        /// JDBC_ERR_CONNECT              26001
        /// </summary>
        JDBC_ERR_CONNECT = 26001,

        /// <summary>
        /// JDBC_ERR_CONREJECT            26062
        /// </summary>
        JDBC_ERR_CONREJECT = 26062,

        /// <summary>
        /// JDBC_ERR_DAEMON               26007
        /// </summary>
        JDBC_ERR_DAEMON = 26007,

        /// <summary>
        /// JDBC_ERR_DATATRUNC            26041
        /// </summary>
        JDBC_ERR_DATATRUNC = 26041,

        /// <summary>
        /// JDBC_ERR_DBNOTSTARTED         26036
        /// </summary>
        JDBC_ERR_DBNOTSTARTED = 26036,

        /// <summary>
        /// JDBC_ERR_DISCONN              26064
        /// </summary>
        JDBC_ERR_DISCONN = 26064,

        /// <summary>
        /// JDBC_ERR_DUPCONNAME           26014
        /// </summary>
        JDBC_ERR_DUPCONNAME = 26014,

        /// <summary>
        /// JDBC_ERR_DUPCUR               26054
        /// </summary>
        JDBC_ERR_DUPCUR = 26054,

        /// <summary>
        /// JDBC_ERR_EXCEEDEDMAXCON       26018
        /// </summary>
        JDBC_ERR_EXCEEDEDMAXCON = 26018,

        /// <summary>
        /// JDBC_ERR_EXECSELECT           26031
        /// </summary>
        JDBC_ERR_EXECSELECT = 26031,

        /// <summary>
        /// JDBC_ERR_FETCHTYPE            26047
        /// </summary>
        JDBC_ERR_FETCHTYPE = 26047,

        /// <summary>
        /// JDBC_ERR_GEN                  26063
        /// </summary>
        JDBC_ERR_GEN = 26063,

        /// <summary>
        /// JDBC_ERR_HOST                 26006
        /// </summary>
        JDBC_ERR_HOST = 26006,

        /// <summary>
        /// JDBC_ERR_INPUTSZHI            26037
        /// </summary>
        JDBC_ERR_INPUTSZHI = 26037,

        /// <summary>
        /// JDBC_ERR_INTERNAL             26026
        /// </summary>
        JDBC_ERR_INTERNAL = 26026,

        /// <summary>
        /// JDBC_ERR_INTYPES              26028
        /// </summary>
        JDBC_ERR_INTYPES = 26028,

        /// <summary>
        /// JDBC_ERR_INVCOL               26049
        /// </summary>
        JDBC_ERR_INVCOL = 26049,

        /// <summary>
        /// JDBC_ERR_INVCUR               26053
        /// </summary>
        JDBC_ERR_INVCUR = 26053,

        /// <summary>
        /// JDBC_ERR_INVDATE              26019
        /// </summary>
        JDBC_ERR_INVDATE = 26019,

        /// <summary>
        /// JDBC_ERR_INVDATESTR           26020
        /// </summary>
        JDBC_ERR_INVDATESTR = 26020,

        /// <summary>
        /// JDBC_ERR_INVHOST              26010
        /// </summary>
        JDBC_ERR_INVHOST = 26010,

        /// <summary>
        /// JDBC_ERR_INVHOSTNAME          26013
        /// </summary>
        JDBC_ERR_INVHOSTNAME = 26013,

        /// <summary>
        /// JDBC_ERR_INVLEN               26089
        /// </summary>
        JDBC_ERR_INVLEN = 26089,

        /// <summary>
        /// JDBC_ERR_INVNUMBER            26021
        /// </summary>
        JDBC_ERR_INVNUMBER = 26021,

        /// <summary>
        /// JDBC_ERR_INVNUMSTR            26022
        /// </summary>
        JDBC_ERR_INVNUMSTR = 26022,

        /// <summary>
        /// JDBC_ERR_INVOFF               26090
        /// </summary>
        JDBC_ERR_INVOFF = 26090,

        /// <summary>
        /// JDBC_ERR_INVPOS               26088
        /// </summary>
        JDBC_ERR_INVPOS = 26088,

        /// <summary>
        /// JDBC_ERR_INVPROTO             26012
        /// </summary>
        JDBC_ERR_INVPROTO = 26012,

        /// <summary>
        /// JDBC_ERR_INVPROTOCOL          26017
        /// </summary>
        JDBC_ERR_INVPROTOCOL = 26017,

        /// <summary>
        /// JDBC_ERR_INVROW               26048
        /// </summary>
        JDBC_ERR_INVROW = 26048,

        /// <summary>
        /// JDBC_ERR_INVSTR               26052
        /// </summary>
        JDBC_ERR_INVSTR = 26052,

        /// <summary>
        /// JDBC_ERR_INVTIME              26023
        /// </summary>
        JDBC_ERR_INVTIME = 26023,

        /// <summary>
        /// JDBC_ERR_INVTIMESTR           26024
        /// </summary>
        JDBC_ERR_INVTIMESTR = 26024,

        /// <summary>
        /// JDBC_ERR_INVTSSTR             26025
        /// </summary>
        JDBC_ERR_INVTSSTR = 26025,

        /// <summary>
        /// JDBC_ERR_LOAD                 26067
        /// </summary>
        JDBC_ERR_LOAD = 26067,

        /// <summary>
        /// JDBC_ERR_LOGIN_TIMEOUT        26005
        /// </summary>
        JDBC_ERR_LOGIN_TIMEOUT = 26005,

        /// <summary>
        /// JDBC_ERR_MULTILOCALCON        26016
        /// </summary>
        JDBC_ERR_MULTILOCALCON = 26016,

        /// <summary>
        /// JDBC_ERR_NOACTIVECONN         26015
        /// </summary>
        JDBC_ERR_NOACTIVECONN = 26015,

        /// <summary>
        /// JDBC_ERR_NOCONN               26002
        /// </summary>
        JDBC_ERR_NOCONN = 26002,

        /// <summary>
        /// JDBC_ERR_NOCURSOR             26068
        /// </summary>
        JDBC_ERR_NOCURSOR = 26068,

        /// <summary>
        /// JDBC_ERR_NODB                 26035
        /// </summary>
        JDBC_ERR_NODB = 26035,

        /// <summary>
        /// JDBC_ERR_NODRIVER             26066
        /// </summary>
        JDBC_ERR_NODRIVER = 26066,

        /// <summary>
        /// JDBC_ERR_NOINS                26029
        /// </summary>
        JDBC_ERR_NOINS = 26029,

        /// <summary>
        /// JDBC_ERR_NOMEM                26027
        /// </summary>
        JDBC_ERR_NOMEM = 26027,

        /// <summary>
        /// JDBC_ERR_NOMEMORY             26043
        /// </summary>
        JDBC_ERR_NOMEMORY = 26043,

        /// <summary>
        /// JDBC_ERR_NORESULT             26033
        /// </summary>
        JDBC_ERR_NORESULT = 26033,

        /// <summary>
        /// JDBC_ERR_NOTCLOSE             26044
        /// </summary>
        JDBC_ERR_NOTCLOSE = 26044,

        /// <summary>
        /// JDBC_ERR_NOTCLOSED            26032
        /// </summary>
        JDBC_ERR_NOTCLOSED = 26032,

        /// <summary>
        /// JDBC_ERR_NOTOPENED            26046
        /// </summary>
        JDBC_ERR_NOTOPENED = 26046,

        /// <summary>
        /// JDBC_ERR_NOTSUP               26065
        /// </summary>
        JDBC_ERR_NOTSUP = 26065,

        /// <summary>
        /// JDBC_ERR_NOTYET               26030
        /// </summary>
        JDBC_ERR_NOTYET = 26030,

        /// <summary>
        /// JDBC_ERR_NUMRANGE             26040
        /// </summary>
        JDBC_ERR_NUMRANGE = 26040,

        /// <summary>
        /// JDBC_ERR_NW                   26003
        /// </summary>
        JDBC_ERR_NW = 26003,

        /// <summary>
        /// JDBC_ERR_NWERR                26011
        /// </summary>
        JDBC_ERR_NWERR = 26011,

        /// <summary>
        /// JDBC_ERR_OVERFLOW             26034
        /// </summary>
        JDBC_ERR_OVERFLOW = 26034,

        /// <summary>
        /// JDBC_ERR_PARAMNUM             26060
        /// </summary>
        JDBC_ERR_PARAMNUM = 26060,

        /// <summary>
        /// JDBC_ERR_PARAMVAL             26061
        /// </summary>
        JDBC_ERR_PARAMVAL = 26061,

        /// <summary>
        /// JDBC_ERR_PREC                 26059
        /// </summary>
        JDBC_ERR_PREC = 26059,

        /// <summary>
        /// JDBC_ERR_RANGE                26056
        /// </summary>
        JDBC_ERR_RANGE = 26056,

        /// <summary>
        /// JDBC_ERR_RESDATATYPE          26069
        /// </summary>
        JDBC_ERR_RESDATATYPE = 26069,

        /// <summary>
        /// JDBC_ERR_RPC                  26042
        /// </summary>
        JDBC_ERR_RPC = 26042,

        /// <summary>
        /// JDBC_ERR_SCALE                26058
        /// </summary>
        JDBC_ERR_SCALE = 26058,

        /// <summary>
        /// JDBC_ERR_SEQ                  26045
        /// </summary>
        JDBC_ERR_SEQ = 26045,

        /// <summary>
        /// JDBC_ERR_SERVICE              26009
        /// </summary>
        JDBC_ERR_SERVICE = 26009,

        /// <summary>
        /// JDBC_ERR_SQLSVR               26008
        /// </summary>
        JDBC_ERR_SQLSVR = 26008,

        /// <summary>
        /// JDBC_ERR_THREADCREATIONDENIED 26087
        /// </summary>
        JDBC_ERR_THREADCREATIONDENIED = 26087,

        /// <summary>
        /// JDBC_ERR_TIMEOUT              26051
        /// </summary>
        JDBC_ERR_TIMEOUT = 26051,


        /// <summary>
        /// JDBC_ERR_UNSUPOPERATION       26091
        /// </summary>
        JDBC_ERR_UNSUPOPERATION = 26091,


        /// <summary>
        /// JDBC_ERR_URL                  26004
        /// </summary>
        JDBC_ERR_URL = 26004,

        /// <summary>
        /// JDBC_WAR_CALNOTSUP            26076
        /// </summary>
        JDBC_WAR_CALNOTSUP = 26076,

        /// <summary>
        /// JDBC_WAR_COMPUTE              26071
        /// </summary>
        JDBC_WAR_COMPUTE = 26071,

        /// <summary>
        /// JDBC_WAR_DATATRUN             26070
        /// </summary>
        JDBC_WAR_DATATRUN = 26070,

        /// <summary>
        /// JDBC_WAR_DEADLOCK             26074
        /// </summary>
        JDBC_WAR_DEADLOCK = 26074,

        /// <summary>
        /// JDBC_WAR_MAPNOTSUP            26075
        /// </summary>
        JDBC_WAR_MAPNOTSUP = 26075,

        /// <summary>
        /// JDBC_WAR_NOPREFETCH           26077
        /// </summary>
        JDBC_WAR_NOPREFETCH = 26077,

        /// <summary>
        /// JDBC_WAR_NOTSUP               26079
        /// </summary>
        JDBC_WAR_NOTSUP = 26079,

        /// <summary>
        /// JDBC_WAR_NOWHERECL            26073
        /// </summary>
        JDBC_WAR_NOWHERECL = 26073,

        /// <summary>
        /// JDBC_WAR_PARAMISMAT           26072
        /// </summary>
        JDBC_WAR_PARAMISMAT = 26072,

        /// <summary>
        /// JDBC_WAR_TYPENOTSUP           26078
        /// </summary>
        JDBC_WAR_TYPENOTSUP = 26078,

        /// <summary>
        /// -17451 - New security password error
        /// </summary>
        VELTALIN_LPWD_ERR = -17451,
        /// <summary>
        /// Further security and session error codes in the -17000 range.
        /// </summary>
        VELTALIN_LSEC_ERR = -17941,
        VELTALIN_LSES_ERR = -17942,
        VELTALIN_LSEV_ERR = -17959,

        /// <summary>
        /// SQL_NOT_FOUND		100
        /// </summary>
        SQL_NOT_FOUND = 100,

        /// <summary>
        /// SQL_SUCCESS					0
        /// </summary>
        SQL_SUCCESS = 0,


        /// <summary>
        /// SQL_SUCCESS_WITH_INFO		1
        /// </summary>
        SQL_SUCCESS_WITH_INFO = 1,
        /// <summary>
        /// SSL error code.
        /// </summary>
        VELTALIN_SSL_ERR = -18104,

        /// <summary>
        /// -32000 = -32,000 Client application supplies too many parameters in a prepared
        /// statement
        /// </summary>
        ADO_PAR_MSMTCH = -32000,

        /* Status of the network header: success, and "not found" (no reply body). */
        FcSuccess = SQL_SUCCESS,
        FcNotFound = SQL_NOT_FOUND,
        FcDsnRecvErr = DSN_RECV_ERR,

        /* Server sqlcodes the client tests for. */
        RC_SQL_NODATA = -20100,             /* no long data behind the handle */
        JDBC_ERR_CLOSENOTOPEN = -20101,     /* close of a cursor that is not open */
        DSN_SQL_ERR_NOFN = -20102,          /* procedure or function not found */
    }

    /// <summary>
    /// Network level constants: the SSL option of the connect string and the success status.
    /// </summary>
    static class FcNetConstants
    {
        public const int SSL_OPT_NOSSL = 0;
        public const int SSL_OPT_IFSSL = 1;     /* "ssl:" basic, any certificate */
        public const int SSL_OPT_SSL = 2;       /* "ssl{CN}" certificate checked */
        public const int RC_SUCCESS = 0;
    }

    enum FcAccessMode
    {
        Readwrite = 0,
        Readonly = 1
    }

    enum FcTransFlags
    {
        ABORT = (int)FcConstants.TPE_TRANS_ABORTED      /* transaction marked for abort */
    }

    /// <summary>
    /// The api_type of ExecDirect: 1 update (no result set allowed), 2 query.
    /// </summary>
    static class FcApiType
    {
        public const int EXECUTE_UPDATE_MODE = 1;
        public const int EXECUTE_QUERY_MODE = 2;
    }

    static class TDH_Constants
    {
        public const int NOT_FOUND = 100;       /* sqlcode at end of data */
    }
    /// <summary>
    /// Transport used to exchange request and reply packets with the server.
    /// </summary>
    interface FcSqlNetwork
    {
        /// <summary>
        /// Selects the remote procedure that the next request calls.
        /// </summary>
        void SetProcedureNumber(int ProcedureNumber);

        void SetInterfaceName(String InterfaceName);

        /// <summary>
        /// Sends one packet and fills the second with the reply.
        /// </summary>
        void Rsvp(FcSqlPacket SendPacket, FcSqlPacket ReceivePacket);

        /// <summary>
        /// The flag chooses blocking or non-blocking wait.
        /// </summary>
        void Listen(bool isblocking);

        void SetInterfaceID(int InterfaceID);

        void Cancel();

        /// <summary>
        /// Returns the handle of the underlying network session.
        /// </summary>
        int GetDsnHdl();

        /// <summary>
        /// Close network connection.
        /// </summary>
        void Close();

        /// <summary>
        /// Turns buffering of incoming data on or off.
        /// </summary>
        void SetInputCaching(bool cacheInput);

        /// <summary>
        /// Negotiate the SSL(TLS) session with the target host.
        /// </summary>
        /// <param name="targetHost">Target host for exchange</param>
        /// <param name="level">value from 1 to 4. 
        /// 1: TLS v1.0;
        /// 2: TLS v1.1;
        /// 3: TLS v1.2;
        /// else - unknown.
        /// </param>
        void SslHandshake(string targetHost, int level);
    }

    /// <summary>
    /// The numbers, not the order of declaration, carry the meaning: READ_UNCOMMITTED 0,
    /// READ_COMMITTED 1, REPEATABLE_READ 2, SERIALIZABLE 3, in rising strictness.
    /// </summary>
    public enum FcIsolationLevel
    {
        /// <summary>
        /// Reads can only read committed records. These are records
        /// where the data have been written to the disk and have 
        /// wait for all to commit before 
        /// releasing record write locks. 
        /// </summary>
        READ_COMMITTED = 1,


        /// <summary>
        /// Reads query records that are either committed or being 
        /// modified. In non transaction tables the user can see 
        /// the changes right after the update statement has been
        /// applied.
        /// </summary>
        READ_UNCOMMITTED = 0,

        /// <summary>
        /// While REPEATABLE READ provides greater guarantee of read 
        /// consistency for transactions than either READ COMMITTED 
        /// or READ UNCOMMITTED, it is still possible to have
        /// changes overlap from concurrent transactions.
        /// </summary>
        /// <remarks>
        /// <example>
        /// REPEATABLE READ Isolation
        /// <para>
        ///
        /// Lets assume we have two concurrent transactions, one 
        /// transaction reads a person's name and ID and the other
        /// updates both the name and the ID, the interleaving process
        /// of these transactions might produce the old name with the
        /// new ID.
        /// This has occurred as follows.The initial transaction 
        /// starts a read transaction, before reading the ID, the 
        /// second transaction changes the ID and name and releases the 
        /// write record lock. Then the first transaction completes the 
        /// read of ID. The name read from the first transaction was 
        /// from the old transaction, while the ID was read from the 
        /// modified transaction.
        /// </para>
        /// </example>
        /// </remarks>
        REPEATABLE_READ = 2,

        /// <summary>
        /// Strictest level, value 3.
        /// </summary>
        SERIALIZABLE = 3
    }
}
