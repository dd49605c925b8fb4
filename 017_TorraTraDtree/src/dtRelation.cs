using System;
using System.Collections;
using System.ComponentModel;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree
{
	/// <summary>
	/// Links a record to another record of the session: each time the owner becomes current, the
	/// related record is read by Index with the key taken from the owner's Fields (comma
	/// separated, one per index segment) and its controls are refreshed.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class dtRelation
	{
		internal dtSession m_Session = null;
		private string m_Record = "";
		private string m_Index = "";
		private string m_Fields = "";

		public dtRelation()
		{
		}

		public dtRelation(string Record, string Index, string Fields)
		{
			m_Record = Record;
			m_Index = Index;
			m_Fields = Fields;
		}

		[Description("The Instance name of the related Record.")]
		public string Record
		{
			get { return m_Record; }
			set { m_Record = value; }
		}

		[Description("The Index of the related Record used to read it.")]
		public string Index
		{
			get { return m_Index; }
			set { m_Index = value; }
		}

		[Description("The owner's Fields that make the key, comma separated.")]
		public string Fields
		{
			get { return m_Fields; }
			set { m_Fields = value; }
		}

		/// <summary>
		/// Reads the related record for the owner's current values. Returns the related record,
		/// or null when the session does not know it.
		/// </summary>
		internal dtRecord Do(dtRecord owner)
		{
			if (m_Session == null) return null;
			dtRecord related = m_Session.GetRecord(m_Record);
			if (related == null) return null;
			string[] flds = m_Fields.Split(',');
			ArrayList keys = related.IndexFields(m_Index);
			related.Clear();
			for (int i = 0; i < flds.Length && i < keys.Count; i++)
				related.SetFieldAsString((string)keys[i], owner.GetFieldAsString(flds[i].Trim()));
			related.SetDefaultIndex(m_Index);
			if (!related.Find(FIND_MODE.EQ)) related.Clear();
			related.SetControls();
			return related;
		}
	}

	/// <summary>
	/// The relations of a record.
	/// </summary>
	public sealed class dtRelationsCollection : CollectionBase
	{
		public dtRelation this[int index]
		{
			get { return (dtRelation)List[index]; }
			set { List[index] = value; }
		}

		public int Add(dtRelation relation)
		{
			return List.Add(relation);
		}

		public void AddRange(dtRelation[] relations)
		{
			foreach (dtRelation r in relations) List.Add(r);
		}

		public void Remove(dtRelation relation)
		{
			List.Remove(relation);
		}
	}
}
