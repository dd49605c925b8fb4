/*
 * Describes one index (name, KEY_TYPE, key length, duplicate and null flags) and owns that index's
 * list of segment descriptors, plus a list of indexes that can be looked up by name. GetSchema in
 * dtTable first adds each index and then appends its segments through the name indexer.
 * CreateTempTable walks the same structure, calling AddIndex and then AddSegment in list order.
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
		TypeConverter(typeof(SchemaIndexConverter))
	]
	public sealed class dtSchemaIndex  
	{
		private String m_Name;
		private TorraTra.VeltalinDb.KEY_TYPE m_Type;
		private int m_Length;
		private bool m_Dup;
		private bool m_Null;
		/// <summary>
		/// Created when the object is constructed, so Segments is never null on a new index, even
		/// after the parameterless constructor; the setter can still replace it.
		/// </summary>
		private dtSchemaSegments m_Segments = new dtSchemaSegments();

		public dtSchemaIndex() 
		{	}

		/// <summary>
		/// Takes no segments; callers append them through Segments afterwards.
		/// </summary>
		public dtSchemaIndex(String Name,TorraTra.VeltalinDb.KEY_TYPE Type,int Length, bool Dup, bool Null)
		{
			m_Name = Name;
			m_Type = Type;
			m_Length = Length;
			m_Dup = Dup;
			m_Null = Null;

		}

		public String Name
		{
			get {return m_Name; }
			set { m_Name = value; }
		}

		public TorraTra.VeltalinDb.KEY_TYPE Type
		{
			get {return m_Type; }
			set { m_Type = value; }
		}

		public int Length
		{
			get {return m_Length; }
			set { m_Length = value; }
		}

		public bool Dup
		{
			get {return m_Dup; }
			set { m_Dup = value; }
		}

		public bool Null
		{
			get {return m_Null; }
			set { m_Null = value; }
		}
		/// <summary>
		/// Content visibility makes the designer serialize the segments into the existing list,
		/// rather than assigning a new list object.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		]
		public dtSchemaSegments Segments
		{
			get {return m_Segments; }
			set { m_Segments = value; }
		}

		/// <summary>
		/// Always returns true, so the designer writes out Segments even when the list is empty.
		/// </summary>
		bool ShouldSerializeSegments()
		{
			return true;
		}

	}

	public sealed class dtSchemaIndexes : CollectionBase 
	{
		
		public dtSchemaIndexes() 
		{	
		}
		/// <summary>
		/// Returns null for any index only when the list is empty; otherwise an out-of-range index
		/// throws from the list.
		/// </summary>
		public dtSchemaIndex this[int index] 
		{
			get 
			{
				if (List.Count > 0) return List[index] as dtSchemaIndex;
				else return null;  
			}
			set { List[index] = value; }
		}
		/// <summary>
		/// Returns the first exact-name match or null. GetSchema calls this right after Add, so
		/// with duplicate index names the segments go to the earlier index.
		/// </summary>
		public dtSchemaIndex this[String indexName] 
		{
			get 
			{
				foreach (dtSchemaIndex f in List)
				{
					if (f.Name == indexName)
					{
						return f;
					}
				}
				return null;
			}

		}    


		public int Add(dtSchemaIndex item) 
		{
			return List.Add(item);
		}
		public void Insert(int index, dtSchemaIndex item) 
		{
			List.Insert(index,item);
		}
		public void Remove(dtSchemaIndex item) 
		{
			List.Remove(item);
		}
	}
}
