/*
 * Defines the settings of screen-only subfile columns: name, engine field type, length and
 * accumulation choice. It also keeps them in a typed, ordered collection, and GetNames returns
 * their names in that same order.
 */
using System;
using System.Collections;
using System.ComponentModel;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree
{
	/// <summary>
	/// A subfile column that has no field in the table: it is shown and accumulated but never
	/// written.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class dtVirtualField
	{
		private string m_Name = "";
		private FIELD_TYPE m_Type = FIELD_TYPE.CHARS;
		private int m_Length = 0;
		/// <summary>
		/// The designer default is "(none)", and the value is picked through AccumConverter.
		/// </summary>
		private string m_Accum = "(none)";

		public dtVirtualField()
		{
		}

		public dtVirtualField(string Name, FIELD_TYPE Type, int Length, string Accum)
		{
			m_Name = Name;
			m_Type = Type;
			m_Length = Length;
			m_Accum = Accum;
		}

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public FIELD_TYPE Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}

		public int Length
		{
			get { return m_Length; }
			set { m_Length = value; }
		}

		[DefaultValue("(none)"), TypeConverter(typeof(TorraTra.Dtree.Design.AccumConverter))]
		public string Accum
		{
			get { return m_Accum; }
			set { m_Accum = value; }
		}

		/// <summary>
		/// The name is what the designer's collection editor shows for each entry.
		/// </summary>
		public override string ToString()
		{
			return m_Name;
		}
	}

	/// <summary>
	/// The virtual fields of a subfile, in column order.
	/// </summary>
	public sealed class dtVirtualFields : CollectionBase
	{
		public dtVirtualField this[int index]
		{
			get { return (dtVirtualField)List[index]; }
			set { List[index] = value; }
		}

		public int Add(dtVirtualField field)
		{
			return List.Add(field);
		}

		public void AddRange(dtVirtualField[] fields)
		{
			// A null array throws before anything is added. Null entries inside the array are
			// added as they are.
			foreach (dtVirtualField f in fields) List.Add(f);
		}

		public void Remove(dtVirtualField field)
		{
			List.Remove(field);
		}

		public ArrayList GetNames()
		{
			// A new list is built on each call, so callers can change it without touching the
			// collection.
			ArrayList names = new ArrayList();
			foreach (dtVirtualField f in List) names.Add(f.Name);
			return names;
		}
	}
}
