/*
 * Holds five integer engine settings for a session, each with its own default. A type converter
 * lets the designer show and edit them as one property.
 */
using System;
using System.ComponentModel;

namespace TorraTra.Dtree
{
	/// <summary>
	/// The engine parameters a dtSession sends before logon. The defaults (10, 32, 32, 10, 513)
	/// are the values dtSession._Logon leaves unsent.
	/// </summary>
	[TypeConverter(typeof(TorraTra.Dtree.Design.AdvancedParamsConverter))]
	public sealed class dtSessionAdvancedParams
	{
		private int m_CT_BUFS = 10;
		private int m_CT_FILS = 32;
		private int m_CT_SECT = 32;
		private int m_CT_DBUFS = 10;
		private int m_CT_USERPROF = 513;

		public dtSessionAdvancedParams()
		{
		}

		/// <summary>
		/// Sets all five values at once, in the order given, with no range checking. The
		/// parameterless constructor keeps the field defaults.
		/// </summary>
		public dtSessionAdvancedParams(int CT_BUFS, int CT_FILS, int CT_SECT, int CT_DBUFS, int CT_USERPROF)
		{
			m_CT_BUFS = CT_BUFS;
			m_CT_FILS = CT_FILS;
			m_CT_SECT = CT_SECT;
			m_CT_DBUFS = CT_DBUFS;
			m_CT_USERPROF = CT_USERPROF;
		}

		/// <summary>
		/// Each DefaultValue matches its field initializer, so the designer serializes only the
		/// values that differ from them.
		/// </summary>
		[DefaultValue(10), Description("The number of index buffers.")]
		public int CT_BUFS
		{
			get { return m_CT_BUFS; }
			set { m_CT_BUFS = value; }
		}

		[DefaultValue(32), Description("The number of files.")]
		public int CT_FILS
		{
			get { return m_CT_FILS; }
			set { m_CT_FILS = value; }
		}

		[DefaultValue(32), Description("The node sectors.")]
		public int CT_SECT
		{
			get { return m_CT_SECT; }
			set { m_CT_SECT = value; }
		}

		[DefaultValue(10), Description("The number of data buffers.")]
		public int CT_DBUFS
		{
			get { return m_CT_DBUFS; }
			set { m_CT_DBUFS = value; }
		}

		[DefaultValue(513), Description("The user profile mask.")]
		public int CT_USERPROF
		{
			get { return m_CT_USERPROF; }
			set { m_CT_USERPROF = value; }
		}
	}
}
