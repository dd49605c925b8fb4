using System;
using System.Collections;
using System.ComponentModel;

namespace TorraTra.Dtree
{
	/// <summary>
	/// One entry of a combo box's fixed list: the value stored in the record and the text shown.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class KeyValuePair
	{
		private string m_RecordValue = "";
		private string m_DisplayValue = "";

		public KeyValuePair()
		{
		}

		public KeyValuePair(string RecordValue, string DisplayValue)
		{
			m_RecordValue = RecordValue;
			m_DisplayValue = DisplayValue;
		}

		[DefaultValue(""), Description("The value stored in the record.")]
		public string RecordValue
		{
			get { return m_RecordValue; }
			set { m_RecordValue = value; }
		}

		[DefaultValue(""), Description("The value shown in the list.")]
		public string DisplayValue
		{
			get { return m_DisplayValue; }
			set { m_DisplayValue = value; }
		}

		public override string ToString()
		{
			return m_RecordValue + " = " + m_DisplayValue;
		}
	}

	/// <summary>
	/// The ValueTable of a dtComboBox, in list order.
	/// </summary>
	public sealed class KeyValuePairs : CollectionBase
	{
		public KeyValuePair this[int index]
		{
			get { return (KeyValuePair)List[index]; }
			set { List[index] = value; }
		}

		public int Add(KeyValuePair pair)
		{
			return List.Add(pair);
		}

		public void AddRange(KeyValuePair[] pairs)
		{
			foreach (KeyValuePair p in pairs) List.Add(p);
		}

		public void Remove(KeyValuePair pair)
		{
			List.Remove(pair);
		}
	}
}
