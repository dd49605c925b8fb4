/*
 * Lets the Windows Forms designer show, edit and serialize a dtSessionAdvancedParams value as a
 * group of five integers. A comma-separated string is parsed into the five constructor arguments
 * and written back in the same order, so text round-trips through the property grid. That same
 * order (CT_BUFS, CT_FILS, CT_SECT, CT_DBUFS, CT_USERPROF) is used to build an InstanceDescriptor
 * for generated code, to sort the expanded sub-properties, and to rebuild the object from edited
 * sub-property values.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Collections;
using System.Globalization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace TorraTra.Dtree.Design
{
	/// <summary>
	/// Type converter for dtSessionAdvancedParams.
	/// </summary>
	public sealed class AdvancedParamsConverter : ExpandableObjectConverter {
		
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) return true;
			return base.CanConvertTo(context, destinationType);
		}
		
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if (sourceType == typeof(string)) return true;
			else return base.CanConvertFrom (context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, 
			object value) {

			if (value is string) {

				string s;
				string[] s1;

				try {

					s = (string)value;
					// Fields map by position, so "10,20,30,40,50" becomes CT_BUFS=10 through
					// CT_USERPROF=50; fields past the fifth are ignored, and fewer than five makes
					// the indexing below throw.
					s1 = s.Split(',');

					return new dtSessionAdvancedParams(Convert.ToInt32(s1[0]), Convert.ToInt32(s1[1]), Convert.ToInt32(s1[2]), Convert.ToInt32(s1[3]), Convert.ToInt32(s1[4]));
				}
				catch {
					// Any failure, whether too few fields, non-numeric text or an int overflow,
					// becomes this one ArgumentException, and the original exception is discarded.
					throw new ArgumentException("The arguments were not valid.");
				}
			} else {
				return base.ConvertFrom (context, culture, value);
			}

		}

		public override object ConvertTo(ITypeDescriptorContext context,
		CultureInfo culture, object value, Type destinationType) 
		{
			if (value != null) {

				// The exact type is compared, so a value of a derived type falls through to the
				// base conversion.
				if (value.GetType() == typeof(dtSessionAdvancedParams)) {

					if (destinationType == typeof(string)) {
						dtSessionAdvancedParams p; 
						p = (dtSessionAdvancedParams)value;
						string s = p.CT_BUFS.ToString() + "," + p.CT_FILS.ToString() + "," + p.CT_SECT.ToString()
							+ "," + p.CT_DBUFS.ToString() + "," + p.CT_USERPROF.ToString();
						return s;
					}

					if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) {
					
						dtSessionAdvancedParams p; 
						object[] args;
						Type[] types;
						ConstructorInfo ci;

						p = (dtSessionAdvancedParams)value;
						args = new Object[5];
						types = new Type[5];

						types[0] = typeof(int);
						args[0] = p.CT_BUFS;

						types[1] = typeof(int);
						args[1] = p.CT_FILS;

						types[2] = typeof(int);
						args[2] = p.CT_SECT;

						types[3] = typeof(int);
						args[3] = p.CT_DBUFS;

						types[4] = typeof(int);
						args[4] = p.CT_USERPROF;

						// Looks up the public constructor that takes five ints, the same one
						// ConvertFrom and CreateInstance call.
						ci = typeof(dtSessionAdvancedParams).GetConstructor(types);
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, args);
					}

				}
			}

			return base.ConvertTo (context, culture, value, destinationType);

		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context) { 
			return true; 
		} 
 
		public override PropertyDescriptorCollection GetProperties( 
			ITypeDescriptorContext context, object value, Attribute[] attrs) { 

			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(typeof(dtSessionAdvancedParams), attrs);
			// Sorting by this name list fixes the order of the sub-properties in the grid to match
			// the string and constructor order.
			return pdc.Sort(new string[] {"CT_BUFS", "CT_FILS", "CT_SECT", "CT_DBUFS", "CT_USERPROF"});

		} 

		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues) { 
			// The grid passes the current sub-property values keyed by property name; each is
			// unboxed directly as Int32, so a missing key or a non-int value throws here.
			return new dtSessionAdvancedParams((Int32)propertyValues["CT_BUFS"], (Int32)propertyValues["CT_FILS"], (Int32)propertyValues["CT_SECT"], (Int32)propertyValues["CT_DBUFS"], (Int32)propertyValues["CT_USERPROF"]);
		} 

		/// <summary>
		/// Returning true makes the grid rebuild the whole value through CreateInstance whenever a
		/// sub-property is edited.
		/// </summary>
		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) { 
			return true; 
		} 

	}

}
