using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree.Design
{
	/// <summary>
	/// Lists the fields of the table bound to a dtComboBox or a dtTextBox. The schema is read
	/// first when it is still empty.
	/// </summary>
	public sealed class ComboBoxFieldNameConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			dtTable table = null;
			if (context.Instance is dtComboBox) table = ((dtComboBox)context.Instance).Table;
			else if (context.Instance is dtTextBox) table = ((dtTextBox)context.Instance).Table;
			return FieldNames(table);
		}

		internal static TypeConverter.StandardValuesCollection FieldNames(dtTable table)
		{
			if (table == null) return null;
			if (table.Schema.Fields.Count == 0 && !table.GetSchema()) return null;
			return new StandardValuesCollection(table.Schema.GetFieldsNames());
		}
	}

	/// <summary>
	/// Lists the fields of the table bound to a dtCheckBox.
	/// </summary>
	public sealed class CheckBoxFieldNameConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			if (context.Instance is dtCheckBox)
				return ComboBoxFieldNameConverter.FieldNames(((dtCheckBox)context.Instance).Table);
			return null;
		}
	}

	/// <summary>
	/// The defaults a text or combo box understands. The list is not exclusive, so a literal in
	/// quotes, a {record.field} reference or a user function name can be typed as well.
	/// </summary>
	public sealed class DefaultConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return false;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(new string[] { "(none)", "SYSDATE", "SYSTIME", "FIRSTREC", "LASTREC" });
		}
	}

	/// <summary>
	/// The defaults a check box understands; as with DefaultConverter other values can be typed.
	/// </summary>
	public sealed class DefaultCheckBoxConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return false;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(new string[] { "(none)", "Checked" });
		}
	}

	/// <summary>
	/// Lists the databases of the session bound to a dtDatabase (GetDbNames answers only at
	/// design time).
	/// </summary>
	public sealed class DbNameConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return false;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			if (context.Instance is dtDatabase)
			{
				dtDatabase db = (dtDatabase)context.Instance;
				if (db.Session != null)
				{
					ArrayList names = db.Session.GetDbNames();
					if (names != null) return new StandardValuesCollection(names);
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Offers the dtRecord components of the form.
	/// </summary>
	public sealed class RecordConverter : ReferenceConverter
	{
		public RecordConverter() : base(typeof(dtRecord))
		{
		}
	}

	/// <summary>
	/// Offers the dtSubfile grids of the form.
	/// </summary>
	public sealed class SubfileConverter : ReferenceConverter
	{
		public SubfileConverter() : base(typeof(dtSubfile))
		{
		}
	}

	/// <summary>
	/// A schema is written as "new dtTableSchema()" followed by its fields and indexes.
	/// </summary>
	public sealed class TableSchemaConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor)) return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value is dtTableSchema)
			{
				dtTableSchema s = (dtTableSchema)value;
				if (destinationType == typeof(string))
					return s.Fields.Count + " Fields, " + s.Indexes.Count + " Indexes";
				if (destinationType == typeof(InstanceDescriptor))
					return new InstanceDescriptor(typeof(dtTableSchema).GetConstructor(Type.EmptyTypes), null, false);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// A field is written as a call to its seven-argument constructor.
	/// </summary>
	public sealed class SchemaFieldConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor)) return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value is dtSchemaField)
			{
				dtSchemaField f = (dtSchemaField)value;
				if (destinationType == typeof(string)) return f.Name;
				if (destinationType == typeof(InstanceDescriptor))
				{
					ConstructorInfo ci = typeof(dtSchemaField).GetConstructor(new Type[] { typeof(string), typeof(FIELD_TYPE), typeof(int), typeof(int), typeof(int), typeof(bool), typeof(bool) });
					return new InstanceDescriptor(ci, new object[] { f.Name, f.Type, f.Length, f.Prec, f.Scale, f.NullFlag, f.IsNumeric }, true);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// An index is written as a call to its five-argument constructor; its segments follow as
	/// content.
	/// </summary>
	public sealed class SchemaIndexConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor)) return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value is dtSchemaIndex)
			{
				dtSchemaIndex i = (dtSchemaIndex)value;
				if (destinationType == typeof(string)) return i.Name;
				if (destinationType == typeof(InstanceDescriptor))
				{
					ConstructorInfo ci = typeof(dtSchemaIndex).GetConstructor(new Type[] { typeof(string), typeof(KEY_TYPE), typeof(int), typeof(bool), typeof(bool) });
					return new InstanceDescriptor(ci, new object[] { i.Name, i.Type, i.Length, i.Dup, i.Null }, false);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// A segment is written as a call to its three-argument constructor.
	/// </summary>
	public sealed class SchemaSegmentConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor)) return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value is dtSchemaSegment)
			{
				dtSchemaSegment s = (dtSchemaSegment)value;
				if (destinationType == typeof(string)) return s.Name;
				if (destinationType == typeof(InstanceDescriptor))
				{
					ConstructorInfo ci = typeof(dtSchemaSegment).GetConstructor(new Type[] { typeof(string), typeof(SEG_MODE), typeof(bool) });
					return new InstanceDescriptor(ci, new object[] { s.Name, s.Mode, s.Desc }, true);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
