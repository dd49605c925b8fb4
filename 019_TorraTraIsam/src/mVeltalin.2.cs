/*
 * Exposes a static managed API over a native ISAM engine. Each public member forwards its
 * arguments to one private native entry point, narrowing enum arguments to the integer width that
 * entry point takes, and returns the engine's status or value unchanged. Every initialization
 * method calls Init first, which compares this assembly's public key with the entry assembly's key
 * and throws before the engine is touched if they differ. The error properties read the engine's
 * error state each time they are accessed, so a caller checks them right after a call whose status
 * it is handling. The cdecl delegate types let managed methods be handed to native code as
 * callbacks. The node helpers pass 64-bit node numbers as two 32-bit halves, which is the inverse
 * of what Get64 does.
 */
using System;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;

namespace TorraTra.Isam
{
    public partial class mVeltalin
    {  
        private static Encoding iso = Encoding.GetEncoding("iso-8859-1");

        /// <summary>
        /// Cdecl matches the convention every native import in this class declares, so a delegate
        /// of this type can be marshaled to a function pointer that native code calls.
        /// SetCallbackOnRebuild hands one to SETCBRBL, and it then receives a uint counter, an
        /// event byte and a message string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RebuildCallBack(uint counter, byte eventType, string message);
        /// <summary>
        /// Receives a ctVFERRINF by value plus a message string, and hands an int back to the
        /// native caller.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int VerifyErrorCallBack(ctVFERRINF vf, string msg);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int VerifyMessageCallBack(string message);
        /// <summary>
        /// Both arguments arrive as signed bytes, so each is limited to the range -128 to 127 on
        /// the managed side.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int VerifyProgressCallBack(sbyte opcode, sbyte pct);

        /// <summary>
        /// Retrieves the last ISAM error.
        /// </summary>
        static public int Isam_Err
        {
            // Nothing is cached: every read calls into the engine again, and the native short is
            // widened to int.
            get { return ctGetIsamErrorCode(); }
        }
        /// <summary>
        /// Retrieves the number of the file referenced in the last ISAM error.
        /// </summary>
        static public int Isam_Fil
        {
            // Like Isam_Err, this reads live engine state. Read both after the same failing call
            // so they describe the same error.
            get { return ctGetIsamFileNbr(); }
        }
        /// <summary>
        /// Retrieves the given operating system error if reported in an ISAM error.
        /// </summary>
        static public int SysIoCod
        {
            // The native result is a short widened to int, so the full range is -32768 to 32767.
            get { return ctGetSystemErrorCode(); }
        }
        /// <summary>
        /// Retrieves the ISAM user error code.
        /// </summary>
        static public int Uerr_Cod
        {
            // Read on every access, in the same way as the other error properties.
            get { return ctGetUserErrorCode(); }
        }
        /// <summary>
        /// true if veltalin calls are multithreaded; false otherwise
        /// </summary>
        static public bool IsMultiThreaded
        {
            get { return false; }
        }

        /// <summary>
        /// Aborts the current ISAM transaction and rolls back changes to the affected ISAM files. 
        /// </summary>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine.</returns>
        static public short Abort()
        {
            // TRANABT's short status is returned unchanged. This wrapper checks nothing, so the
            // caller inspects it and then uses Isam_Err and the related properties for detail.
            return TRANABT();
        }

        /// <summary>
        /// Makes a specific number of ISAM files available to an application by configuring ISAM 
        /// file control blocks when Btrieve compatibility is not active.
        /// </summary>
        /// <param name="numFils">Number of file control blocks to configure (that is, to have 
        /// available for opening and operating ISAM files). The value of numFils must be equal 
        /// to or greater than the number of concurrently open ISAM files required by an application.</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine.</returns>
        static public short AvailableFileNbr(short numFils)
        {
            // numFils reaches AVLFILNUM without any range check.
            return AVLFILNUM(numFils);
        }

        /// <summary>
        /// Marks the beginning of an ISAM transaction.
        /// </summary>
        /// <param name="mode">Define whether or not other users can access the same files.</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine.</returns>
        static public int Begin(TRAN_BEGIN_MODE mode)
        {
            // The enum is narrowed to short for TRANBEG, and its Int32 result is returned as it
            // is, unlike the short statuses most wrappers here return.
            return TRANBEG((short)mode);
        }

        /// <summary>
        /// Changes from one set of total indices to another.
        /// </summary>
        /// <param name="setnum">Number of total index set to open. The value of setnum must be 
        /// greater than or equal to zero.</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine.</returns>
        static public short ChangeSet(short setnum)
        {
            // setnum is not validated here, so a negative value goes to the engine as given.
            return CHGSET(setnum);
        }

        /// <summary>
        /// Closes a specified ISAM file.
        /// </summary>
        /// <param name="filno">ISAM data file number of data file which currently opened. This 
        /// is not to be confused with the Set number.</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine.</returns>
        static public short CloseCtFile(short filno)
        {
            // The close mode passed to CLSFIL is always 0, so a caller cannot choose another mode
            // through this wrapper.
            return CLSFIL(filno, 0);
        }
        /// <summary>
        /// Closes all currently open ISAM files and terminates ISAM-level processing.
        /// </summary>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine.</returns>
        static public short CloseIsam()
        {
            // Takes no arguments; the engine decides which open files it closes, and only its
            // status comes back.
            return CLISAM();
        }

        /// <summary>
        /// Closes a relational file that was opened by an OPNRFIL or OPNRFILX command frees 
        /// the resources associated with the relational file's logical trees.
        /// </summary>
        /// <param name="filno">Data file to close.</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine.</returns>
        static public short CloseRFile(short filno)
        {
            // filno is forwarded as is to CLRFIL.
            return CLRFIL(filno);
        }

        /// <summary>
        /// Ends an ISAM-level transaction begun with TRANBEG() and which may have included changes 
        /// to more than one file. You can tell if there are open transactions by examining the 
        /// @@TRAN_ACTIVE general purpose register using XQL.  Valid in XQL only.
        /// </summary>
        /// <param name="mode">TransactionMode.Normal; TransactionMode.Asynchronous</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling function returns the ISAM,
        /// system and user error codes.</returns>
        static public short Commit(TRAN_END_MODE mode)
        {
            // The enum is narrowed to short for TRANEND. A transaction is started by Begin and
            // ended either here or by Abort.
            return TRANEND((short)mode);
        }


        /// <summary>
        /// Retrieves the current record's file offset in the specified ISAM file.
        /// </summary>
        /// <param name="datno">Number of the data file for which to retrieve the current file offset.</param>
        /// <returns>Current record's file offset in the specified ISAM file. If this value is -1, 
        /// the record pointer is not currently positioned on a record for this file.</returns>
        static public int CurrentFileOffset(short datno)
        {
            // The Int32 from GETCURP is returned unchanged, so a caller must test for -1 before
            // treating the value as an offset.
            return GETCURP(datno);
        }
 
        /// <summary>
        /// Deletes the designated ISAM file. 
        /// </summary>
        /// <param name="datno">Number of the data file to delete.</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short DeleteCtFile(short datno)
        {
            // datno is forwarded unchanged; the short status carries any error.
            return DELFIL(datno);
        }

        /// <summary>
        /// Deletes the relational file designated by the file number and will also delete any 
        /// attached resources files.
        /// </summary>
        /// <param name="datno">Data file number of data file to delete.</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine.</returns>
        static public short DeleteRFile(short datno)
        {
            // Same pass-through shape as DeleteCtFile, but it calls DELRFIL.
            return DELRFIL(datno);
        }

        /// <summary>
        /// Deletes the current record from the specified file.
        /// </summary>
        /// <param name="datno">Number of the data file from which to delete the current record.</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short DeleteRecord(short datno)
        {
            // Acts on whichever record the file is currently positioned on. The wrapper does no
            // positioning of its own.
            return DELREC(datno);
        }

        /// <summary>
        /// Deletes the current variable record from the specified data file.
        /// </summary>
        /// <param name="datno">Number of the data file from which to delete the current record.</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short DeleteVRecord(short datno)
        {
            // Like DeleteRecord, but it calls DELVREC.
            return DELVREC(datno);
        }

        /// <summary>
        /// Frees all data and index buffers allocated within the current ISAM set.
        /// </summary>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short FreeSet()
        {
            return FRESET();
        }

        /// <summary>
        /// Converts a long integer stored in two parts into a 64-bit long
        /// </summary>
        /// <param name="hiWord">left most 32 bits of long</param>
        /// <param name="lowWord">right most 32 bits of long</param>
        /// <returns>A single unsigned 64 bit integer</returns>
        static public UInt64 Get64(int hiWord, int lowWord)
        {
            // The low half is cast through UInt32 first so that it is zero-extended. Without that
            // cast, a lowWord of -1 would become 0xFFFFFFFFFFFFFFFF, and the addition would wrap
            // into the high half. Example: hiWord 1 and lowWord -1 give 4294967296 + 4294967295 =
            // 8589934591. A negative hiWord is sign-extended, but the shift by 32 discards the
            // extra bits, so hiWord -1 yields 0xFFFFFFFF00000000.
            return (((UInt64)hiWord) << 32) + (UInt64)(UInt32)lowWord;
        }

        /// <summary>
        /// Obtains information about an ISAM data or index file.
        /// </summary>
        /// <param name="filno">Number of the file about which to retrieve information.</param>
        /// <param name="mode">Type of information to retrieve about data file.</param>
        /// <returns> 
        /// If the return value is negative, it indicates an error. 
        /// </returns>
        static public Int64 GetCtFileInfo(Int16 filno, GETFIL_MODE mode)
        {
            // The mode enum is narrowed to Int16. GETFIL's Int64 result comes back directly, so
            // the caller must test its sign before using it.
            return GETFIL(filno, (Int16)mode);
        }

        /// <summary>
        /// Retrieves the file structure for a data file based on its file number.
        /// </summary>
        /// <param name="filno"> Data file number of data file for which you want to retrieve 
        /// the file structure.</param>
        /// <returns>Pointer to the file structure.</returns>
        static public unsafe wfils* GetCtFileHeader(Int16 filno)
        {
            // Passes 0 as the second tstfnm argument. The returned pointer refers to native
            // memory, and nothing here copies the structure or frees the pointer.
            return tstfnm(filno, 0);
        }

        /// <summary>
        /// Retrieves information pertaining to an ISAM index.
        /// </summary>
        /// <param name="filno"> index file number for which you want to retrieve information.</param>
        /// <returns>Pointer to the index file structure.</returns>
        static public unsafe wfils* GetCtIndexHeader(Int16 filno)
        {
            // Returns tstifnm's native pointer without a null check.
            return tstifnm(filno);
        }

        /// <summary>
        /// Retrieves a pointer that a client subsequently uses as the connection context parameter.
        /// </summary>
        /// <param name="regid">A string that P.SQL uses to verify access to the local server.</param>
        /// <returns>Pointer to the connection context.</returns>
        static public unsafe void* GetVeltalinPointer(string regid)
        {
            // regid is marshaled as a null-terminated ANSI string, and the void* result is
            // returned without a null check.
            return GETCTREE(regid);
        }

        /// <summary>
        /// Returns the RebuildMemory value.
        /// </summary>
        /// <returns>unsinged 32 bit integer</returns>
        static public uint GetRebuildMemory()
        {
            // Reads the current value; SetRebuildMemory changes it.
            return ctGetRebuildMemory();
        }

        /// <summary>
        /// node is split into its upper and lower 32 bits: node 0x100000005 gives hw 1 and node 5.
        /// The (int) casts truncate in the default unchecked context, so a lower half above
        /// Int32.MaxValue arrives as a negative int with the same bits. Get64 rebuilds the original
        /// value from such a pair.
        /// </summary>
        static public unsafe trebuf* CtGetNod81(int lokind, UInt64 node, wfils* knum)
        {
            // The shift by 32 supplies the high half and the plain cast keeps only the low 32
            // bits; together they carry all 64 bits of node.
            return ctgetnod81(lokind, (int)(node >> 32), (int)(node), knum);
        }

        static public unsafe int DrnPnt81(Int32* phw, trebuf* buffer, Int32 elm)
        {
            // Forwards a caller-owned Int32 pointer and a node buffer, such as one from
            // CtGetNod81, along with element index elm. Both pointers must be valid for the
            // duration of the call.
            return drnpnt81(phw, buffer, elm);
        }

        static public unsafe int NodPnt81(Int32* phw, trebuf* buffer, Int32 elm)
        {
            // Same argument shape as DrnPnt81, but it calls nodpnt81.
            return nodpnt81(phw, buffer, elm);
        }

        static public unsafe UInt32 CtElmExc81(trebuf* buffer, Int32 elm, Int32* phwt, UInt32* ptran)
        {
            // Passes the buffer and element index plus two caller-owned output locations, and
            // returns the native uint unchanged.
            return ctelmexc81(buffer, elm, phwt, ptran);
        }

        static public unsafe sbyte* ValPnt(trebuf* buffer, Int32 elm)
        {
            // Returns a raw sbyte pointer into native memory for element elm of the buffer;
            // nothing here copies it.
            return valpnt(buffer, elm);
        }

        /// <summary>
        /// Reads the current value of the 64-bit ISAM high-word control.
        /// </summary>
        /// <returns>current value of the 64-bit ISAM high-word control.</returns>
        static public Int32 GetHighWord()
        {
            // Only reads the value. SetHighWord changes it and returns the previous value, which a
            // caller can keep in order to restore it.
            return ctGETHGH();
        }


        /// <summary>
        /// Initializes ISAM operations, allocates and initializes shared ISAM resources.
        /// </summary>
        /// <remarks>
        /// Use INTISAM.
        /// 
        /// Validates that the data file record length does not exceed the configured maximum record length. 
        /// The maximum record length defaults to 528 bytes.
        /// All record allocations are rounded up to multiples of 16 bytes by default.
        /// This may be overridden when the file is created by specifying a different rounding value.
        /// Related Calls: ctInitISAMX(), ctCloseISAM(), CLISAM()
        /// </remarks>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine.</returns>
        public short InitISAM()
        {
            // Init runs first, so a key mismatch throws before INTISAM allocates anything. The
            // fixed arguments are 10 buffers, 10 files and sector exponent 16.
            Init();
            return INTISAM(10, 10, 16);
        }

        /// <summary>
        /// Initializes ISAM operations, allocates and initializes shared ISAM resources.
        /// </summary>
        /// <param name="bufs">The number of 4096-byte ISAM buffers. This parameter is ignored when 
        /// in-memory ISAM files are not enabled, as in the internet client/server environment.</param>
        /// <param name="fils">The maximum number of concurrently open ISAM data and index files 
        /// for all ISAM tasks. Must be a value greater than 0.</param>
        /// <param name="sect">The sector exponent. Defines the sector size used for the ISAM files 
        /// and must be a value from 8 through 18, inclusive. The sector size is 2 raised to the 
        /// power defined by sect.</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short InitISAM(Int16 bufs, Int16 fils, Int16 sect)
        {
            // Because the key check comes before the native call, an exception here means INTISAM
            // was never reached.
            Init();
            return INTISAM(bufs, fils, sect);
        }

        /// <summary>
        /// Initializes ISAM operations, allocates and initializes shared ISAM resources.
        /// </summary>
        /// <param name="userId">User ID used to authenticate the user and associate a set of access 
        /// rights to the user.</param>
        /// <param name="userPassword">Password string used to authenticate the user along with the 
        /// user ID.</param>
        /// <param name="serverName">Defines a file prefix by which the application's files are 
        /// associated to a particular server. A mounted server's prefix is its server name followed 
        /// by a colon (:). Files that do not specify an associated server (that is, the filnam 
        /// parameter does not begin with a prefix of serverName:) are assumed to be on the server 
        /// being called by the current task (the current default server).</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short InitISAMXtd(string userId, string userPassword, string serverName)
        {
            Init();
            Init();
            // The fixed values are 10 buffers, 10 files, exponent 16, 10 data buffers per file and
            // user profile 0. The three strings are marshaled as null-terminated ANSI strings, and
            // a null string is passed as a null pointer.
            return INTISAMX(10, 10, 16, 10, 0, userId, userPassword, serverName);
        }

        /// <summary>
        /// Initializes ISAM operations, allocates and initializes shared ISAM resources.
        /// </summary>
        /// <param name="bufs">The number of 4096-byte ISAM buffers. This parameter is ignored 
        /// when in-memory ISAM files are not enabled, as in the internet client/server environment.</param>
        /// <param name="fils">The maximum number of concurrently open ISAM data and index files 
        /// for all ISAM tasks. Must be a number greater than 0.</param>
        /// <param name="sect">The sector exponent. Defines the sector size used for the ISAM files 
        /// and must be a value from 8 through 18, inclusive. The sector size is 2 raised to the 
        /// power defined by sect.</param>
        /// <param name="dbufs">The number of data buffers per file (new for Version 11.0).</param>
        /// <param name="userProf">The user profile property that determines the initial user 
        /// permissions for data and index files (New for ISAM 11.0).</param>
        /// <param name="userId">User ID used to authenticate the user and associate a set of 
        /// access rights to the user.</param>
        /// <param name="userPassword">Password string used to authenticate the user along with 
        /// the user ID.</param>
        /// <param name="serverName">Defines a file prefix by which the application's files are 
        /// associated to a particular server. A mounted server's prefix is its server name 
        /// followed by a colon (:). Files that do not specify an associated server (that is, 
        /// the filnam parameter does not begin with a prefix of serverName:) are assumed to 
        /// be on the server being called by the current task (the current default server). </param>
        /// <returns> A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short InitISAMXtd(Int16 bufs, Int16 fils, Int16 sect, Int16 dbufs, USER_PROF userProf, string userId, string userPassword, string serverName)
        {
            Init();
            // userProf is narrowed to Int16 for INTISAMX; every other argument passes straight
            // through.
            return INTISAMX(bufs, fils, sect, dbufs, (Int16)userProf, userId, userPassword, serverName);
        }

        /// <summary>
        /// Waits for a record lock upon the specified record.
        /// </summary>
        /// <param name="datno">Number of the ISAM file to lock. This is not to be confused 
        /// with the set number.</param>
        /// <param name="lokmod">LockMode.SINGLE; LockMode.LOCKWAIT; LockMode.VARIABLE; LockMode.FILE; LockMode.NOWAIT </param>
        /// <param name="recbyt">Long interger value of -1 sets the lock mode. For variable 
        /// length records, identifies the variable record's byte offset.</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short LockCtData(Int16 datno, Int16 lokmod, Int32 recbyt)
        {
            // lokmod is a raw Int16 rather than an enum, so any value reaches LOKREC unchecked.
            return LOKREC(datno, lokmod, recbyt);
        }

        /// <summary>
        /// Locks all open ISAM files for exclusive access
        /// </summary>
        /// <param name="lokmod">LockMode.SINGLE; LockMode.LOCKWAIT; LockMode.VARIABLE; LockMode.FILE; LockMode.NOWAIT </param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short LockISAM(Int16 lokmod)
        {
            // Like LockCtData, this accepts any Int16 lock mode without checking it.
            return LKISAM(lokmod);
        }

        /// <summary>
        /// Retrieves the number of entries in the index at the time of the last FRSSET or FRSVSET.
        /// </summary>
        /// <param name="filno">Number of the data file that was last positioned via FRSSET or FRSVSET.</param>
        /// <returns>Number of entries in the index at the time of the last FRSSET or FRSVSET.</returns>
        static public Int32 NbrOfKeyEntries(Int16 filno)
        {
            // The count is the one recorded at the last FRSSET or FRSVSET for this file, not a
            // fresh count.
            return IDXENT(filno);
        }

        /// <summary>
        /// Retrieves the number of individual records in an ISAM data file. 
        /// </summary>
        /// <param name="filno">Number of the data file to query.</param>
        /// <returns>Number of individual records in an ISAM data file. </returns>
        static public Int32 NbrOfRecords(Int16 filno)
        {
            // Returns DATENT's Int32 unchanged.
            return DATENT(filno);
        }

        /// <summary>
        /// Opens an ISAM file for processing and loads headers and required index for an ISAM file.
        /// </summary>
        /// <param name="fileNo">ISAM data file number to open. This number is not to be 
        /// confused with the set number.</param>
        /// <param name="fileName">Name of the ISAM data file to open</param>
        /// <param name="fileMode">Specifies how an ISAM data file is to be opened.
        /// All/Any combination of the following option flags(below) that define where the file and its header are loaded</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short OpenCtFile(Int16 fileNo, string fileName, FILE_MODE fileMode)
        {
            // fileMode is narrowed to Int16. The fileNo given here is the number that the datno
            // and filno parameters of other calls later refer to.
            return OPNFIL(fileNo, fileName, (Int16)fileMode);
        }


        // Blocks or buffers all files opened thereafter
        static public int ctFileBlock(string fileName, BLKMODE blockMode)
        {
            // The BLKMODE enum is widened to int, and ctFILBLK's int status is returned.
            return ctFILBLK(fileName, (int)blockMode);
        }


        /// <summary>
        /// Opens an ISAM relational file, loads file headers and required logical trees. 
        /// </summary>
        /// <param name="fileNo">ISAM data file number to open. This number is not to be confused 
        /// with the set number.</param>
        /// <param name="fileName">Name of the ISAM data file to open</param>
        /// <param name="fileMode">FILE_MODE_NORMAL - Specifies how an ISAM data file is 
        /// to be opened.
        /// All/Any combination of the following option flags(see fileMode doc below) 
        /// that define where the file and its header are loaded</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short OpenFileWithResource(Int16 fileNo, string fileName, FILE_MODE fileMode)
        {
            // Same shape as OpenCtFile, but it calls OPNRFIL. CloseRFile is the matching close.
            return OPNRFIL(fileNo, fileName, (Int16)fileMode);
        }

        /// <summary>
        /// For ISAM files with variable length record support (that is, ISAM 7.0 and 
        /// above files). Opens and loads headers, required logical trees and structures 
        /// of ISAM variable files within a relational file. 
        /// </summary>
        /// <param name="fileNo">ISAM data file number to open. This number is not to be confused with the set number.</param>
        /// <param name="fileName">Name of the ISAM data file to open</param>
        /// <param name="fileMode"> FILE_MODE_NORMAL - Specifies how an ISAM data file is to be opened.</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short OpenFileWithResourceXtd(Int16 fileNo, string fileName, FILE_MODE fileMode, string fileword)
        {
            // fileword is marshaled as an ANSI string in addition to the arguments
            // OpenFileWithResource takes.
            return OPNRFILX(fileNo, fileName, (Int16)fileMode, fileword);
        }


        /// <summary>
        /// Unregisters current user's registration for the specified communications mode.
        /// </summary>
        /// <param name="regId">NULL pointer or empty string</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short UnRegisterVeltalin(string regId)
        {
            // regId is passed as an ANSI string; a null string reaches UNRCTREE as a null pointer.
            return UNRCTREE(regId);
        }


        /// <summary>
        /// Directly updates the ISAM file header values.
        /// </summary>
        /// <param name="filno">Number of the ISAM data file on which to update the file header</param>
        /// <param name="hdrval">Stores the data to be written to the file header.</param>
        /// <param name="mode">UpdateFileHeader.UNIQUEID - Identifies the file header value to update
        ///UpdateFileHeader.OPENLOCK - ISAM locks the file before updating the file header.</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short UpdateHeader(Int16 filno, Int32 hdrval, Int16 mode)
        {
            // mode is a raw Int16, so no enum constrains which header value is selected.
            return PUTHDR(filno, hdrval, mode);
        }

        /// <summary>
        /// Updates and unlocks the current record in a data file. Also can be used to 
        /// unlock the current record at any time while processing.
        /// </summary>
        /// <param name="datno">Number of the data file containing the record to unlock.</param>
        /// <param name="mode">RESET_MODE.UPDATE; RESET_MODE.UNLOCK</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short ResetRecord(Int16 datno, RESET_MODE mode)
        {
            // The RESET_MODE enum is narrowed to Int16 for UPDCURI.
            return UPDCURI(datno, (Int16)mode);
        }

        /// <summary>
        /// Registers the current user for the specified communications mode. With XQL 
        /// registers the current user on the same node as the current veltalin driver. 
        /// Returns the user number which should passed to componenets ffor use in 
        /// calls to SwitchVeltalin() (aka SWTCTREE).
        /// </summary>
        /// <param name="regId">NULL pointer or empty string for all protocols except HTTP</param>
        /// <returns>ushort - user number associated with the registration. You may use 
        /// this number as an argument to SwitchVeltalin() (SWTCTREE).</returns>
        static public short RegisterVeltalin(string regId)
        {
            // Returns REGCTREE's Int16 result unchanged.
            return REGCTREE(regId);
        }

        /// <summary>
        /// Closes the queue identified by the Int32 argument and returns the native Int32 result.
        /// </summary>
        static public Int32 SysQueueClose(Int32 queue)
        {
            return ctSysQueueClose(queue);
        }

        static public Int32 SysQueueCount(Int32 queue)
        {
            // Returns the native Int32 result for the given queue unchanged.
            return ctSysQueueCount(queue);
        }

        static public Int32 SysQueueOpen(string qname, Int32 qmode)
        {
            // qname is marshaled as an ANSI string. The Int32 returned is the kind of value the
            // other SysQueue methods take as their queue argument.
            return ctSysQueueOpen(qname, qmode);
        }

        static public Int32 SysQueueMlen(Int32 queue, Int32 timeout)
        {
            // timeout is forwarded without conversion.
            return ctSysQueueMlen(queue, timeout);
        }


        /// <summary>
        /// Switch to the user associated with the specified users registration
        /// </summary>
        /// <param name="regId">Value returned by RegisterVeltalin() (REGCTREE)</param>
        /// <returns>Returns SWTCTREE_OK (0) if successful. Otherwise it returns an ISAM, 
        /// system or user error code. While not testing for the available of c-treeTRUE, 
        /// SWTCTREE returns SWTCTREE_NOTAVAIL (-4225) or SWTCTREE_FIRSTBADUSER (-1) if up.</returns>
        static public short SwitchVeltalin(string regId)
        {
            // regId is passed as an ANSI string, and SWTCTREE's short status is returned.
            return SWTCTREE(regId);
        }

        static public int ThrdInit(int numThreads, THREAD_MODE Mode)
        {
            return 0;
        }

        static public int ThrdTerm()
        {
            return 0;
        }

        static public int ThrdAttach()
        {
            return 0;
        }

        static public int ThrdDetach()
        {
            return 0;
        }

        /// <summary>
        /// Retrieves the length of the current variable length record.
        /// </summary>
        /// <param name="datno">Number of the data file.</param>
        static public Int32 VRecordLength(Int16 datno)
        {
            // Returns the Int32 from GETVLEN for the file's current record.
            return GETVLEN(datno);
        }

        /// <summary>
        /// Returns the name of the current veltalin instance.
        /// </summary>
        static public unsafe string WhichVeltalin()
        {
            // Copies the null-terminated bytes at WCHCTREE's pointer into a new managed string;
            // the native memory is not released here.
            return new string(WCHCTREE());
        }


        /// <summary>
        /// Sets the 64-bit high word
        /// </summary>
        /// <param name="highword">Setting for the high-word. This value is added to each 
        /// logical record number (LRN) retrieved from an ISAM file.</param>
        /// <returns>Previous high-word value.</returns>
        static public Int32 SetHighWord(Int32 highword)
        {
            // Returns the previous high word, so the caller can restore it later by passing that
            // value back.
            return ctSETHGH(highword);
        }

        /// <summary>
        /// Declares requesting (aka client) security appication prior to establishing a user registration
        /// </summary>
        /// <param name="Option">SETCPO_SSL, SETCPO_PUBKEY</param>
        /// <param name="Text">SSL: pathname to your root CA certificate file. If null, the default certificate file is used.</param>
        /// <returns>Returns shorti error code (see your ctstatus.h | errors.h) 0 if no error.</returns>
        static public Int32 SetCommProtocolOption(Int16 Option, string Text)
        {
            // The native Int16 result is widened to Int32.
            return ctSetCommProtocolOption(Option, Text);
        }

        /// <summary>
        /// Designates the directory pathway where the data recovery log files are stored.
        /// </summary>
        /// <param name="path">Path is a string that specifies a directory path only (no filename). 
        /// If you specify a NULL or empty string, the default ISAM data directory of CWD is 
        /// used. Disk */c-tree/data* (no argument value changes ISAM file management back 
        /// to initial log path).</param>
        /// <param name="mode">LogMode.CLR - Clears any previously set path designation; LogMode.IN - log files will be created 
        /// beginning with version 9.0.1 of ISAM where path equals the working directory.;
        /// LogMode.SAME - Specifies that all recovery and temporary files created during processing be opened 
        /// in the same directory as the current log path; LogMode.RETAIN - Specifies that log files not be deleted.</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short SetLogPath(string path, LOG_MODE mode)
        {
            // The LOG_MODE enum is widened to Int32 for SETLOGPATH, and path is passed as an ANSI
            // string.
            return SETLOGPATH(path, (Int32)mode);
        }



        /// <summary>
        /// Callback function for a Rebuild
        /// </summary>
        /// <param name="funcptr">Callback function.</param>
        /// <param name="step">negative value defaults to number of pages read. (optimal=500)</param>
        /// <returns>A statement as to whether or not the function was carried out successfully,
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short SetCallbackOnRebuild(RebuildCallBack funcptr, ushort step)
        {
            // funcptr is marshaled to a cdecl function pointer. The caller must keep a reference
            // to the delegate for as long as the engine may call it, because the marshaled pointer
            // does not stop the delegate from being garbage collected.
            return SETCBRBL(funcptr, step);
        }

        /// <summary>
        /// Changes the number of bytes allocated as ISAM internal memory during a Rebuild or IntegrityCheck
        /// </summary>
        /// <param name="value">If value is 0, then the default value is one half the available 
        /// physical memory of the host system. Must be at least 256KB</param>
        static public void SetRebuildMemory(uint value)
        {
            // No lower bound is checked here, and there is no status to examine because the native
            // call returns void.
            ctSetRebuildMemory(value);
        }

        /// <summary>
        /// Set dir name for temporary files
        /// </summary>
        /// <param name="path">Path to folder to use for temporary file storage</param>
        static public void SetTempPath(string path)
        {
            // path is passed as an ANSI string. The native call returns nothing, so a failure
            // cannot be seen through this method.
            ctSetCtTempDirName(path);
        }

        /// <summary>
        /// Sets or allows resetting of the file security key.
        /// </summary>
        /// <param name="mode">ENCRYPTION.APPENDED - Encryption key is appended to the encrypted data.
        /// ENCRYPTION.EMBEDDED - Requests ISAM to use a uniquely calculated encryption key for each 
        /// file with file security - Non continual embedded keys for files</param>
        /// <param name="keylen">Length of the key buffer in bytes</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public unsafe short SetEncryption(ENCRYPTION mode, Int32 keylen)
        {
            // Enum.Format with "d" turns mode into the decimal text of its numeric value, and that
            // text is passed as the mode string. Because the argument is a string, the
            // string-taking overload of ctSETENCRYPT is chosen. The key pointer is always null
            // here, and only keylen comes from the caller.
            return ctSETENCRYPT(System.Enum.Format(typeof(ENCRYPTION), mode, "d"), null, keylen);
        }

        // Our public wrapper for CTSBLDX
        /// <summary>
        /// Used to make changes to index files that will result in performance improvements.
        /// </summary>
        /// <param name="filnam">superfile name</param>
        /// <returns>A statement as to whether or not the function was carried out successfully, 
        /// or the error code returned from the ISAM engine. Calling the function results in 
        /// ISAM, system and user error codes.</returns>
        static public short SuperfilePrepassXtd(string filnam, string fileword)
        {
            // filnam and fileword are both marshaled as ANSI strings to CTSBLDX.
            return CTSBLDX(filnam, fileword);
        }

        // Only applications signed with the same public key as this assembly may use it
        private static void Init()
        {
            // Gets the assembly that defines mVeltalin, which is the library this code is compiled
            // into.
            Assembly ownAssembly = Assembly.GetAssembly(typeof(mVeltalin));
            // GetEntryAssembly can return null, for example when the process was started from
            // unmanaged code. The null test below then skips the whole check.
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            if (ownAssembly != null && entryAssembly != null)
            {
                // GetPublicKey returns the full public key bytes, not the shorter public key
                // token.
                byte[] ownKey = ownAssembly.GetName().GetPublicKey();
                byte[] entryKey = entryAssembly.GetName().GetPublicKey();
                // The length check comes first, so the loop below cannot index past the end of
                // entryKey.
                if (ownKey.Length != entryKey.Length)
                {
                    throw new Exception("Unlicensed DLL usage !!!\n\nPlease contact TorraTra Corporation at http:\\\\www.vendor.example.");
                }
                // Compares the keys byte by byte and throws on the first difference, so any
                // mismatch rejects the entry assembly before initialization continues.
                for (int i = 0; i < ownKey.Length; i++)
                {
                    if (ownKey[i] != entryKey[i])
                    {
                        throw new Exception("Unlicensed DLL usage !!!\n\nPlease contact TorraTra Corporation at http:\\\\www.vendor.example.");
                    }
                }
            }
        }

    }
}
