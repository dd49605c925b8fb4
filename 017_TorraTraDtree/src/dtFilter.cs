using System;
using System.Collections;
using System.ComponentModel;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree
{
	/// <summary>
	/// One condition of a dtFilter: Left is a field name, Right the value compared with it and
	/// FarRigth the upper value of the between operators.
	/// </summary>
	[TypeConverter(typeof(TorraTra.Dtree.Design.FilterItemConverter))]
	public sealed class Filter
	{
		private string m_Left = "";
		private RANGE_OP m_Operator = RANGE_OP.EQ;
		private string m_Right = "";
		private string m_FarRigth = "";

		public Filter()
		{
		}

		public Filter(string Left, RANGE_OP Operator, string Right, string FarRigth)
		{
			m_Left = Left;
			m_Operator = Operator;
			m_Right = Right;
			m_FarRigth = FarRigth;
		}

		public string Left
		{
			get { return m_Left; }
			set { m_Left = value; }
		}

		public RANGE_OP Operator
		{
			get { return m_Operator; }
			set { m_Operator = value; }
		}

		public string Right
		{
			get { return m_Right; }
			set { m_Right = value; }
		}

		public string FarRigth
		{
			get { return m_FarRigth; }
			set { m_FarRigth = value; }
		}
	}

	/// <summary>
	/// The conditions of a dtFilter.
	/// </summary>
	public sealed class Filters : CollectionBase
	{
		public Filter this[int index]
		{
			get { return (Filter)List[index]; }
			set { List[index] = value; }
		}

		public int Add(Filter filter)
		{
			return List.Add(filter);
		}

		public void AddRange(Filter[] filters)
		{
			foreach (Filter f in filters) List.Add(f);
		}
	}

	/// <summary>
	/// Restricts the records a dtRecord of Table moves through to those meeting every condition.
	/// </summary>
	[Designer(typeof(TorraTra.Dtree.Design.FilterDesigner)), Description("A filter on a Table's records")]
	public sealed class dtFilter : Component
	{
		private dtTable m_Table = null;
		private Filters m_Filters = new Filters();

		[Category("_DT-Data"), DefaultValue(null)]
		public dtTable Table
		{
			get { return m_Table; }
			set { m_Table = value; }
		}

		[Category("_DT-Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Filters Conditions
		{
			get { return m_Filters; }
		}
	}
}
