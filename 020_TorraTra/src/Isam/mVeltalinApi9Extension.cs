/*
 * Adds thin wrappers over INTISAM and GETC1.
 */
using System;

namespace TorraTra.Isam
{
	partial class mVeltalin
	{
		#region V9.0 extension

		public static unsafe short Isam(short startbufs, short startfils, short startsect)
		{
			return INTISAM(startbufs, startfils, startsect);
		} //INTISAM

		public static unsafe short VeltalinParm(short Parmtype, ref int Value)
		{
			// The incoming Value is not read; GETC1 writes into the local Value_3, which is then
			// copied back.
			int Value_3;
			Int32 res;
			int *Value_ptr = &Value_3;
			{
				res = GETC1(Parmtype, Value_ptr);
			}
			Value = Value_3;
			return (short)res;
		} //GETC1

		#endregion V9.0 extension
	}
}
