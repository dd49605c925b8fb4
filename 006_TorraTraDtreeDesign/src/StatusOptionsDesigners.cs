/*
 * Two type converters for status options in the designer. StatusOptionsConverter shows a
 * dtStatusOptions as an expandable grid entry with empty summary text and serializes it through a
 * constructor taking four ints in the order Normal, Insert, Delete, User. StatusOptionConverter
 * shows a single int option as a hexadecimal literal and reports that it cannot convert to an
 * InstanceDescriptor.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Globalization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;


namespace TorraTra.Dtree.Design {
	/// <summary>
	/// summary description for statusoptionsconverter.
	/// </summary>

	public sealed class StatusOptionsConverter : ExpandableObjectConverter {
		
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) return true;
			return base.CanConvertTo(context, destinationType);
		}
		
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			if (value != null) {
				if (value.GetType() == typeof(dtStatusOptions)) {
					if (destinationType == typeof(string)) {
						// An empty string leaves the collapsed grid row blank; the values are seen
						// and edited by expanding it.
						return "";
					}
						
					if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) {
					dtStatusOptions p; 
					object[] args;
					Type[] types;
					ConstructorInfo ci;

					p = (dtStatusOptions)value;
					args = new Object[4];
					types = new Type[4];

					types[0] = typeof(int);
					args[0] = p.Normal;

					types[1] = typeof(int);
					args[1] = p.Insert;
					
					types[2] = typeof(int);
					args[2] = p.Delete;

					types[3] = typeof(int);
					args[3] = p.User;

					ci = typeof(dtStatusOptions).GetConstructor(types);
					// If no constructor takes four ints, the base conversion is used instead of
					// building a descriptor with a null constructor.
					if (ci != null) {
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, args);
					}
					return base.ConvertTo (context, culture, value, destinationType);
				}
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);

		}

	}

	/// <summary>
	/// Summary description for StatusOptionConverter.
	/// </summary>
	
	public sealed class StatusOptionConverter : TypeConverter {

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			// Returning false withholds InstanceDescriptor conversion for the int; every other
			// destination type is left to the base converter.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) return false;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			if (value != null) {
				if (value.GetType() == typeof(int)) {
					if (destinationType == typeof(string)) {
						// Formats as uppercase hex and pads to at least two digits: 5 gives
						// "0x05", 255 gives "0xFF", and 4096 gives "0x1000" with no padding.
						string s = ((int)value).ToString("X");
						s = s.PadLeft(2,'0');
						return "0x" + s ;
					}
				}
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
    
    }

}
