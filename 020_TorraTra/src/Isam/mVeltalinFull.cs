/*
 * Completes mVeltalin with the following: callback delegate types for native rebuild and verify
 * notifications, static properties that read native error state, and wrappers for transactions,
 * file deletion, locking, system queues and 64-bit offset joining.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace TorraTra.Isam {
public partial class mVeltalin
{
	private static Encoding iso = Encoding.GetEncoding("iso-8859-1");

	/// <summary>
	/// Marked Cdecl so the marshalled function pointer matches what SETCBRBL expects; message
	/// arrives as a marshalled copy of the native text.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void RebuildCallBack(uint counter, byte eventType, string message);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int VerifyErrorCallBack(ctVFERRINF vf, string msg);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int VerifyMessageCallBack(string message);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int VerifyProgressCallBack(sbyte opcode, sbyte pct);

	//Returns the isam error code.
	public static int Isam_Err
	{
		get { return ctGetIsamErrorCode(); }
	}

	//Returns the Isam file number.
	public static int Isam_Fil
	{
		get { return ctGetIsamFileNbr(); }
	}

	//Returns system I/O error code recieved from the operating system.
	public static int SysIoCod
	{
		get { return ctGetSystemErrorCode(); }
	}

	//Returns user error code returned by the user verify routine.
	public static int Uerr_Cod
	{
		get { return ctGetUserErrorCode(); }
	}

	/// <summary>
	/// Hard-coded to false; it does not query the native library.
	/// </summary>
	public static bool IsMultiThreaded
	{
		get { return false; }
	}

	/// <summary>
	/// Returns the Int32 from TRANBEG, while Commit returns the short from TRANEND.
	/// </summary>
	public static int Begin(TRAN_BEGIN_MODE mode)
	{
		return TRANBEG((short)mode);
	} //TRANBEG

	public static short Commit(TRAN_END_MODE mode)
	{
		return TRANEND((short)mode);
	} //TRANEND

	public static int CurrentFileOffset(short datno)
	{
		return GETCURP(datno);
	} //GETCURP

	public static short DeleteCtFile(short datno)
	{
		return DELFIL(datno);
	} //DELFIL

	public static short DeleteRFile(short datno)
	{
		return DELRFIL(datno);
	} //DELRFIL

	/// <summary>
	/// Example: hiWord 1 and lowWord -1 give 4294967296 + 4294967295 = 8589934591. The (uint) cast
	/// stops a negative low word from sign-extending into the high half.
	/// </summary>
	public static ulong Get64(int hiWord, int lowWord)
	{
		return ((ulong)hiWord << 32) + (ulong)(uint)lowWord;
	}

	public static short LockISAM(short lokmod)
	{
		return LKISAM(lokmod);
	} //LKISAM

	public static int SysQueueClose(int queue)
	{
		return ctSysQueueClose(queue);
	} //ctSysQueueClose

	public static int SysQueueCount(int queue)
	{
		return ctSysQueueCount(queue);
	} //ctSysQueueCount

	public static int SysQueueOpen(string qname, int qmode)
	{
		return ctSysQueueOpen(qname, qmode);
	} //ctSysQueueOpen

	public static int SysQueueMlen(int queue, int timeout)
	{
		return ctSysQueueMlen(queue, timeout);
	} //ctSysQueueMlen

	public static int VRecordLength(short datno)
	{
		return GETVLEN(datno);
	} //GETVLEN
}} // namespace TorraTra.Isam
