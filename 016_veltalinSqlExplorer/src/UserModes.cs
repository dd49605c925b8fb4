/*
 * Declare table and grid view modes, and CSV or XML formats.
 */
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
	enum MODE
	{
		TABLE,
		RECORDGRID,
		STATEMENTGRID,
	}

	enum FORMAT
	{
		CSV,
		XML,
	}
}
