namespace TorraTra.VeltalinDb;

/// <summary>
/// Sytem configuration API parameter settings
/// </summary>
public enum SYS_CONFIG
{
	/// <summary>
	/// Members from here to SQL_PORT take implicit values, so FILES is 0 and SQL_PORT is 125.
	/// Inserting or removing a line shifts every later code and moves LAST.
	/// </summary>
	FILES,				// number of logical files
	USERS,				// number
	IDX_MEMORY,			// Mbytes of memory for index cache
	DAT_MEMORY,			// Mbytes of memory for data cache
	TOT_MEMORY,			// unused by server
	USR_MEMORY,			// Mbytes of memory for user heap
	PREIMAGE_FILE,		// use pre-image journal
	PAGE_SIZE,			// disk cluster size in bytes
	COMMIT_DELAY_USEC,	// microseconds server waits before commiting
	LOG_SPACE,			// Mbytes allocated to journals*
	LOG_EVEN,			// first log
	LOG_ODD,			// second log
	START_EVEN,			// reference point in fist log
	START_ODD,			// reference point in second log
	SERVER_DIRECTORY,	// server directory
	LOCAL_DIRECTORY,	// client local working directory
	SERVER_NAME,		// server name
	DUMP,				// copy roucine address
	SQL_DATABASE,		// SQL database name
	KEEP_LOGS,			// retain journal files even when not used
	COMM_PROTOCOL,		// protocol(s) to be supported by server
	MPAGE_CACHE,		// unused by server
	LIST_MEMORY,		// Mbytes allocated to lists
	SORT_MEMORY,		// Mbytes allocated to sorts
	BUFR_MEMORY,		// unused by server
	PREIMAGE_HASH,		// preimage hash table size
	LOCK_HASH,			// lock hash table size
	USR_MEM_RULE,		// memory allocation error handling
	GUEST_MEMORY,		// Mbytes allocated to guest use
	QUERY_MEMORY,		// Mbytes allocated to SQL queries
	TRAN_TIMEOUT,		// seconds before declaring idle transaction orphan
	MAX_DAT_KEY,		// bytes in a data key
	BUFFER_RUNLENGTH,	// unused by server
	SEMAPHORE_BLK,		// wait flag
	SESSION_TIMEOUT,	// how long until an idle session is disconnected
	TASKER_SLEEP,		// server idle timeout
	FILE_HANDLES,		// unused
	MEMORY_MONITOR,		// enable server statistics collection
	TASKER_PC,			// priority to be given to server tasker during page cleaning
	TASKER_SP,			// priority to be given to server tasker in session processing
	TASKER_NP,			// priority to give to server tasker at rest
	NODE_DELAY,			// unused
	DEADLOCK_MONITOR,	// timeout for deadlocks
	NODEQ_MONITOR,		// priority for node queue
	COMMIT_DELAY,		// unused
	CHECKPOINT_MONITOR,	// priority for check point processing
	NODEQ_SEARCH,		// unused
	MAX_KEY_SEG,		// max bytes in a key
	FUNCTION_MONITOR,	// unused
	TASKER_LOOP,		// internal server function pass control
	REQUEST_DELAY,		// unused
	REQUEST_DELTA,		// unused
	MONITOR_9074,		// enable/disable file alloc synchronization events with "Space" in logfile
	MONITOR_9477,		// enable/disable maintanence events
	SKIP_MISSING_FILES,	// what to do if files missing on startup
	TMPNAME_PATH,		// directory for sort, queues and lists
	LOG_EVEN_MIRROR,	// secondary log
	LOG_ODD_MIRROR,		// alternate log
	START_EVEN_MIRROR,	// secondary start
	START_ODD_MIRROR,	// alternate start
	ADMIN_MIRROR,		// where to find secondary data files
	SKIP_MISSING_MIRRORS,// what to do when files cannot be found in mirror files
	COMMENTS,			// unused
	MIRRORS,			// unused
	MONITOR_749X,		// enable periodic file progress events in "Rest" mode
	COMPATIBILITY,		// compatibility options on or off
	DIAGNOSTICS,		// unused
	CONTEXT_HASH,		// estimated number of connections
	GUEST_LOGON,		// enable guest logons
	TRANSACTION_FLUSH,	// suppress log flush during transaction commit
	CHECKPOINT_FLUSH,	// suppress data file flush during check point
	LOCK_MONITOR,		// monitor record locks
	MEMORY_TRACK,		// client memory tracking includes library code
	SUPPRESS_LOG_FLUSH,	// supress immediate transaction mode log flush
	PREIMAGE_DUMP,		// include preimage journal contents with dumps
	RECOVER_MEMLOG,		// recover with in-memory journal
	RECOVER_DETAILS,	// verbose recovery output
	CHECKPOINT_INTERVAL,// trigger check point after specified milliseconds
	RECOVER_SKIPCLEAN,	// skip file- cluster is internal cluster number from 4927 journal events
	SIGNAL_READY,		// wait signal file
	SIGNAL_MIRROR_EVENT,// wait signal file on mirror failure
	CHECKPOINT_IDLE,	// cause check point after idle seconds
	SIGNAL_DOWN,		// shutdown signal file
	FORCE_LOGIDX,		// unused
	CHECKPOINT_PREVIOUS,// try previous check point if latest one is corrupt
	TRAN_HIGH_MARK,		// log threshold in clusters before forcing check point
	CTSTATUS_MASK,		// status monitor event filter
	CTSTATUS_SIZE,		// max size of running status file before wrapping
	MONITOR_MASK,		// default monitor event masks
	RECOVER_FILES,		// list of file pattern to recover
	SYNC_DELAY,			// status monitor write check point interval*
	DIAGNOSTIC_INT,		// unused
	DIAGNOSTIC_STR,		// unused
	MAX_VIRTUAL_FILES,	// max virtual index files
	FIXED_LOG_SIZE,		// enforce fixed journal files
	LANGUAGE,			// message language
	MAX_FILES_PER_USER,	// max files in a file set
	LOG_ENCRYPT,		// encrypt journal contents
	CONSOLE,			// suppress console messages class
	SKIP_MISSING_LOG_MIRRORS,// what to do when journal cannot be found in mirror log files
	CONNECTIONS,		// CTMT
	NULL_STRING,		// unused
	LOGON_FAIL_LIMIT,	// login disable excessive invalid passwords
	LOGON_FAIL_TIME,	// login fail time
	ADMIN_ENCRYPT,		// put secondary data files in encrypted order
	DISK_FULL_LIMIT,	// limit in bytes on data file size
	DISK_FULL_VOLUME,	// limit file size to that of this volume
	SESSCHG_ENABLE,		// all canchagesession() client log in as superuser
	ADMIN_WORD,			// unused
	ADMIN_KEY,			// unused
	SYSLOG,				// enable server software to log selected conditions in syslog
	LOGON_MUST_TIME,	// login must seconds
	BROADCAST_PORT,		// broadcast port
	BROADCAST_DATA,		// broadcast buffer
	BROADCAST_INTERVAL,	// broadcast interval
	LMT_MEMORY,			// unused
	MIRROR_DIRECTORY,	// alternate user data file directory
	CTSRVR_CFG,
	CACHE_LINE,			// maximum size of database key value
	SYSVIEW_WHAT,		// sysview rows produced
	SYSVIEW_WHEN,		// how often to add rows to sysview table
	DEAD_CLIENT_INTERVAL,// seconds before assuming client has disconnected
	SERVER_SDK,			// path to the server SDK
	STARTUP_BLOCK_LOGONS,// block client to to perform scheduled tasks when on startup
	PROCESS_PRIORITY,	// internal process priority
	SQL_PORT,			// SQL Server protocol port id
	/// index             128 indexed only
	LAST,				// used to loop through all parameters
	/// <summary>
	/// Pinned at 128, which leaves 127 unused. The members after it run on implicitly, so TRANPROC
	/// is 129 and SRV_MODEL is 154.
	/// </summary>
	DISKIO_MODEL = 128,	// disk access model: read/write, read/readx/write, readx/write, readx/readx/write
	TRANPROC,			// process structure registry
	RESOURCE,			// resource registry
	CTBATCH,			// directory for batch mode files
	CTSUPER,			// create logfile superblock after each journal roll
	FUTURE1,			// unused
	VARLDATA,			// memory allocation scheme for data coming from client
	VARLKEYS,			// memory allocation scheme for keys coming from client
	PARMFILE,			// unused
	RTREE,				// client memory allocation scheme for spatial operations
	CTS_ISAM,			// ISAM file limitations
	BOUND,				// enforce strict bounds checking
	NOGLOBALS,			// create file names independent of any xtreeud functions
	PROTOTYPE,			// force compilers to complain about wrong type
	PASCALst,			// runs on legacy pascal systems
	PASCAL24,			// 24 byte text string internal format for pascal
	WORD_ORDER,			// word size for string compares
	FUTURE2,			// unused
	UNIFRMAT,			// uniform data file compatibility mode
	LOCLIB,				// client deployment approach: statically or dynamically linked or library server
	ANSI,				// unused
	FILE_SPECS,			// enable TorraTra file specifications
	PATH_SEPARATOR,		// character to use between file path components
	LOGIDX,				// unused
	HISTORY,			// limit history file with preimaging dataset to specifies versions
	CONDIDX,			// list of files that will be conditionally indexed
	SRV_MODEL,			// server threading model

	/// <summary>
	/// These aliases share values with earlier members: UNIFRMATapp is 146 and NOGLOBALSapp is 140.
	/// Enum.ToString and Enum.Parse cannot tell the two names apart.
	/// </summary>
	UNIFRMATapp = UNIFRMAT,
	LOCLIBapp = LOCLIB,
	DISKIO_MODELapp = DISKIO_MODEL,
	BOUNDapp = BOUND,
	NOGLOBALSapp = NOGLOBALS,
	/// <summary>
	/// A fresh run starts at 161 and continues implicitly, so CONDIDXapp is 182, one below
	/// SERIALNBR.
	/// </summary>
	TRANPROCapp = 161,
	RESOURCEapp,
	CTBATCHapp,
	CTSUPERapp,
	FUTURE1app,
	VARLDATAapp,
	VARLKEYSapp,
	PARMFILEapp,
	RTREEapp,
	CTS_ISAMapp,
	THREADapp,
	INIT_CTREEapp,
	PROTOTYPEapp,
	PASCALstapp,
	PASCAL24app,
	WORD_ORDERapp,
	FUTURE2app,
	ANSIapp,
	PATH_SEPARATORapp,
	LOGIDXapp,
	HISTORYapp,
	CONDIDXapp,

	/// read only           183
	SERIALNBR = LAST + 57,	// read-only server serial number
	VERSIONID,			// server version code*
	PORTID,				// port ID
	MAX_CONNECT,		// maximum number of client connections
	/// <summary>
	/// 183 + 9 gives 192, which skips 187 to 191. The members after it run implicitly, so
	/// LOCAL_CONN_ONLY is 228.
	/// </summary>
	MEMORY_USAGE = SERIALNBR + 9,// server heap memory in use
	MEMORY_HIGH,		// server memory high-water mark
	NET_ALLOCS,			// unfreed tasks
	DNODE_QLENGTH,		// dead node queue length
	CHKPNT_QLENGTH,		// check point queue length
	SYSMON_QLENGTH,		// network control queue length
	MONAL1_QLENGTH,		// timer queue length
	MONAL2_QLENGTH,		// maintanence queue length
	LOGONS,				// number of current logons
	NET_LOCKS,			// number of tasks awaiting network responses
	PHYSICAL_FILES,		// number of physical files open
	OPEN_FILES,			// number of files in use
	OPEN_FCBS,			// number of open files
	USER_FILES,			// max open files per logon
	USER_MEMORY,		// memory allocated to client tasks
	LOG_RECORD_LIMIT,	// max size of key portion of preimage images
	FEACHK,				// maintain FE and FEE blocks
	MAX_LOGONS,			// maximum current logons
	MAX_NET_LOCKS,		// maximum network locks
	MAX_PHYSICAL_FILES,	// maximum physical files concurrently open
	MAX_OPEN_FILES,		// maximum logical file handles in use
	MAX_OPEN_FCBS,		// maximum open files
	FLEX_FCBS,			// supports flex files
	SYSLOG_QLENGTH,		// syslog request queue
	RSPACE_QLENGTH,		// unused
	CACHE_PAGES,		// maximum number of data and inex cache pages
	CACHE_PAGES_INUSE,	// number of data and index cache pages currently in use
	CACHE_PAGES_MXUSE,	// maximum number of cache blocks ever used
	CACHE_PAGES_DED,	// dedicated data and index cache block count
	CACHE_PAGES_DEDINUSE,// dedicated data and index cache block count in use
	CACHE_PAGES_DEDMXUSE,// maximum number of index and data cache blocks dedicated
	BUFFER_PAGES,		// unused
	BUFFER_PAGES_INUSE,	// unused
	BUFFER_PAGES_MXUSE,	// unused
	MAX_CLIENT_NODES,	// max individual client node connections
	MAX_CONN_PER_NODE,	// max connections per unique client node
	LOCAL_CONN_ONLY,	// only accept local connections
};
/// <summary>
/// System information selection parameters
/// </summary>
public enum SYS_FILTER
{
	/// <summary>
	/// NONE is 0, which is also the default value of an uninitialised SYS_FILTER.
	/// </summary>
	NONE,				// no action
	READ,				// read value
	WRITE,				// write value
};
/// <summary>
/// Check SQL request message callback
/// </summary>
/// <param name="Message">the SQL statement</param>
/// <param name="Buffer">current user response</param>
/// <param name="MaxCount">space in buffer</param>
/// <param name="tag">user tag</param>
/// <returns></returns>
[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
public delegate CTDBRET SqlImportGetInput(string Message, System.Text.StringBuilder Buffer, int MaxCount, nint tag);
/// <summary>
/// This attribute belongs to SqlImportPrintCallBack below, since attributes bind to the next
/// declaration whatever the doc comment order. A delegate handed to native code must stay
/// referenced for as long as the native side may call it, or the garbage collector can reclaim it.
/// </summary>
[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
/// <summary>
/// Monitor import status callback
/// </summary>
/// <param name="lvl">status message condition</param>
/// <param name="msg">the status message</param>
/// <param name="tag">user tag</param>
/// <returns></returns>
public delegate CTDBRET SqlImportPrintCallBack(int lvl, string msg, nint tag);
/// <summary>
/// Check table exists callback
/// </summary>
/// <param name="mode">creates or drops non-existent tables only</param>
/// <param name="msg">text from import file</param>
/// <param name="def">create definition</param>
/// <param name="extra">unused</param>
/// <returns></returns>
[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
public delegate CTDBRET SqlImportTableCallBack(int mode, string msg, bool def, nint extra);
/// <summary>
/// dictionary table permission settings
/// </summary>
public enum TABLE_PERMS
{ 
	/// <summary>
	/// These are bit values but the enum has no Flags attribute, so combinations print as numbers.
	/// Owner bits use 0x0001 to 0x0010, group bits 0x0020 to 0x0200, world bits 0x0400 to 0x4000,
	/// and the NOPASS bits sit at 0x8000 and above.
	/// </summary>
	O_NONE   =    0x0001,
	O_READ   =    0x0002,
	O_WRITE  =    0x0004,
	O_DEF    =    0x0008,
	O_DELETE =    0x0010,
	/// <summary>
	/// 0x1E is READ, WRITE, DEF and DELETE together (2+4+8+16). It leaves out O_NONE.
	/// </summary>
	O_ALL    =    0x001E,
	O_NOPASS =    0x8000,
	G_NONE   =    0x0020,
	G_READ   =    0x0040,
	G_WRITE  =    0x0080,
	G_DEF    =    0x0100,
	G_DELETE =    0x0200,
	/// <summary>
	/// 0x3C0 is 0x40+0x80+0x100+0x200, so G_NONE is not part of it.
	/// </summary>
	G_ALL    =    0x03C0,
	/// <summary>
	/// 0x10000 needs more than 16 bits, so the value must travel as at least a 32-bit int.
	/// </summary>
	G_NOPASS =   0x10000,
	W_NONE   =    0x0400,
	W_READ   =    0x0800,
	W_WRITE  =    0x1000,
	W_DEF    =    0x2000,
	W_DELETE =    0x4000,
	/// <summary>
	/// 0x7800 is 0x800+0x1000+0x2000+0x4000, so W_NONE is not part of it.
	/// </summary>
	W_ALL    =    0x7800,
	W_NOPASS =  0x20000,
};
/// <summary>
/// SQL table status
/// </summary>
[System.Flags]
public enum TABLE_STATUS
{ 
	/// <summary>
	/// With Flags, a value of zero prints as REBUILD_NONE, and HasFlag(REBUILD_NONE) is always
	/// true.
	/// </summary>
	REBUILD_NONE =  0x0000,
	REBUILD_DODA =  0x0001,
	REBUILD_RESOURCE =  0x0002,
	REBUILD_INDEX = 0x0004,
	REBUILD_ALL =   0x0008,
	REBUILD_FULL =  0x0010, 
};
/// <summary>
/// type of table
/// </summary>
public enum TABLE_TYPE 
{ 
	NONE = 0,
	SESSION_DICT = 1,
	DATABASE_DICT =  (1 << 1),
	/// <summary>
	/// 3 carries both the SESSION_DICT and the DATABASE_DICT bits, so a bitwise test for either one
	/// also matches SQL_CATALOG. Compare these values for equality.
	/// </summary>
	SQL_CATALOG = 3,
	USER = 4, 
};
/// <summary>
/// time formats supported
/// </summary>
public enum TIME_TYPE 
{ 
	/// <summary>
	/// Numbering starts at 1, so a default-initialised TIME_TYPE (0) matches no named format.
	/// </summary>
	HMSP_TIME = 1,
	HMP_TIME, 
	HMS_TIME, 
	HM_TIME, 
	MIL_TIME, 
	HHMSP_TIME, 
	HHMP_TIME, 
	HHMS_TIME, 
	HHM_TIME, 
};
/// <summary>
/// Transaction isolation mode
/// </summary>
public enum TRAN_ISO 
{ 
	/// <summary>
	/// VELTALIN is -1, so the ANSI levels that follow run 0 to 3. READ_UNCOMMITED is therefore also
	/// the default value.
	/// </summary>
	VELTALIN = -1,
	READ_UNCOMMITED,
	READ_COMMITED,
	REPEATABLE_READ,
	SERIALIZABLE, 
};
/// <summary>
/// user parameter settings
/// </summary>
public enum USER_PROF
{ 
	/// <summary>
	/// Each member is a single bit, so settings combine with bitwise OR even though there is no
	/// Flags attribute.
	/// </summary>
	NTKEY = 0x0001,
	SAV_ENV  = 0x0002,
	SQL  = 0x0004,
	SERIAL  = 0x0008, 
	MEMABS  = 0x0010, 
	NDATA  = 0x0020, 
	LOCLIB  = 0x0040, 
	PTHTMP  = 0x0080, 
	CODCNV  = 0x0100, 
	CLRCHK  = 0x0200, 
	CUSTOM  = 0x0400, 
	ENCRYPT = 0x0800,
	ADMSPCL = 0x1000,
	LOGRED  = 0x2000,
	REPLWRT = 0x4000, 
};
/// <summary>
/// A pointer to a CTDBBLOB, the structure defines the BLOB, where size will count
/// the size of the BLOB, allocated is used
/// to define an array of any allocated BLOBs.
/// </summary>
public struct ctdbBLOB 
{ 
	/// <summary>
	/// A struct uses sequential layout by default, and nint is pointer-sized. That makes the struct
	/// 12 bytes in a 32-bit process and 24 in a 64-bit one (4 + 4 padding + 8 + 4 + 4 padding), so
	/// native code must match the process bitness.
	/// </summary>
	public int size; // Size of the blob, in bytes
	/// <summary>
	/// This holds the address of the bytes, not the bytes themselves. Its lifetime and who frees it
	/// are decided outside this struct.
	/// </summary>
	public nint data;// the bytes of the blob itself
	public int allocated; // number of blobs allocated in this array
};
