using System;
using System.ComponentModel;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree
{
	/// <summary>
	/// Copies fields from a record that was just found (by a Scan or a Validate edit) into other
	/// records of the session. Map is a list of "target=source" pairs separated by ';', where
	/// target is {record.field} (or {field} of the text box's record) and source a field of the
	/// found record. The targets' controls are refreshed.
	/// </summary>
	[Description("Field mappings applied after a Scan or a Validate")]
	public sealed class dtMaps : Component
	{
		internal dtSession m_Session = null;
		private string m_Instance = null;
		private string m_Map = "";

		public string Instance
		{
			get { return m_Instance; }
			set { m_Instance = value; }
		}

		[Category("_DT-Data"), DefaultValue(""), Description("The mappings: {record.field}=sourcefield;...")]
		public string Map
		{
			get { return m_Map; }
			set { m_Map = value; }
		}

		public void Do(dtTextBox tb, dtRecord source)
		{
			foreach (string pair in m_Map.Split(';'))
			{
				string[] sides = pair.Split('=');
				if (sides.Length != 2) continue;
				string target = sides[0].Trim();
				string src = sides[1].Trim();
				if (target.StartsWith("{") && target.EndsWith("}")) target = target.Substring(1, target.Length - 2);
				string[] names = target.Split('.');
				dtRecord rec = tb != null ? tb.Record : null;
				string fld = names[0];
				if (names.Length > 1)
				{
					rec = m_Session != null ? m_Session.GetRecord(names[0]) : null;
					fld = names[1];
				}
				if (rec == null) continue;
				try
				{
					rec.SetFieldAsString(fld, source.GetFieldAsString(src));
					if (rec != source) rec.SetControls();
				}
				catch (CTException ex)
				{
					dtError.Show(ex, "Maps : " + pair + " ");
				}
			}
		}
	}
}
