using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TorraTra.VeltalinDb;

namespace DtreeExample
{
	/// <summary>
	/// A data-entry form built from the Dtree controls: DtreeExample [--design] [data folder]. The
	/// folder (by default DtreeExample in the temporary folder) gets the database "dtreedemo" and
	/// its table "customers" the first time. --design shows the components on a design surface
	/// with their designers' verbs instead.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			bool design = args.Length > 0 && args[0] == "--design";
			int first = design ? 1 : 0;
			string dir = args.Length > first ? args[first] : Path.Combine(Path.GetTempPath(), "DtreeExample");
			Directory.CreateDirectory(dir);
			CreateData(dir);
			Application.EnableVisualStyles();
			if (design) Application.Run(new DesignMode(dir));
			else Application.Run(new CustomerForm(dir));
		}

		/// <summary>
		/// Creates the database and the customers table when they are missing.
		/// </summary>
		internal static void CreateData(string dir)
		{
			CTSession session = new CTSession(SESSION_TYPE.CTDB_SESSION);
			session.SetPath(dir);
			session.Logon("local", "ADMIN", "ADMIN");
			try
			{
				StringBuilder path = new StringBuilder(256);
				if (!session.FindDatabase("dtreedemo", path)) session.CreateDatabase("dtreedemo", dir);
				CTDatabase db = new CTDatabase(session);
				db.Connect("dtreedemo");
				if (!db.FindTable("customers", path))
				{
					CTTable table = new CTTable(db);
					table.AddField("CODE", FIELD_TYPE.FSTRING, 6);
					table.AddField("NAME", FIELD_TYPE.FSTRING, 30);
					table.AddField("TYPE", FIELD_TYPE.FSTRING, 1);
					table.AddField("BALANCE", FIELD_TYPE.SFLOAT, 8);
					table.AddField("ACTIVE", FIELD_TYPE.FSTRING, 1);
					table.AddIndex("CODE_IDX", KEY_TYPE.FIXED_INDEX, false, false);
					table.AddSegment("CODE_IDX", "CODE", SEG_MODE.SCHSEG_SEG);
					table.SetPath(dir);
					table.Create("customers", CREATE_MODE.NORMAL);
					db.AddTable("customers", dir);
				}
				db.Disconnect();
			}
			finally
			{
				session.Logout();
			}
		}
	}
}
