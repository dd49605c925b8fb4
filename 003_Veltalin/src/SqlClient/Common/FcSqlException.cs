/*
 * Defines an exception for the SQL client that carries a numeric error code, a SQL state string, a
 * reason text and an error position, and maps each known code to its state and message through one
 * static table. The static constructor fills the table once by calling BuildTable, which registers
 * every entry through Add. The FcError constructors then look up the state, and sometimes the
 * message, with GetSQLState and GetErrorMessage, while the FcSqlCA constructor copies all four
 * values from the server's communication area with no table lookup. GetObjectData and the
 * protected constructor save and restore the four instance fields under matching names so the
 * exception survives serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Data.SqlClient;
using System.Collections;


namespace Veltalin.SqlClient.Common
{
    /// <summary>
    /// The exception is serializable through a matched pair: GetObjectData writes the four private
    /// fields and the protected deserialization constructor reads them back. A subclass that adds
    /// fields must extend both members the same way, or those fields come back at their defaults
    /// after a round trip.
    /// </summary>
    [Serializable]
    internal class FcSqlException : Exception
    {
        /// <summary>
        /// Holds the error code as an FcError value. The constructors cast it to int to use it as
        /// the table key, and the Error property returns it unchanged.
        /// </summary>
        private FcError m_error;
        /// <summary>
        /// Holds the SQL state text. It comes from the table for FcError-based construction, which
        /// gives an empty string when the code has no entry. It comes straight from the server for
        /// FcSqlCA construction and stays null for the two simplest constructors.
        /// </summary>
        private string m_SqlState;
        /// <summary>
        /// Backs the Message override. It is null after the parameterless constructor and an empty
        /// string when the FcError constructor meets a code the table does not hold.
        /// </summary>
        private string m_reason;
        /// <summary>
        /// Only the FcSqlCA constructor and deserialization assign this field. Every other
        /// constructor leaves it at the int default of 0, so ErrorPosition reads 0 for them.
        /// </summary>
        private int m_errorPosition;

        /// <summary>
        /// Maps each boxed int error code to an FcErrorObject holding that code's SQL state and
        /// message. It is static, so every instance and every caller in the process shares one
        /// table. It is internal and not readonly, so other code in the assembly can read it, and
        /// the public Add method can still insert entries after start-up.
        /// </summary>
        static internal Hashtable m_ErrorTable;
        /// <summary>
        /// The runtime runs a static constructor once, before the first instance is created or any
        /// static member is used. Because of this, GetSQLState and GetErrorMessage always see the
        /// full table, even on the first exception built. If BuildTable throws, for example on a
        /// repeated key, the type fails to initialise and every later use of it raises
        /// TypeInitializationException.
        /// </summary>
        static FcSqlException()
        {
            // The table must exist before BuildTable runs, because each Add call dereferences
            // m_ErrorTable. Swapping these two lines would throw NullReferenceException inside the
            // static constructor.
            m_ErrorTable = new Hashtable();
            BuildTable();
        }

        /// <summary>
        /// Leaves every field at its default. Message returns null, Error returns the FcError value
        /// for 0, and ErrorPosition returns 0.
        /// </summary>
        public FcSqlException()
        {
        }

        /// <summary>
        /// Sets only the text returned by Message. The SQL state stays null and Error keeps its
        /// default value, so callers cannot tell this exception apart by code.
        /// </summary>
        public FcSqlException(string s)
        {
            m_reason = s;
        }

        /// <summary>
        /// The reason comes from the caller, while the state is looked up from the table by the
        /// integer value of Error, as in the other FcError constructors. For example, with Error
        /// equal to 26046 the state becomes "24000" whatever reason text is passed.
        /// </summary>
        public FcSqlException(string Reason, string SQLState, FcError Error)
        {
            m_reason = Reason;
            m_SqlState = GetSQLState((int)Error);
            m_error = Error;
        }

        /// <summary>
        /// Both the reason and the state come from the table. For example, Error equal to 26003
        /// yields reason "Communication link failure" and state "08S01". A code with no table entry
        /// yields an empty string for both, not null.
        /// </summary>
        public FcSqlException(FcError Error)
        {
            m_reason = GetErrorMessage((int)Error);
            m_SqlState = GetSQLState((int)Error);
            m_error = Error;
        }
        /// <summary>
        /// Behaves like the public three-argument constructor but takes no state argument. The
        /// caller supplies the text and the table supplies the state for Error.
        /// </summary>
        internal FcSqlException(string Reason, FcError Error)
        {
            m_reason = Reason;
            m_SqlState = GetSQLState((int)Error);
            m_error = Error;
        }
        /// <summary>
        /// Copies the server's error details as they are, so the message and state here can differ
        /// from the table's text for the same code. The ErrorCode cast to FcError is not checked
        /// against the table. The sqlca argument must be non-null and its SqlErrd must hold at
        /// least five elements, since index 4 is read. Otherwise the constructor throws before the
        /// exception object is complete.
        /// </summary>
        public FcSqlException(FcSqlCA sqlca)
        {
            m_reason = sqlca.ErrorMessage;
            m_SqlState = sqlca.SqlState;
            m_error = (FcError)sqlca.ErrorCode;
            m_errorPosition = sqlca.SqlErrd[4];
        }

        /// <summary>
        /// Base Exception state is restored first by the base constructor. This constructor then
        /// reads the four fields by the exact names GetObjectData used. Renaming a key in only one
        /// of the two members makes deserialization throw SerializationException for the missing
        /// entry.
        /// </summary>
        protected FcSqlException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // GetValue is given the enum type so the boxed value comes back as FcError and can be
            // cast directly. The string fields use GetString, which returns null when a null was
            // stored.
            m_error = (FcError)info.GetValue("Error", typeof(FcError));
            m_errorPosition = info.GetInt32("ErrorPosition");
            m_reason = info.GetString("Reason");
            m_SqlState = info.GetString("SqlState");
        }

        /// <summary>
        /// The permission attribute makes callers demand the serialization-formatter permission
        /// before this override runs. Under code access security, partially trusted code cannot use
        /// it to pull out the exception's private fields.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The four names written here must match the ones the protected constructor reads.
            // Order does not matter because SerializationInfo looks up entries by name, but
            // spelling and case do.
            info.AddValue("Error", m_error);
            info.AddValue("ErrorPosition", m_errorPosition);
            info.AddValue("Reason", m_reason);
            info.AddValue("SqlState", m_SqlState);
            // Calls the base implementation last so Exception's own data, such as the stack trace,
            // goes into the same SerializationInfo. Leaving it out would lose that data on
            // deserialization.
            base.GetObjectData(info, context);
        }
        /// <summary>
        /// Message is overridden because no constructor passes text to the base Exception
        /// constructor. Without this override, Message would show the framework's generic text
        /// instead of the stored reason.
        /// </summary>
        public override string Message
        {
            get
            {
                return m_reason;
            }
        }
        // this property returns the server error
        public FcError Error
        {
            // Returns the stored code. For FcSqlCA construction this is the server's code as cast.
            // For the FcError constructors it is the caller's value, which may have no entry in
            // the table.
            get
            {
                return m_error;
            }
        }

        /// <summary>
        /// Reads 0 unless the exception came from an FcSqlCA, where it holds the fifth SqlErrd
        /// element, or was deserialized from such an exception.
        /// </summary>
        public int ErrorPosition
        {
            get
            {
                return m_errorPosition;
            }
        }

        /// <summary>
        /// Fills m_ErrorTable once from the static constructor, keyed by code. Each code may appear
        /// only once, because Hashtable.Add throws ArgumentException on an existing key, which
        /// would abort type initialisation. Call order does not affect lookups. Several distinct
        /// codes deliberately share a state string or a message, and the table allows that because
        /// only keys must be unique.
        /// </summary>
        private static void BuildTable()
        {
            // Positive codes in this first block run from 26001 to 26069 and then 26080 to 26091.
            // Codes 26070 through 26079 are not entered, so lookups for them return empty strings.
            Add(26001, "08001", "Unable to connect to data source");
            Add(26002, "08003", "Connection does not exist");
            Add(26003, "08S01", "Communication link failure");
            Add(26004, "08597", "Connect String not specified/incorrect");
            Add(26005, "08808", "Connection to data source timed out");
            // States are stored exactly as written, including lower-case letters such as in this
            // one. GetSQLState hands them back unchanged, so any comparison a caller makes against
            // them depends on case.
            Add(26006, "0850k", "TCP/IP Remote HostName is unknown");
            Add(26007, "08801", "SQL client bind to daemon failed");
            Add(26008, "08802", "SQL client bind to SQL server failed");
            Add(26009, "08803", "SQL Network service entry is not available");
            Add(26010, "08804", "Invalid TCP/IP hostname");
            Add(26011, "08806", "Network error on server");
            Add(26012, "08807", "Invalid protocol");
            Add(26013, "08816", "Invalid host name in connect string");
            Add(26014, "08809", "Duplicate connection name");
            Add(26015, "08810", "No active connection");
            Add(26016, "08812", "Multiple local connections");
            Add(26017, "08813", "Invalid protocol in connect_string");
            Add(26018, "08814", "Exceeding permissible number of connections");
            // Codes 26019 to 26025 cover date, number and time value and string failures. Each has
            // its own state, so callers can tell them apart by state as well as by code.
            Add(26019, "22818", "Invalid date value");
            Add(26020, "22819", "Invalid date string");
            Add(26021, "22820", "Invalid number");
            Add(26022, "22821", "Invalid number string");
            Add(26023, "22822", "Invalid time value");
            Add(26024, "22523", "Invalid time string");
            Add(26025, "22007", "Invalid time stamp string");
            // This state begins with a lower-case letter, while the later entry 26043 uses an
            // upper-case one. Both strings are kept verbatim and are separate values.
            Add(26026, "s0501", "SQL internal error");
            Add(26027, "s0502", "Memory allocation failure");
            Add(26028, "22509", "Inconsistent types");
            Add(26029, "22515", "Missing input parameters");
            // Message texts are returned word for word by GetErrorMessage and become Message for
            // FcError-based construction. Changing a string here changes what users see for that
            // code everywhere.
            Add(26030, "0a000", "Sorry operation not yet implemented");
            Add(26031, "24538", "Executing select statement");
            Add(26032, "24539", "Cursor not closed");
            Add(26033, "24540", "Open for non select statement");
            Add(26034, "22553", "Overflow error");
            Add(26035, "08555", "Database not specified or improperly specified");
            Add(26036, "08556", "Database not specified or Database not started");
            Add(26037, "22562", "Input parameter size too high");
            Add(26038, "26000", "Invalid statement type");
            // Wrong parameter count has a state of its own, separate from the parameter-related
            // entries 26029 and 26060. Each of those three codes therefore gives a different
            // state.
            Add(26039, "07001", "Wrong number of parameters");
            Add(26040, "2250x", "Numeric value out of range");
            Add(26041, "2250y", "Data truncated");
            Add(26042, "22800", "Remote procedure call error");
            // The same message text as 26027 but with a different state. A caller that must tell
            // the two failures apart has to use the code or the state, not the message.
            Add(26043, "S1001", "Memory allocation failure");
            Add(26044, "S1109", "Invalid Cursor position");
            Add(26045, "S1010", "Function sequence error");
            Add(26046, "24000", "Invalid cursor state");
            Add(26047, "S1106", "Fetch type out of range");
            Add(26048, "S1107", "Row value out of range");
            Add(26049, "S1002", "Invalid column number");
            Add(26050, "S1C00", "Driver not capable");
            Add(26051, "S1T00", "Timeout expired");
            Add(26052, "S1090", "Invalid string or buffer length");
            Add(26053, "34000", "Invalid cursor name");
            Add(26054, "3C000", "Duplicate cursor name");
            // Codes 26055 and 26061 share both state "S1009" and message "Invalid argument value".
            // Both Add calls succeed because their keys differ, and a lookup of either code
            // returns the same pair.
            Add(26055, "S1009", "Invalid argument value");
            Add(26056, "S1004", "SQL data type out of range");
            Add(26057, "S1008", "Operation canceled");
            Add(26058, "S1094", "Invalid scale value");
            Add(26059, "S1104", "Invalid precision value");
            Add(26060, "S1093", "Invalid parameter number");
            // A second entry with the same state and text as 26055. Only the integer code
            // distinguishes the two.
            Add(26061, "S1009", "Invalid argument value");
            Add(26062, "08004", "Data source rejected establishment of connection");
            Add(26063, "S1000", "General error");
            Add(26064, "01002", "Disconnect error");
            Add(26065, "IM001", "Driver does not support this function");
            Add(26066, "IM002", "No default driver specified");
            Add(26067, "IM003", "Specified driver could not be loaded");
            Add(26068, "S1015", "No cursor name available");
            Add(26069, "07006", "Restricted data type attribute violation");

            // Codes 26084 to 26087 are added before 26080 to 26083. Hashtable lookups ignore
            // insertion order, so this placement has no effect on results.
            Add(26084, "24541", "Batch must be either executed or cleared");
            // The limit of 500 appears only in the message text. Nothing in this class counts or
            // enforces it.
            Add(26085, "24542", "Batch update does not support more than 500 sets of parameter values");
            Add(26086, "24543", "Error occurred in batching - values of all parameters not supplied");
            Add(26087, "08817", "Connection failed - permission denied for creation of thread");
            // These four codes share the state string "ISO 9075", which is longer than the short
            // states used elsewhere and contains a space. GetSQLState returns it unchanged for
            // each of 26080 to 26083.
            Add(26080, "ISO 9075", "Database name exceeded the maximum length");
            Add(26081, "ISO 9075", "User name exceeded the maximum length");
            Add(26082, "ISO 9075", "Password exceeded the maximum length");
            Add(26083, "ISO 9075", "Database options exceeded the maximum length");
            // Codes 26088 to 26091 share a "P000" prefix in their states, numbered 1 to 4 in code
            // order.
            Add(26088, "P0001", "Invalid Position");
            Add(26089, "P0002", "Invalid Length");
            Add(26090, "P0003", "Invalid Offset");
            Add(26091, "P0004", "Unsupported Operation");


            // NETWORK ERROR MESSAGES 
            Add(-30011, "k0k02", "memory allocation failure");
            // Network codes are negative and sit in the -30xxx range. This entry's state "k0k02"
            // is also used by -30011, so a state-only check cannot tell invalid-handle failures
            // from that memory allocation failure.
            Add(-30002, "k0k02", "invalid network handle");
            Add(-30003, "k0k03", "invalid sqlnetwork INTERFACE");
            Add(-30004, "k0k04", "invalid sqlnetwork INTERFACE procedure");
            Add(-30005, "k0k05", "INTERFACE is already attached");
            Add(-30006, "k0k06", "INTERFACE entry not found");
            Add(-30007, "k0k07", "INTERFACE is already registered");
            Add(-30008, "k0k08", "mismatch in pkt header size and argument size");
            Add(-30009, "k0k09", "invalid server id");
            Add(-30010, "k0k10", "reply does not match the request");
            // The network codes jump from -30011 to -30031 and later to -30051 and -30061. Codes
            // in the gaps have no entry and resolve to empty strings.
            Add(-30031, "k0k11", "error in transmission of packet");
            Add(-30032, "k0k12", "error in reception of packet");
            Add(-30033, "k0k13", "no packet received");
            Add(-30034, "k0k14", "connection reset");
            Add(-30051, "k0k15", "network handle is inprocess handle");
            Add(-30061, "k0k16", "could not connect to sql network daemon");
            Add(-30062, "k0k17", "error in number of arguments");
            Add(-30063, "k0k18", "requested INTERFACE not registered");
            Add(-30064, "k0k19", "invalid INTERFACE procedure id");
            Add(-30065, "k0k20", "requested server executable not found");
            Add(-30066, "k0k21", "invalid configuration information");
            Add(-30067, "k0k22", "INTERFACE not supported");
            Add(-30091, "k0k23", "invalid service name");
            Add(-30092, "k0k24", "invalid host");
            Add(-30093, "k0k25", "error in tcp/ip accept call");
            Add(-30094, "k0k26", "error in tcp/ip connect call");
            Add(-30095, "k0k27", "error in tcp/ip bind call");
            Add(-30096, "k0k28", "error in creating socket");
            Add(-30097, "k0k29", "error in setting socket option");
            // Marshaling and unmarshaling errors, -30099 and -30100, both reuse state "k0k08",
            // which -30008 also uses. Three different failures therefore report the same state.
            Add(-30099, "k0k08", "error in marshaling");
            Add(-30100, "k0k08", "error in unmarshaling");
            Add(-30101, "k0k30", "interrupt occured");
            // Codes -30101 to -30103 complete the network block. The next block starts at -17001
            // in a separate numbering range.
            Add(-30102, "k0k31", "Client/Server not WideChar Compatible");
            Add(-30103, "k0k32", "Socket Timed out");

            // INTREE & API ERROR MESSAGES 
            Add(-17001, "00001", "General error");
            // In this block the state is the code's distance from -17000, padded to five digits.
            // For example, -17002 gives "00002" and -17420 gives "00420". The %s in this message
            // is returned literally, because GetErrorMessage does no formatting and the
            // constructors store the text as is.
            Add(-17002, "00002", "Key value already exists in index %s");
            Add(-17003, "00003", "Could not delete since pntr's don't match");
            Add(-17004, "00004", "Could not find key to delete");
            Add(-17005, "00005", "Cannot call delete w/o verification with duplicate keys");
            Add(-17006, "00006", "c-tree(...) jump table error");
            Add(-17007, "00007", "Terminate user");
            Add(-17008, "00008", "File open failed due to conflicting file access modes (exclusive/shared)");
            Add(-17009, "00009", "File open or create failed due to device access error");
            Add(-17010, "00010", "INTREE parameters require too much space");
            Add(-17011, "00011", "Bad INTREE parameters");
            Add(-17012, "00012", "Could not open file - not there or locked");
            // Messages that describe file-level states, such as an unknown type or a corrupt file,
            // are plain text only. The code and state are what a caller can branch on.
            Add(-17013, "00013", "Unknown file type");
            Add(-17014, "00014", "File corrupt at open");
            Add(-17015, "00015", "File has been compacted");
            Add(-17016, "00016", "Could not create index file");
            Add(-17017, "00017", "Could not create data file");
            Add(-17018, "00018", "Tried to create existing index file");
            Add(-17019, "00019", "Tried to create existing data file");
            Add(-17020, "00020", "Key length too large for node size");
            Add(-17021, "00021", "Record length too small");
            Add(-17022, "00022", "File number out of range");
            Add(-17023, "00023", "Illegal index member info");
            Add(-17024, "00024", "Could not close file");
            Add(-17025, "00025", "Bad link in deleted node list. REBUILD");
            Add(-17026, "00026", "File number not active");
            Add(-17027, "00027", "drn before beginning of data records");
            Add(-17028, "00028", "Zero drn in ADDKEY");
            Add(-17029, "00029", "Zero drn in data file routine");
            Add(-17030, "00030", "drn exceeds logical end of file");
            Add(-17031, "00031", "Flag not set on record in delete chain");
            Add(-17032, "00032", "Attempt to delete record twice in a row");
            Add(-17033, "00033", "Attempt to use NULL ptr in read/write");
            Add(-17034, "00034", "Predecessor repeat attempts exhausted");
            // Some messages tell the reader to check a separate status value. That value is not
            // carried by this exception, whose only extra number is ErrorPosition.
            Add(-17035, "00035", "Seek error - check sysiocod value ");
            Add(-17036, "00036", "Read error - check sysiocod error ");
            Add(-17037, "00037", "Write error - check sysiocod error");
            Add(-17038, "00038", "Could not convert virtual open to actual");
            Add(-17039, "00039", "No more records availble");
            Add(-17040, "00040", "Index node size too large");
            Add(-17041, "00041", "Could not unlock data record");
            Add(-17042, "00042", "Could not obtain data record lock");
            Add(-17043, "00043", "Version incompatibility");
            Add(-17044, "00044", "Data file serial number overflow");
            Add(-17045, "00045", "Key length exceeds MAXLEN parameter");
            Add(-17046, "00046", "File number already in use");
            Add(-17047, "00047", "c-tree has not been initialized");
            Add(-17048, "00048", "Operation incompatible with type of file");
            Add(-17049, "00049", "Could not save file");
            Add(-17050, "00050", "Could not lock node");
            Add(-17051, "00051", "Could not unlock node");
            Add(-17052, "00052", "Variable length keys disabled OR invalid key type");
            Add(-17053, "00053", "File mode inconsistent with c-tree config ");
            Add(-17054, "00054", "Attempt to write a read only file");
            Add(-17055, "00055", "File deletion failed");
            Add(-17056, "00056", "File must be opened exclusive for delete");
            Add(-17057, "00057", "Proper lock is not held (CHECKLOCK/READ)");
            // This message and the next one include guidance text after the description. Both are
            // returned in full as the exception message.
            Add(-17058, "00058", "LOADKEY called with incorrect key number. You cannot continue");
            Add(-17059, "00059", "LOADKEY called with key out of order You may skip this key & continue");
            Add(-17060, "00060", "Percent out of range");
            Add(-17061, "00061", "NULL fcb detected during I/O");
            Add(-17062, "00062", "File must be opened exclusively");
            Add(-17063, "00063", "Start file / log file serial number error");
            Add(-17064, "00064", "Checkpoint past end of log file");
            Add(-17065, "00065", "Not enough memory during tran processing");
            Add(-17066, "00066", "Log file entry failed to find checkpoint");
            Add(-17067, "00067", "Could not rename file");
            Add(-17068, "00068", "Could not allocate memory for control list");
            Add(-17069, "00069", "Node does not belong to index");
            Add(-17070, "00070", "Transaction already pending");
            Add(-17071, "00071", "No active transaction");
            Add(-17072, "00072", "No space for shadow buffer");
            Add(-17073, "00073", "LOGFIL encountered during shadow only");
            Add(-17074, "00074", "Recovery - two active tran for user");
            Add(-17075, "00075", "Recovery - bad tran owner");
            Add(-17076, "00076", "Recovery - bad tran type");
            Add(-17077, "00077", "Recovery - file name too long");
            Add(-17078, "00078", "Transaction abandoned - too many log extents or dynamic dump wait exhausted");
            Add(-17079, "00079", "Could not log file opn/cre/cls/del");
            Add(-17080, "00080", "NULL target or bad keyno");
            Add(-17081, "00081", "Transaction allocation error");
            Add(-17082, "00082", "User allocation error");
            Add(-17083, "00083", "ISAM allocation error");
            Add(-17084, "00084", "Maximum users exceeded");
            Add(-17085, "00085", "Reduce lock to read lock after update");
            Add(-17086, "00086", "Dead lock detected");
            Add(-17087, "00087", "System not quiet - files in use");
            Add(-17088, "00088", "Linked list memory allocation error");
            Add(-17089, "00089", "Memory allocation during tran processing");
            Add(-17090, "00090", "Could not create queue");
            Add(-17091, "00091", "Queue write error");
            Add(-17092, "00092", "Queue memory error during write");
            Add(-17093, "00093", "Queue read error");
            Add(-17094, "00094", "Pending error - cannot save or commit tran");
            Add(-17095, "00095", "Could not start task");
            Add(-17096, "00096", "Start-file/log open error");
            Add(-17097, "00097", "Bad user handle");
            Add(-17098, "00098", "Bad transaction mode");
            Add(-17099, "00099", "Transaction type / filmod conflict");
            // The entries around -17100 to -17124 concern ISAM parameter files and positioning.
            // Their states follow the same distance-from-minus-17000 pattern, so -17108 maps to
            // "00108".
            Add(-17100, "00100", "No current record for isam datno");
            Add(-17101, "00101", "Could not find isam keyno request");
            Add(-17102, "00102", "Could not open ISAM parameter file");
            Add(-17103, "00103", "Could not read first 5 parameters in ISAM parameter file");
            Add(-17104, "00104", "Too many files in ISAM parameter file");
            Add(-17105, "00105", "Could noy undo ISAM update. Rebuild Files");
            Add(-17106, "00106", "Could not read data file record in ISAM parameter file");
            Add(-17107, "00107", "Too many keys for data file in ISAM parameter file");
            Add(-17108, "00108", "Incorrect keyno for index member in parameter file");
            Add(-17109, "00109", "Too many key segments defined in ISAM parameter file");
            Add(-17110, "00110", "Could not read segment record in ISAM parameter file");
            Add(-17111, "00111", "Could not read index file record in ISAM parameter file");
            Add(-17112, "00112", "LKISAM(ENABLE) found pending locks");
            Add(-17113, "00113", "No memory for user lock table");
            Add(-17114, "00114", "1st byte of data record equals delete flag or bad variable length record mark");
            Add(-17115, "00115", "Key segments do not match key length");
            Add(-17116, "00116", "Bad mode parameter");
            Add(-17117, "00117", "Could not read index member record");
            Add(-17118, "00118", "NXTSET called before FRSSET for keyno");
            Add(-17119, "00119", "FRSSET called for index with wrong keytyp");
            Add(-17120, "00120", "Data record length exceeds rebuild max");
            Add(-17121, "00121", "Tried to update data with ctISAMKBUFhdr on");
            Add(-17122, "00122", "Attempt to change fixed vs variable len");
            Add(-17123, "00123", "Var length header has bad record mark");
            Add(-17124, "00124", "# of indices does not match (OPNIFIL)");
            Add(-17125, "00125", "c-tree already initialized");
            Add(-17126, "00126", "Bad directory path get");
            Add(-17127, "00127", "Could not send request");
            Add(-17128, "00128", "Could not receive answer");
            Add(-17129, "00129", "c-tree not initialized");
            Add(-17130, "00130", "Null file name pointer in OPNFIL");
            Add(-17131, "00131", "File name length exceeds msg size");
            Add(-17132, "00132", "No room for application message buffer");
            Add(-17133, "00133", "Server is not active");
            Add(-17134, "00134", "Could not get servers message id");
            Add(-17135, "00135", "Could not allocate application id");
            Add(-17136, "00136", "Could not get application msg status");
            Add(-17137, "00137", "Could not set message appl msg size");
            Add(-17138, "00138", "Could not get rid of application msg");
            Add(-17139, "00139", "Badly formed file name");
            Add(-17140, "00140", "Variable record length too long");
            Add(-17141, "00141", "Required message size exceeds maximum");
            Add(-17142, "00142", "Application MAXLEN > server's MAXLEN");
            Add(-17143, "00143", "Communications handler not installed");
            Add(-17144, "00144", "Application could not id output queue");
            Add(-17145, "00145", "Could not find COMM software");
            Add(-17146, "00146", "Could not update free space info");
            Add(-17147, "00147", "Space to be reused is not marked deleted");
            Add(-17148, "00148", "WRTVREC cannot fit record at recbyt");
            Add(-17149, "00149", "Varlen less than minimum in ADDVREC");
            Add(-17150, "00150", "Server is shutting down");
            Add(-17151, "00151", "Could not shut down. transactions pending");
            Add(-17152, "00152", "Could not extend logfile");
            Add(-17153, "00153", "Buffer too small");
            Add(-17154, "00154", "Zero length record in REDVREC");
            Add(-17155, "00155", "Native system failure");
            // The code after this one is -17158. Code -17157 has no entry, so GetErrorMessage and
            // GetSQLState return empty strings for it.
            Add(-17156, "00156", "timeout error");
            Add(-17158, "00158", "REDVREC record not marked active");
            Add(-17159, "00159", "Zero recbyt value");
            Add(-17160, "00160", "Multi-user interference - index information updated by the time user got to actual data record");
            Add(-17161, "00161", "User appears inactive");
            Add(-17162, "00162", "Server has gone away");
            Add(-17163, "00163", "No more room in server lock table");
            Add(-17164, "00164", "File number out of range");
            Add(-17165, "00165", "No file control block available");
            Add(-17166, "00166", "No more ct file control blocks in server");
            Add(-17167, "00167", "Could not read request");
            Add(-17168, "00168", "Could not send answer");
            Add(-17169, "00169", "Create file already opened (in recovery)");
            Add(-17170, "00170", "Bad function number");
            Add(-17171, "00171", "Application msg size exceeds server size");
            Add(-17172, "00172", "Could not allocate server msg buffer");
            Add(-17173, "00173", "Could not identify server");
            Add(-17174, "00174", "Could not get server message id");
            Add(-17175, "00175", "Server could not allocate user msg area");
            Add(-17176, "00176", "Could not get server msg status");
            Add(-17177, "00177", "Could not set message server msg size");
            Add(-17178, "00178", "Unexpected file# assigned to [si] in rcv");
            Add(-17179, "00179", "Server is at full user capacity");
            Add(-17180, "00180", "Could not read symbolic key name");
            Add(-17181, "00181", "Could not get mem for key symb name");
            Add(-17182, "00182", "No room for sort key. increase MAXFIL");
            Add(-17183, "00183", "Could not read file field number values");
            Add(-17184, "00184", "Attempt to reallocate set space");
            Add(-17185, "00185", "Not enough memory for addt'l sets-batches");
            Add(-17186, "00186", "Set number out of range");
            Add(-17187, "00187", "Null buffer in rtread.c");
            Add(-17188, "00188", "Null target buffer in rtread.c");
            Add(-17189, "00189", "Join_to skip");
            Add(-17190, "00190", "Join_to error");
            Add(-17191, "00191", "Join_to null fill");
            Add(-17192, "00192", "Detail_for skip");
            Add(-17193, "00193", "Detail_for error");
            Add(-17194, "00194", "Detail_for null fill");
            Add(-17195, "00195", "Could not get mem for dat symb name");
            Add(-17196, "00196", "Exceeded RETRY_LIMIT in RTREAD.C");
            Add(-17197, "00197", "Could net get memory for ifil block");
            Add(-17198, "00198", "Improper ifil block");
            Add(-17199, "00199", "Schema not defined for data file");
            // Numbering jumps from -17199 to -17400. Codes -17200 to -17369 and -17371 to -17399
            // are not in the table and resolve to empty strings.
            Add(-17400, "00400", "Resource already enabled");
            Add(-17401, "00401", "Resources not enabled");
            Add(-17402, "00402", "File must be exclusive to enable res");
            Add(-17403, "00403", "Empty resource id");
            Add(-17404, "00404", "Output buffer to small");
            Add(-17405, "00405", "Resource id already added");
            Add(-17406, "00406", "Bad resource search mode");
            Add(-17407, "00407", "Attempt to get non-resource info");
            Add(-17408, "00408", "Resource not found");
            Add(-17409, "00409", "Not in use");
            Add(-17410, "00410", "User not active");
            Add(-17411, "00411", "Not a superfile");
            Add(-17412, "00412", "WRL to WXL commit promote pending(CIL)");
            Add(-17413, "00413", "Superfile host not opened");
            Add(-17414, "00414", "Cannot nest superfiles");
            Add(-17415, "00415", "Illegal ADDKEY to superfile");
            Add(-17416, "00416", "Illegal DELBLD to superfile");
            Add(-17417, "00417", "Cache page size error");
            Add(-17418, "00418", "Max name inconsistency");
            Add(-17419, "00419", "Host superfile does not support recovery");
            // Like -17002, this message keeps a literal %s placeholder, because nothing in this
            // class substitutes a value into it.
            Add(-17420, "00420", "Key update with pending transaction on index %s");
            Add(-17421, "00421", "Filter not supported yet");
            Add(-17422, "00422", "Other functions not sup");
            Add(-17423, "00423", "Incomplete");
            Add(-17424, "00424", "Add list err");
            Add(-17425, "00425", "Batch in progress");
            Add(-17426, "00426", "No batch active");
            Add(-17427, "00427", "Status info already returned");
            Add(-17428, "00428", "No more info, batch cancelled");
            Add(-17429, "00429", "Bufsiz too small for record");
            Add(-17430, "00430", "Request is empty or inconsistent");
            Add(-17431, "00431", "Aggregate/serialization lock denied");
            Add(-17432, "00432", "Fixed length string requires len in DODA");
            Add(-17433, "00433", "Segment def inconsistent with schema");
            Add(-17434, "00434", "Very long def block not supported");
            Add(-17435, "00435", "File def memory error");
            Add(-17436, "00436", "Bad def number");
            Add(-17437, "00437", "defptr NULL during GETDEFBLK");
            Add(-17438, "00438", "Requested def blk is empty");
            Add(-17439, "00439", "No conversion routine for Definition Block");
            Add(-17440, "00440", "Dynamic dump already in progress");
            Add(-17441, "00441", "No memory for dynamic dump file buffer");
            Add(-17442, "00442", "One or more files not available for dump");
            Add(-17443, "00443", "File length discrepancy");
            Add(-17444, "00444", "Could not create file during dump rcv");
            Add(-17445, "00445", "Not enough data to assemble key value");
            Add(-17446, "00446", "Bad mode - parameter out of range");
            Add(-17447, "00447", "Only the file's owner can perform op");
            Add(-17448, "00448", "Permission to set file definition denied");
            Add(-17449, "00449", "ADMIN has opened file. Cannot delete file");
            Add(-17450, "00450", "Invalid user id");
            Add(-17451, "00451", "Invalid password");
            Add(-17452, "00452", "Server could not process user/acct info");
            Add(-17453, "00453", "No such server");
            Add(-17454, "00454", "Service not supported");
            Add(-17455, "00455", "User does not belong to group");
            Add(-17456, "00456", "Group access denied");
            Add(-17457, "00457", "File password invalid");
            Add(-17458, "00458", "Write permission not granted");
            Add(-17459, "00459", "File delete permission denied");
            Add(-17460, "00460", "Resource not enabled");
            Add(-17461, "00461", "Bad permission flag");
            Add(-17462, "00462", "No directory found in superfile");
            Add(-17463, "00463", "File id uniqueness error");
            Add(-17464, "00464", "ISAM level logon not performed");
            Add(-17465, "00465", "Incremental Index - dnumidx < 1");
            Add(-17466, "00466", "Incremental Index - dfilno not a ISAM file");
            Add(-17467, "00467", "Incremental Index - aidxnam NULL for 1st");
            Add(-17468, "00468", "Incremental Index - active tran not allowed");
            Add(-17469, "00469", "Negative I/O request");
            Add(-17470, "00470", "Guest logons disabled");
            // This entry sits among the -174xx codes but has code -17370 and state "00370". Its
            // position in the list has no effect on lookup. Its message refers to further sort
            // errors, and those are entered as their own codes from -17471 onward.
            Add(-17370, "00370", "Sort base - errors + 101 thru 126 see CTSORT.C or CTERRC.H for error listing");
            Add(-17471, "00471", "error deleting sortwork file");
            Add(-17472, "00472", "error creating unique name");
            Add(-17473, "00473", "error opening first dummy file");
            Add(-17474, "00474", "too few handles available min 3");
            Add(-17475, "00475", "error closing dummy file");
            Add(-17476, "00476", "error unlinking dummy file");
            Add(-17477, "00477", "error getting first data area");
            Add(-17478, "00478", "sinit phase not previously performed-srelease");
            Add(-17479, "00479", "sreturn phase already started");
            Add(-17480, "00480", "no records in data buffers");
            Add(-17481, "00481", "sint phase not previously performed-sreturn");
            Add(-17482, "00482", "not enough memory");
            Add(-17483, "00483", "no valid record pointers in merge buffers");
            Add(-17484, "00484", "error opening sortwork file");
            Add(-17485, "00485", "error creating sortwork.00x file");
            Add(-17486, "00486", "no records fit in output buffer");
            Add(-17487, "00487", "error reading sortwork file");
            Add(-17488, "00488", "bytes in buf <> merge buf size");
            Add(-17489, "00489", "error adjusting file pointer");
            Add(-17490, "00490", "error closing sortwork.00x");
            Add(-17491, "00491", "error closing sortwork file");
            Add(-17492, "00492", "error deleting sortwork file");
            Add(-17493, "00493", "error renaming sortwork.00x");
            Add(-17494, "00494", "error closing output file");
            Add(-17495, "00495", "error creating output file");
            Add(-17496, "00496", "insufficient disk space");
            // Code -17497 has no entry, so the sort errors end at -17496 and the next entry is
            // -17498.
            Add(-17498, "00498", "Old log file found during log create");
            Add(-17499, "00499", "Mismatch between recv log & file id");
            Add(-17500, "00500", "Server could not init SQL engine");
            Add(-17501, "00501", "Could not init SQL for a user");
            Add(-17502, "00502", "Could not access SQL master info");
            Add(-17503, "00503", "Could not continue SQL request");
            Add(-17504, "00504", "Server does not support SQL");
            Add(-17505, "00505", "User profile does not enable SQL");
            Add(-17506, "00506", "Could open save-restore file");
            Add(-17507, "00507", "Could not process save-restore file");
            Add(-17508, "00508", "Save restore inconsistency");
            Add(-17509, "00509", "Duplicate server");
            Add(-17510, "00510", "Active chkpnt at start of roll-forward");
            Add(-17511, "00511", "Index nodes form illegal loop - rebuild");
            Add(-17512, "00512", "Data file loop detected");
            Add(-17513, "00513", "FPUTFGET does not support CTSBLDX ()");
            Add(-17514, "00514", "Queue has been closed");
            Add(-17515, "00515", "Cannot convert old IFIL structure");
            Add(-17516, "00516", "ctNOGLOBALS not allocated");
            Add(-17517, "00517", "'regid' is not registered");
            Add(-17518, "00518", "'regid' is already registered");
            Add(-17519, "00519", "index logical EOF error");
            Add(-17520, "00520", "Attempt to update index with inconsistent tran#");
            Add(-17521, "00521", "Could not allocate memory for the streettalk login message buffer");
            Add(-17522, "00522", "Userid in INTISAM does not match current login id");
            // Codes -17523 to -17526 are not entered. The block resumes at -17527 with the same
            // state pattern, giving "00527".
            Add(-17527, "00527", "index must be rebuilt - see CTSTATUS.FCS");
            Add(-17528, "00528", "key segment length error");
            Add(-17529, "00529", "system checkpoints terminated");
            Add(-17530, "00530", "client does not match server");
            Add(-17531, "00531", "index reorg entry error");
            Add(-17532, "00532", "TRANSAV called with AUTOSAVE on");
            Add(-17533, "00533", "file header high-water-mark overflow");
            Add(-17534, "00534", "transaction # overflow");
            Add(-17535, "00535", "veltalin not registered. Call REGCTREE");
            Add(-17536, "00536", "only automatic REGCTREEs allowed");
            Add(-17538, "00538", "client-side bad function array type");
            Add(-17539, "00539", "sysiocod when file does not appear to contain any valid information");
            Add(-17540, "00540", "null parameter");
            // Codes -17541 to -17563 cover transaction log writes, mirror files and dynamic dumps.
            // Codes -17553 and -17554 are skipped.
            Add(-17541, "00541", "transaction log cannot be written");
            Add(-17542, "00542", "could not create mirror file");
            Add(-17543, "00543", "could not open mirror file");
            Add(-17544, "00544", "could not close mirror file");
            Add(-17545, "00545", "could not delete mirror file");
            Add(-17546, "00546", "could not write to mirror file");
            Add(-17547, "00547", "could not save mirror file");
            Add(-17548, "00548", "could not read from mirror");
            Add(-17549, "00549", "mismatch between mirror headers");
            Add(-17550, "00550", "attempt to open primary w/o mirror");
            Add(-17551, "00551", "file already opened without mirror");
            Add(-17552, "00552", "segmented file cannot be mirrored ");
            Add(-17555, "00555", "could not read primary, switching ");
            Add(-17556, "00556", "could not write primary, switching");
            Add(-17557, "00557", "could not write mirror,suspend mir");
            Add(-17558, "00558", "could not save primary, switching ");
            Add(-17559, "00559", "could not save mirror, suspend mir");
            Add(-17560, "00560", "only one of each monitor at a time");
            // The SYSMON entries describe dump start and end events, yet they are ordinary table
            // entries. An exception built from these codes reports them like any other error.
            Add(-17561, "00561", "SYSMON - dynamic dump begins");
            Add(-17562, "00562", "SYSMON - dynamic dump ends");
            Add(-17563, "00563", "SYSMON - dynamic dump ends (errors)");
            // Codes -17570 to -17576 name combinations of the same three conditions, one message
            // per combination. The table holds each combination as a separate code, not as
            // combinable flags.
            Add(-17570, "00570", "incomplete compression");
            Add(-17571, "00571", "index rebuild required");
            Add(-17572, "00572", "incomplete compression & index rebuild required");
            Add(-17573, "00573", "primary/mirror out-of-sync. Copy good file over bad");
            Add(-17574, "00574", "incomplete compression & primary/mirror out-of-sync");
            Add(-17575, "00575", "index rebuild required & primary/mirror out-of-sync");
            Add(-17576, "00576", "incomplete compression & index rebuild required & primary/mirror out-of-sync");
            Add(-17577, "00577", "update refused during protected dmp");
            Add(-17579, "00579", "logon interval error");
            Add(-17580, "00580", "could not perform file security op");
            Add(-17581, "00581", "group does not exist");
            Add(-17582, "00582", "key length too small");
            Add(-17583, "00583", "file extension exceeds diskfull limit");
            Add(-17584, "00584", "exceeded failed logon limit");
            Add(-17585, "00585", "logon date exception");
            Add(-17586, "00586", "diff file name, matching file ID");
            Add(-17587, "00587", "close/delete deferred - pending tran");
            Add(-17588, "00588", "attempt to close or delete file with pending (active) tran");
            Add(-17589, "00589", "member of ADMIN group required");
            Add(-17590, "00590", "could not find ISAM context ID");
            Add(-17591, "00591", "old context ID. Call CLSICON()");
            Add(-17592, "00592", "context ID exists");
            Add(-17593, "00593", "non ADMIN user blocked from log on");
            Add(-17595, "00595", "varlen too small in PUTCRES");
            Add(-17596, "00596", "missing information");
            Add(-17597, "00597", "could not initialize expression");
            Add(-17598, "00598", "could not evalutate condtional exp");
            Add(-17599, "00599", "dynamic dump extent error");
            Add(-17600, "00600", "no more client threads");
            Add(-17601, "00601", "ctVERIFY detected problems with idx");
            Add(-17602, "00602", "no memory for system lock table");
            Add(-17603, "00603", "could not allocate FCB");
            Add(-17604, "00604", "could not increase user files");
            // Codes -17578 and -17594 are skipped near here, while -17595 onward continues the
            // sequence.
            Add(-17605, "00605", "records with bad (all FF) serial #s");
            Add(-17606, "00606", "could not handle file encoding");
            Add(-17607, "00607", "recovery could not enable encoding");
            Add(-17608, "00608", "IIDX attributes do not match file ");
            Add(-17609, "00609", "one-use temp password failure ");
            Add(-17610, "00610", "CTHIST targetNULL ");
            Add(-17611, "00611", "CTHIST could not access log ");
            Add(-17612, "00612", "CTHIST must be called with ctHISTfirst");
            Add(-17613, "00613", "CTHIST can only access data or index ");
            Add(-17614, "00614", "no valid ISAM map from index to data ");
            Add(-17615, "00615", "cannot get index info from data filno");
            Add(-17616, "00616", "CTHIST cannot be called during a tran");
            Add(-17617, "00617", "did not find target ");
            Add(-17618, "00618", "log scan terminated - EOF or bad entry");
            Add(-17619, "00619", "CTHIST on data file - zero recbyt");
            Add(-17620, "00620", "bufsiz too small ");
            Add(-17621, "00621", "transaction type not expected");
            Add(-17622, "00622", "must reset CTHIST first ");
            Add(-17623, "00623", "not enough memory for CTHIST ");
            Add(-17624, "00624", "net change only applies to specific match of key or record position");
            Add(-17625, "00625", "must specify exactly one matching criteria (user & node may be combined)");
            Add(-17626, "00626", "encountered an UNDTRAN going forward - must completely restart this CTHIST sequence");
            Add(-17627, "00627", "unknown type of request");
            Add(-17628, "00628", "must specify filno");
            Add(-17629, "00629", "could not initialize internal file ID");
            Add(-17630, "00630", "unexpected length in log entry ");
            Add(-17631, "00631", "could not get SS_LOCK on file ");
            Add(-17632, "00632", "user lost locks found on close ");
            Add(-17633, "00633", "null plen (pointer to size) ");
            Add(-17634, "00634", "negative length specified ");
            Add(-17635, "00635", "could not create thread sync object");
            Add(-17636, "00636", "thread sync object 'get' failed ");
            Add(-17637, "00637", "thread sync object 'rel' failed ");
            // This message and -17655 and -17676 end with a tab character, and several others
            // nearby end with spaces. GetErrorMessage returns them with that trailing whitespace,
            // so callers that display or compare them may need to trim.
            Add(-17638, "00638", "queue message truncated to fit\t");
            Add(-17639, "00639", "semaphore must be init with count>0");
            Add(-17640, "00640", "semaphore already initialized");
            Add(-17641, "00641", "thread sync object 'cls' failed ");
            Add(-17642, "00642", "must use exact file names");
            Add(-17643, "00643", "cannot access a file pending delete ");
            Add(-17645, "00645", "changed file # after deferred close ");
            Add(-17646, "00646", "superfile member/host TRANDEP != ");
            Add(-17647, "00647", "no support above 2GB");
            Add(-17648, "00648", "no support above 4GB");
            Add(-17650, "00650", "duplicate keys purged and logged ");
            Add(-17651, "00651", "could not process dup key log ");
            Add(-17652, "00652", "duplicate keys rejected and listed");
            Add(-17653, "00653", "attempt to exceed mapped lock limit");
            Add(-17654, "00654", "record length too long for log size");
            Add(-17655, "00655", "could not reopen using freopen\t");
            Add(-17656, "00656", "transaction log header is bad");
            Add(-17657, "00657", "could not create copy file ");
            Add(-17658, "00658", "could not write copy file ");
            Add(-17659, "00659", "could not read entire original file");
            Add(-17660, "00660", "rbld complete, but failed mirror copy ");
            Add(-17661, "00661", "failed process dup log and copy mirror");
            Add(-17662, "00662", "dup purged, but could not copy mirror ");
            Add(-17663, "00663", "dup rejected, but could not copy mirror");
            Add(-17664, "00664", "primary log (or start) file failed ");
            Add(-17665, "00665", "mirrored log (or start) file failed ");
            Add(-17666, "00666", "incompatible log format ");
            Add(-17667, "00667", "attempt to exceed max file size");
            Add(-17668, "00668", "large page size not a multiple of 16K");
            Add(-17669, "00669", "inconsistent XCREblk");
            Add(-17670, "00670", "node sectors too small for huge file ");
            Add(-17671, "00671", "non-zero high long with non-huge file");
            Add(-17672, "00672", "inconsistency between file attr & sys version");
            Add(-17673, "00673", "extended header bad signature");
            Add(-17674, "00674", "additional file segments needed ");
            Add(-17675, "00675", "file segments not supported");
            Add(-17676, "00676", "could not open segment\t");
            Add(-17677, "00677", "cannot directly operate on seg def");
            Add(-17678, "00678", "bad file segment name");
            Add(-17679, "00679", "bad file segment size");
            Add(-17680, "00680", "could not create file segment");
            Add(-17681, "00681", "could not process segment header");
            Add(-17682, "00682", "seg resource cannot move");
            Add(-17683, "00683", "seg update invalid, see CTSTATUS.FCS ");
            // Trailing double spaces in this text are kept verbatim too.
            Add(-17684, "00684", "segment update already in progress  ");
            Add(-17685, "00685", "i/o on segmented file terminated");
            Add(-17686, "00686", "segment definition too large");
            Add(-17687, "00687", "unexpected value during recovery");
            Add(-17688, "00688", "pending segment mismatch ");
            Add(-17689, "00689", "1st & 2nd headers out of sync");
            Add(-17690, "00690", "bad request header CheckSum");
            Add(-17691, "00691", "bad response header CheckSum");
            Add(-17692, "00692", "bad request (to server) CRC");
            Add(-17693, "00693", "bad response (from server) CRC");
            Add(-17694, "00694", "no Unicode support");
            Add(-17695, "00695", "could not get work buffer for blk I/O");
            Add(-17696, "00696", "OPNFIL called for a segment");
            Add(-17697, "00697", "could not allocate encoding buff");
            Add(-17700, "00700", "could not open key segment definition");
            Add(-17701, "00701", "could not process comp options");
            Add(-17702, "00702", "could not process comp attributes");
            Add(-17703, "00703", "invalid key segment handle");
            Add(-17704, "00704", "invalid source type");
            Add(-17705, "00705", "segment definition already exists");
            Add(-17706, "00706", "no segment data produced");
            // Partition errors run from -17712 to -17737, and the low and high out-of-range cases
            // have separate codes, -17712 and -17730.
            Add(-17707, "00707", "no segment definition");
            Add(-17708, "00708", "multibyte names not supported");
            Add(-17709, "00709", "badly formed multibyte name");
            Add(-17710, "00710", "multibyte variant not supported");
            Add(-17711, "00711", "cannot call UPDCIDX while DROPIDX pndg");
            Add(-17712, "00712", "partition number out of range - low");
            Add(-17713, "00713", "file is not partition host");
            Add(-17714, "00714", "file is not partition member");
            Add(-17715, "00715", "raw partition does not exist");
            Add(-17716, "00716", "bad value for partition key");
            Add(-17717, "00717", "could not overload partition #");
            Add(-17718, "00718", "partition member in use");
            Add(-17719, "00719", "partition member pending purge");
            Add(-17720, "00720", "partition member purged");
            Add(-17721, "00721", "partition member archived");
            Add(-17722, "00722", "bad partition host list");
            Add(-17723, "00723", "must retry operation");
            Add(-17724, "00724", "bad current ISAM position for host");
            Add(-17725, "00725", "PARTRES version error");
            Add(-17726, "00726", "duplicate error caused by purged part");
            Add(-17727, "00727", "bad partition file mode settings");
            Add(-17728, "00728", "Partition support not enabled");
            Add(-17729, "00729", "purged unique global keys encountered");
            Add(-17730, "00730", "partition number out of range - high");
            Add(-17731, "00731", "illegal operation with primary key");
            Add(-17732, "00732", "illegal file mode / x8mode value");
            Add(-17733, "00733", "cannot open this member except RO");
            Add(-17734, "00734", "extended header (V7 file) required");
            Add(-17735, "00735", "client does not support UNIFRMAT server");
            Add(-17736, "00736", "async handle overflow");
            Add(-17737, "00737", "partition member characteristics do not match");
            Add(-17738, "00738", "ctThrdInit must be called first");
            Add(-17739, "00739", "record does not pass filter");
            Add(-17740, "00740", "dynamic dump refused SF member create");
            Add(-17741, "00741", "dynamic dump refused SF member delete");
            Add(-17742, "00742", "superfile member idx / host 6BTRAN !=");
            Add(-17743, "00743", "superfile host directory index null");
            Add(-17744, "00744", "file requires unavailable feature");
            Add(-17745, "00745", "6BTRAN file required");
            Add(-17746, "00746", "could not allocate I/O channel(s)");
            Add(-17747, "00747", "partition rule syntax error");
            Add(-17748, "00748", "read failed external cause - check sysiocod");
            Add(-17749, "00749", "bad parameter value");
            Add(-17750, "00750", "different ICU version, rebuild index");
            Add(-17751, "00751", "checkpoint memory inconsistency");
            Add(-17752, "00752", "more than one log set in transaction");
            Add(-17753, "00753", "cannot RST/CLR past special savepoint");
            Add(-17754, "00754", "only Q creator can perform operation");
            Add(-17755, "00755", "a system queue is required");
            Add(-17756, "00756", "server is not activated");
            Add(-17757, "00757", "must uninit c-tree (STPUSR)");
            Add(-17758, "00758", "only notifications to queue");
            Add(-17759, "00759", "wrong queue instance");
            Add(-17760, "00760", "SYSMON interrupted / cancelled");
            Add(-17761, "00761", "no active SYSMON");
            Add(-17762, "00762", "no range defined for index");
            Add(-17763, "00763", "segment out of range");
            Add(-17764, "00764", "range defined but no FRS/LST RNG");
            Add(-17765, "00765", "comm I/O has been blocked-ctcomioblk has been set by user");
            Add(-17766, "00766", "insufficient file handles and could not find file to close for virtual processing");
            Add(-17767, "00767", "fixed length record offset not aligned");
            Add(-17768, "00768", "commit lock error");
            Add(-17769, "00769", "unexpected CMTLOK unlock failure");
            Add(-17770, "00770", "cannot turn off file's tran support in middle of transaction if file updated");
            Add(-17771, "00771", "compatibility option not enabled");
            Add(-17772, "00772", "platform does not support compatibility option");
            Add(-17773, "00773", "superfile host & member must have same REPLICATION attribute");
            Add(-17774, "00774", "superfile members must all be closed");
            Add(-17775, "00775", "no UNQKEY support for REPLICATION");
            Add(-17776, "00776", "operation not supported for SUPERFILES");
            Add(-17777, "00777", "cannot unregister another client's replication instance");
            // Replication instance and LDAP authentication errors follow, each with its own code
            // and matching state.
            Add(-17778, "00778", "the specified replication instance name is not registered");
            Add(-17779, "00779", "the specified replication instance name is already registered");
            Add(-17780, "00780", "cannot attach to replication instance with active connection");
            Add(-17781, "00781", "this replication connection already has a registered instance name");
            Add(-17782, "00782", "decompression error");
            Add(-17783, "00783", "incremental index");
            Add(-17784, "00784", "LDAP initialization failed");
            Add(-17785, "00785", "error connecting to LDAP server");
            Add(-17786, "00786", "error binding to LDAP server");
            Add(-17787, "00787", "LDAP user authentication failed");
            Add(-17788, "00788", "error checking user's LDAP groups");
            Add(-17789, "00789", "member of c-tree login group required");
            Add(-17790, "00790", "strict serializer must be in transaction to access record");
            Add(-17791, "00791", "strict serializer cannot keep locks");
            Add(-17792, "00792", "external server shutdown disabled");
            Add(-17793, "00793", "partial record rewrite has keys spanning partial record and remaining region of record");
            Add(-17794, "00794", "Tried to update data with missing key buffer contents");
            // Code -17795 is skipped between the record rewrite and file copy entries.
            Add(-17796, "00796", "file copy failed");
            Add(-17797, "00797", "immediate dump restore failed");
            Add(-17798, "00798", "file is blocked, retry later");
            Add(-17799, "00799", "file block cleared");
            Add(-17800, "00800", "TRANDEP file operation pending");
            Add(-17801, "00801", "Operation terminated by file block request");
            Add(-17802, "00802", "File block not supported for file type");
            Add(-17803, "00803", "Existing lock not replaced");
            Add(-17804, "00804", "Cannot override configuration option that was specified in settings file");
            Add(-17805, "00805", "No memory for function stack allocation");
            Add(-17806, "00806", "Failed to connect to kernel engine");
            Add(-17807, "00807", "ctDBGstack limit exceeded");
            Add(-17808, "00808", "Request timed out");
            Add(-17809, "00809", "Response timed out");
            Add(-17810, "00810", "Status log write failure");
            Add(-17811, "00811", "Update only from internal API");
            Add(-17812, "00812", "Unexpected zero node size in header");
            Add(-17813, "00813", "Unexpected state for user block object");
            Add(-17814, "00814", "Thread did not have ctFBactive set");
            Add(-17815, "00815", "File block already in progress for file");
            Add(-17816, "00816", "Only one ctQUIET process at a time");
            Add(-17817, "00817", "Transaction aborted by quiesce operation");
            Add(-17818, "00818", "Quiesce / file block conflict");
            Add(-17819, "00819", "Unexpected failure to block thread");
            Add(-17820, "00820", "Trying to quiesce; leave core");
            Add(-17821, "00821", "Transaction abandoned: MAX_USER_LOGS");
            Add(-17822, "00822", "Abort request would be suspended");
            // Codes -17823, -17828, -17829 and -17832 have no entries in this final stretch.
            Add(-17824, "00824", "Problem impersonating thread");
            Add(-17825, "00825", "ctQUIET called with files opened");
            Add(-17826, "00826", "Improper ctQT actions: see sysiocod");
            Add(-17827, "00827", "User block timed out");
            Add(-17830, "00830", "Transaction abandoned: TRAN_TIMEOUT");
            Add(-17831, "00831", "Abort request would be suspended");
            // The four last entries carry the longest messages in the table, and -17836 is the
            // last code added. Any code beyond it returns empty strings unless Add inserts it
            // later.
            Add(-17833, "00833", "The connection attempt has been rejected because it would exceed the maximum number of concurrent client machines allowed");
            Add(-17834, "00834", "The connection attempt has been rejected because it would exceed the maximum number of concurrent connections allowed from this client machine");
            Add(-17835, "00835", "The transaction was aborted before the requested operation was processed");
            Add(-17836, "00836", "The connection attempt has been rejected because only connections from the local system are allowed");
        }
        /// <summary>
        /// Boxes the int code as the Hashtable key and pairs the state with the message in an
        /// FcErrorObject. It throws ArgumentException if the code is already present. Because the
        /// method is public and the table is shared, a later call changes what every subsequent
        /// lookup and FcError-based constructor sees in the process. Hashtable supports many
        /// readers alongside one writer, but two writers at once need outside locking.
        /// </summary>
        public static void Add(int sqlcode, string sqlstate, string sqlmessage)
        {
            m_ErrorTable.Add(sqlcode, new FcErrorObject(sqlstate, sqlmessage));
        }

        /// <summary>
        /// Returns the stored message for a code, or an empty string when the table has no entry.
        /// It never returns null for an unknown code. For example, 26051 gives "Timeout expired",
        /// while 26075 gives "".
        /// </summary>
        public static string GetErrorMessage(int SQLCode)
        {
            // The Hashtable indexer returns null for an absent key instead of throwing, which is
            // why the following null check suffices. The int argument is boxed again here, and
            // boxed ints compare by value, so it still matches the key boxed in Add.
            FcErrorObject ErrorObject = (FcErrorObject)m_ErrorTable[SQLCode];
            if (ErrorObject != null)
                return ErrorObject.ErrorMessage;
            else
                return "";
        }
        /// <summary>
        /// Uses the same lookup as GetErrorMessage but returns the state string. For example,
        /// -30100 gives "k0k08" and 26051 gives "S1T00". A code with no entry gives "", so the
        /// FcError constructors store an empty state rather than null for such codes.
        /// </summary>
        public static string GetSQLState(int SQLCode)
        {
            // The lookup is repeated rather than shared with GetErrorMessage, so each call does
            // its own hash lookup. A constructor calling both methods looks the code up twice.
            FcErrorObject ErrorObject = (FcErrorObject)m_ErrorTable[SQLCode];
            if (ErrorObject != null)
                return ErrorObject.SQLState;
            else
                return "";
        }

    }
}
