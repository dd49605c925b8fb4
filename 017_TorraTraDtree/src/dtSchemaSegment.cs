/*
 * Records one index segment: the field it covers, its SEG_MODE flags and a Desc flag, together
 * with a positional list of segments. GetSchema sets Desc from the DESCENDING_SEG bit and keeps
 * the full mode as well. CreateTempTable ORs that bit back in when Desc is true, so Desc can add
 * the flag but cannot clear it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;

using TorraTra.VeltalinDb;
using TorraTra.Dtree.Design;

namespace TorraTra.Dtree
{
	[
	ToolboxItem(false),
	TypeConverter(typeof(SchemaSegmentConverter))
	]
	public sealed class dtSchemaSegment 
	{
		private String m_Name;
		private TorraTra.VeltalinDb.SEG_MODE m_Mode;
		private bool m_Desc;

		public dtSchemaSegment() 
		{	}

		public dtSchemaSegment(String Name, SEG_MODE Mode, bool Desc)
		{
			m_Name = Name;
			m_Mode = Mode;
			m_Desc = Desc;
		}

		public String Name
		{
			get {return m_Name; }
			set { m_Name = value; }
		}

		public TorraTra.VeltalinDb.SEG_MODE Mode
		{
			get {return m_Mode; }
			set { m_Mode = value; }
		}

		public bool Desc
		{
			get {return m_Desc; }
			set { m_Desc = value; }
		}

	}

	public sealed class dtSchemaSegments : CollectionBase 
	{
		
		public dtSchemaSegments() 
		{	
		}
		/// <summary>
		/// Returns null for any index when the list is empty. Unlike the field and index lists,
		/// segments have no lookup by name.
		/// </summary>
		public dtSchemaSegment this[int index] 
		{
			get 
			{
                if (List.Count > 0) return List[index] as dtSchemaSegment;
				else return null;  
			}
			set { List[index] = value; }
		}

		public int Add(dtSchemaSegment item) 
		{
			return List.Add(item);
		}
		public void Insert(int index, dtSchemaSegment item) 
		{
			List.Insert(index,item);
		}
		public void Remove(dtSchemaSegment item) 
		{
			List.Remove(item);
		}
	}
}
