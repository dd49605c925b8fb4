using System.Windows.Forms;

namespace veltalinISAMExplorer
{
	/// <summary>
	/// Reserved columns
	/// </summary>
	enum COLUMNS
	{
		/// <summary>
		/// Explicit values 0 to 2 keep the reserved columns' order fixed.
		/// </summary>
		ROWNUM = 0,
		ROWID = 1,
		RECBYT = 2
	};
}
