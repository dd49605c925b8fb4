/*
 * Lists the mode values that ResetRecord casts to short and passes to UPDCURI.
 */
namespace TorraTra.Isam
{
	partial class mVeltalin
	{
		#region Unspecified functions

		//UPDCURI
		public enum RESET_MODE : short
		{
			RESET_ONLY = 0,

			REREAD_RECORD = 2,

			RESET_CURRENT_RECORD = 3
		}
		#endregion Unspecified functinos
	}
}
