using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree
{
	/// <summary>
	/// One edit of a dtTextBox. EditType is one of Mandatory, Mandatory_Fill, Scan, Validate,
	/// DupKey and UserEdit. EditIf, when set, is either a function name or "left op right" and
	/// the edit runs only when it holds. KeyComp lists the key values for Validate and DupKey,
	/// separated by '+'; each is a {record.field} reference, a quoted literal or "*" for the text
	/// box's own value, which is also the key when KeyComp is empty.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class dtEditItem
	{
		internal dtSession m_Session = null;
		private string m_EditType = "Mandatory";
		private bool m_Enabled = true;
		private bool m_Warning = false;
		private bool m_DoDescription = false;
		private bool m_Lookup = false;
		private string m_KeyComp = "";
		private string m_IndexName = "";
		private string m_EditIf = "";
		private string m_UserEdit = "";
		private dtRecord m_Record = null;
		private dtSubfile m_Subfile = null;
		private dtScan m_Scan = null;
		private dtMaps m_Maps = null;

		public dtEditItem()
		{
		}

		public dtEditItem(dtEditItem item)
		{
			m_Session = item.m_Session;
			m_EditType = item.m_EditType;
			m_Enabled = item.m_Enabled;
			m_Warning = item.m_Warning;
			m_DoDescription = item.m_DoDescription;
			m_Lookup = item.m_Lookup;
			m_KeyComp = item.m_KeyComp;
			m_IndexName = item.m_IndexName;
			m_EditIf = item.m_EditIf;
			m_UserEdit = item.m_UserEdit;
			m_Record = item.m_Record;
			m_Subfile = item.m_Subfile;
			m_Scan = item.m_Scan;
			m_Maps = item.m_Maps;
		}

		public string EditType { get { return m_EditType; } set { m_EditType = value; } }
		public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		/// <summary>A failing edit with Warning set is shown but lets the value through.</summary>
		public bool Warning { get { return m_Warning; } set { m_Warning = value; } }
		/// <summary>Validate: the found record is shown in its controls.</summary>
		public bool DoDescription { get { return m_DoDescription; } set { m_DoDescription = value; } }
		/// <summary>Validate: the record is only looked up; a missing key is no error.</summary>
		public bool Lookup { get { return m_Lookup; } set { m_Lookup = value; } }
		public string KeyComp { get { return m_KeyComp; } set { m_KeyComp = value; } }
		public string IndexName { get { return m_IndexName; } set { m_IndexName = value; } }
		public string EditIf { get { return m_EditIf; } set { m_EditIf = value; } }
		public string UserEdit { get { return m_UserEdit; } set { m_UserEdit = value; } }
		public dtRecord Record { get { return m_Record; } set { m_Record = value; } }
		public dtSubfile Subfile { get { return m_Subfile; } set { m_Subfile = value; } }
		public dtScan Scan { get { return m_Scan; } set { m_Scan = value; } }
		public dtMaps Maps { get { return m_Maps; } set { m_Maps = value; } }

		public override string ToString()
		{
			return m_EditType;
		}

		/// <summary>
		/// Runs the edit on the text box's value. Returns the resource key of the error, or null
		/// when the value passes (or the edit does not apply).
		/// </summary>
		internal string Check(dtTextBox tb)
		{
			if (!m_Enabled || !EditIfHolds(tb)) return null;
			string value = tb.GetValue();
			switch (m_EditType)
			{
				case "Mandatory":
					if (value.Trim().Length == 0 || (tb.Attributes.FieldType == dtTextBox.DT_FLDTYPE.NUMERIC && tb.GetDouble() == 0))
						return "Edit_Mandatory";
					return null;
				case "Mandatory_Fill":
					if (value.Trim().Length < tb.Attributes.MaxChars) return "Edit_Mandatory_Fill";
					return null;
				case "Validate":
				{
					dtRecord rec = m_Record;
					if (rec == null) return null;
					if (FindKey(tb, rec, rec))
					{
						if (m_DoDescription) rec.SetControls();
						if (m_Maps != null) m_Maps.Do(tb, rec);
						return null;
					}
					if (m_Lookup) return null;
					return "Edit_Validate";
				}
				case "DupKey":
				{
					dtRecord rec = m_Record != null ? m_Record : tb.Record;
					if (rec == null) return null;
					CTRecord probe = new CTRecord(rec.Table);
					try
					{
						if (!FindKey(tb, rec, probe)) return null;
						// The record being updated may keep its own key.
						if (dtApp.Status != dtApp.STATUS.INSERT && !rec.IsNew() && probe.GetRecordPos() == rec.GetRecordPos())
							return null;
						return "Edit_DupKey";
					}
					finally
					{
						probe.Dispose();
					}
				}
				case "UserEdit":
					if (m_UserEdit.Length == 0) return null;
					object r = CallUserFunction(m_UserEdit, tb.FindForm(), new object[] { tb, this });
					if (r is bool && !(bool)r) return "Edit_UserEdit";
					return null;
			}
			return null;
		}

		/// <summary>
		/// Clears target, fills the segments of IndexName (or of the default index) from KeyComp
		/// and finds it. rec names the table and gives the index's segments.
		/// </summary>
		private bool FindKey(dtTextBox tb, dtRecord rec, CTRecord target)
		{
			ArrayList segs = rec.IndexFields(m_IndexName);
			string[] parts = m_KeyComp.Length > 0 ? m_KeyComp.Split('+') : new string[] { "*" };
			target.Clear();
			if (m_IndexName.Length > 0) target.SetDefaultIndex(m_IndexName);
			for (int i = 0; i < parts.Length && i < segs.Count; i++)
			{
				string p = parts[i].Trim();
				string v = p == "*" ? tb.GetRecordText() : Resolve(p, tb.Record);
				target.SetFieldAsString((string)segs[i], v);
			}
			return target.Find(FIND_MODE.EQ);
		}

		/// <summary>
		/// The value of a token: {record.field} reads the session's record, {field} the text
		/// box's own record, "text" is a literal and anything else is taken as it is.
		/// </summary>
		internal string Resolve(string token, dtRecord own)
		{
			if (token.StartsWith("{") && token.EndsWith("}"))
			{
				string[] names = token.Substring(1, token.Length - 2).Split('.');
				dtRecord r = own;
				string fld = names[0];
				if (names.Length > 1)
				{
					r = m_Session != null ? m_Session.GetRecord(names[0]) : null;
					fld = names[1];
				}
				if (r == null) return "";
				return r.GetFieldAsString(fld);
			}
			if (token.Length > 1 && token.StartsWith("\"") && token.EndsWith("\""))
				return token.Substring(1, token.Length - 2);
			return token;
		}

		/// <summary>
		/// An empty EditIf always holds. One word calls that user function, which returns bool.
		/// Three words compare left and right with =, &lt;&gt;, &gt;, &gt;=, &lt;, &lt;=; a '#'
		/// after the operator compares numbers instead of text.
		/// </summary>
		internal bool EditIfHolds(dtTextBox tb)
		{
			if (m_EditIf == null || m_EditIf.Length == 0) return true;
			string[] words = m_EditIf.Split();
			if (words.Length == 1)
			{
				object r = CallUserFunction(words[0], tb.FindForm(), new object[] { tb, this });
				return !(r is bool) || (bool)r;
			}
			if (words.Length != 3) return true;
			string left = Resolve(words[0], tb.Record);
			string right = Resolve(words[2], tb.Record);
			string op = words[1];
			int cmp;
			if (op.EndsWith("#"))
			{
				op = op.Substring(0, op.Length - 1);
				double leftNumber = 0, rightNumber = 0;
				double.TryParse(left, NumberStyles.Any, CultureInfo.CurrentCulture, out leftNumber);
				double.TryParse(right, NumberStyles.Any, CultureInfo.CurrentCulture, out rightNumber);
				cmp = leftNumber.CompareTo(rightNumber);
			}
			else cmp = string.CompareOrdinal(left.Trim(), right.Trim());
			switch (op)
			{
				case "=": return cmp == 0;
				case "<>": return cmp != 0;
				case ">": return cmp > 0;
				case ">=": return cmp >= 0;
				case "<": return cmp < 0;
				case "<=": return cmp <= 0;
			}
			return true;
		}

		/// <summary>
		/// Calls the first public method of that name found on the entry assembly's types, on
		/// the form, as the defaults of the combo and check boxes do. Returns null when there is
		/// no such method or it fails (the failure is shown).
		/// </summary>
		internal static object CallUserFunction(string name, System.Windows.Forms.Form form, object[] args)
		{
			Assembly asm = Assembly.GetEntryAssembly();
			if (asm == null) return null;
			foreach (Type t in asm.GetTypes())
			{
				MethodInfo m = t.GetMethod(name);
				if (m == null) continue;
				try
				{
					return m.Invoke(m.IsStatic ? null : form, args);
				}
				catch (Exception ex)
				{
					dtError.Show("User Function: " + name + "\n\n" + ex.Message);
					return null;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// The edits of a text box, run in list order.
	/// </summary>
	public sealed class dtEditItemsCollection : CollectionBase
	{
		public dtEditItem this[int index]
		{
			get { return (dtEditItem)List[index]; }
			set { List[index] = value; }
		}

		public int Add(dtEditItem item)
		{
			return List.Add(item);
		}

		public void AddRange(dtEditItem[] items)
		{
			foreach (dtEditItem i in items) List.Add(i);
		}

		public void Insert(int index, dtEditItem item)
		{
			List.Insert(index, item);
		}

		public void Remove(dtEditItem item)
		{
			List.Remove(item);
		}
	}
}
