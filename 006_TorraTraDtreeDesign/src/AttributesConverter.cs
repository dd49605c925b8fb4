using System ;
using System.ComponentModel ;
using System.ComponentModel.Design ;
using System.ComponentModel.Design.Serialization ;
using System.Globalization ;
using System.Reflection ;

namespace TorraTra.Dtree.Design
{
    public sealed class AttributesConverter : ExpandableObjectConverter
    {
        #region ExpandableObjectConverter implementation

        public override bool CanConvertTo(
  ITypeDescriptorContext context,
  Type destinationType)
        {
            // Reporting true for InstanceDescriptor lets the form designer ask ConvertTo for a
            // constructor call, so the settings are written into generated code instead of being
            // lost.
            if (destinationType == typeof (InstanceDescriptor))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            // Only proceed if the value is actually an Attributes instance
            if (value != null && value.GetType() == typeof (dtAttributes))
            {
                // If we can convert to a string, just return a blank
                // string, since the ToString override doesn't return
                // anything reliable.
                if (destinationType == (typeof (string)))
                {
                    // The property grid shows this blank text beside the expandable node, while
                    // the child properties still show the individual settings.
                    return "";
                }

                // If we can convert to an InstanceDescriptor, generate
                // one describing how to convert back.
                if (destinationType == (typeof (InstanceDescriptor)))
                {
                    // Get the Attributes object to serialize
                    dtAttributes dtAttributes = (dtAttributes) value;
                    // The two arrays must stay the same length and in the same order, because slot
                    // i of types picks the constructor parameter that receives slot i of the
                    // values.
                    object[] dtAttributesValue = null;
                    Type[] types = null;
                    // We need different constructors depending
                    // on the field type
                    if (dtAttributes.FieldType == (int) dtAttributes.fieldType.BOOL)
                    {
                        // A BOOL field uses the three-argument (int, bool, int) constructor. Its
                        // third argument is DateTimeMode, since only the CHAR and NUMBER branches
                        // overwrite slot 2.
                        dtAttributesValue = new object[3] ;
                        types = new Type[3] ;
                    }
                    else
                    {
                        // CHAR and NUMBER fields each fill all seven slots. Both signatures begin
                        // with int, bool, int, and slots 5 and 6 differ: CHAR ends string, bool
                        // and NUMBER ends string, int.
                        dtAttributesValue = new object[7] ;
                        types = new Type[7] ;
                    }
                    types[0] = typeof(int) ;
                    dtAttributesValue[0] = dtAttributes.FieldType ;
                    types[1] = typeof(bool) ;
                    dtAttributesValue[1] = dtAttributes.Protected ;
                    types[2] = typeof(int) ;
                    // This is the default for slot 2; the CHAR and NUMBER branches replace it with
                    // MaxChars, which is also an int, so types[2] stays valid.
                    dtAttributesValue[2] = dtAttributes.DateTimeMode ;
                    if (dtAttributes.FieldType == (int)dtAttributes.fieldType.CHAR)
                    {
                        dtAttributesValue[2] = dtAttributes.MaxChars ;
                        types[3] = typeof(int) ;
                        dtAttributesValue[3] = dtAttributes.AutoCaps ;
                        types[4] = typeof(int) ;
                        dtAttributesValue[4] = dtAttributes.Special ;
                        types[5] = typeof(string) ;
                        dtAttributesValue[5] = dtAttributes.Mask ;
                        types[6] = typeof(bool) ;
                        dtAttributesValue[6] = dtAttributes.CharAsChar ;
                    }
                    else if (dtAttributes.FieldType == (int)dtAttributes.fieldType.NUMBER)
                    {
                        dtAttributesValue[2] = dtAttributes.MaxChars ;
                        types[3] = typeof(int) ;
                        dtAttributesValue[3] = dtAttributes.DecPos ;
                        types[4] = typeof(int) ;
                        dtAttributesValue[4] = dtAttributes.NumMode ;
                        types[5] = typeof(string) ;
                        dtAttributesValue[5] = dtAttributes.Range ;
                        types[6] = typeof(int) ;
                        dtAttributesValue[6] = dtAttributes.Special ;
                    }
                    // Find the constructor we need to use
                    ConstructorInfo ctor = typeof (dtAttributes).GetConstructor(types);
                    // If we can get it, and it's not null,
                    // create an InstanceDescriptor which Visual Studio can
                    // use to emit source code that will create an actual instance
                    // of the Attributes class.
                    if (ctor != null)
                    {
                        // The designer emits a call to ctor with these values in this order.
                        return new InstanceDescriptor(ctor, dtAttributesValue);
                    }
                    // If we don't have the constructor we need, return the
                    // base conversion, whatever that is.
                    else
                    {
                        // Without a matching constructor, the base converter decides; for
                        // InstanceDescriptor it normally throws NotSupportedException.
                        return base.ConvertTo(context, culture, value, destinationType);
                    }
                }
            }
            // Otherwise, return the base conversion results.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        #endregion
    }
}
