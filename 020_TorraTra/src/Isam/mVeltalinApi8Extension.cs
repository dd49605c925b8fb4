/*
 * Adds a few wrappers. OpenIsamRac opens file number 0 with a null name and a fixed mode value,
 * ExtendMaximum narrows its int counts to short, and GetResource returns the resource as a new
 * array.
 */
namespace TorraTra.Isam
{
	partial class mVeltalin
	{
		#region V8.1 extension

		public static unsafe short OpenIsamRac()
		{
			return OPNRFIL(0, null, 0x007f);
		} //OPNRFIL

		public static unsafe short ExtendMaximum(int BufferCount, int FileCount)
		{
			return INTISAM((short)BufferCount, (short)FileCount, 0);
		} //INTISAM

		public static unsafe short FreeAllSets()
		{
			return FRESET();
		} //FRESET

		public static short GetVeltalinHandle(out int VeltalinHandle)
		{
			VeltalinHandle = 0;
			return 0;
		} //GETC3

		public static unsafe short GetResource(short datno, out sbyte[] TextResource, int buflen)
		{
			short res;
			unsafe
			{
				// buflen must be at least 1, because taking &TextResource_ptr[0] on an empty array
				// throws IndexOutOfRangeException.
				sbyte[] TextResource_ptr = new sbyte[buflen];
				fixed (sbyte *tr_ptr = &TextResource_ptr[0])
				{
					res = (short)GETRES(datno, null, tr_ptr, buflen, 20);
				}
				TextResource = TextResource_ptr;
			} //GETRES
			return res;
		}

		#endregion V8.1 extension
	}
}
