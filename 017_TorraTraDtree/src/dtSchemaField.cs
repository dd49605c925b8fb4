/*
 * Holds one column's description (name, FIELD_TYPE, length, precision, scale, null flag and
 * numeric flag) as a plain settable record, plus a list of such records built on CollectionBase.
 * dtTable.GetSchema fills this list from an open table, and CreateTempTable reads it back in list
 * order to add fields before creating a Temp table.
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
	DesignTimeVisible(false),
	TypeConverter(typeof(SchemaFieldConverter))
	]
	public sealed class dtSchemaField 
	{
		private String m_Name;
		private TorraTra.VeltalinDb.FIELD_TYPE m_Type;
		private int m_Length;
		private int m_Prec;
		private int m_Scale;
		private bool m_nullFlag;
		private bool m_IsNumeric;

		public dtSchemaField() 
		{}

		/// <summary>
		/// Stores every argument as given, with no checks; GetSchema passes in the values it reads
		/// from each CTField.
		/// </summary>
		public dtSchemaField(String Name,FIELD_TYPE Type,int Length,int Prec,int Scale, bool NullFlag, bool IsNumeric)
		{
			m_Name = Name;
			m_Type = Type;
			m_Length = Length;
			m_Prec = Prec;
			m_Scale = Scale;
			m_nullFlag = NullFlag;
			m_IsNumeric = IsNumeric;
		}
		
		public String Name
		{
			get {return m_Name; }
			set { m_Name = value; }
		}
		public FIELD_TYPE Type
		{
			get {return m_Type; }
			set { m_Type = value; }
		}
		public int Length
		{
			get {return m_Length; }
			set { m_Length = value; }
		}
		public bool IsNumeric
		{
			get {return m_IsNumeric; }
			set { m_IsNumeric = value; }
		}
		public int Prec
		{
			get {return m_Prec; }
			set { m_Prec = value; }
		}
		public int Scale
		{
			get {return m_Scale; }
			set { m_Scale = value; }
		}
		public bool NullFlag
		{
			get {return m_nullFlag; }
			set { m_nullFlag = value; }
		}

	}

	public sealed class dtSchemaFields : CollectionBase 
	{
		
		public dtSchemaFields() 
		{	
		}
		/// <summary>
		/// On an empty list this returns null for any index. Otherwise the index goes to the
		/// underlying list, which throws when it is out of range.
		/// </summary>
		public dtSchemaField this[int index] 
		{
			get 
			{
				if (List.Count > 0) return List[index] as dtSchemaField;
				else return null;  
			}
			set { List[index] = value; }
		}    
		
		/// <summary>
		/// Searches linearly with exact, case-sensitive string equality and returns the first
		/// match, or null when no field matches. If two fields share a name, only the earlier one
		/// can be reached here.
		/// </summary>
		public dtSchemaField this[String fieldName] 
		{
			get 
			{
				foreach (dtSchemaField f in List)
				{
					if (f.Name == fieldName)
					{
						return f;
					}
				}
				return null;
			}

		}    

		public int Add(dtSchemaField item) 
		{
			return List.Add(item);
		}
		public void Insert(int index, dtSchemaField item) 
		{
			List.Insert(index,item);
		}
		public void Remove(dtSchemaField item) 
		{
			List.Remove(item);
		}
	}
}
