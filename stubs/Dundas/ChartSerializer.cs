// Stand-in for the chart's serializer (see Chart.cs): it saves a chart's settings, areas, axes,
// legends, series with their points, and titles to a stream as XML, and loads them back into
// another chart, so a chart made once can be copied (014 clones its template chart this way).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Dundas.Charting.WinControl
{
    /// <summary>
    /// Copies a chart's settings to XML and back by reflection: Save writes the chart's size and
    /// colors, then every writable value property (text, number, enum, color or font) as an
    /// attribute and every other property as a child element, recursing into nested objects, named
    /// collections and data points. Load reads that XML between BeginInit and EndInit, setting the
    /// attributes it matches and clearing each collection before it rebuilds the items.
    /// </summary>
    public class ChartSerializer
    {
        // The Control properties a chart saves besides its own.
        private static readonly string[] ControlProperties = { "BackColor", "ForeColor", "Width", "Height" };
        private readonly Chart chart;

        internal ChartSerializer(Chart chart)
        {
            this.chart = chart;
        }

        /// <summary>Writes the chart at the stream's position; the stream stays open.</summary>
        public void Save(Stream stream)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.CloseOutput = false;
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("Chart");
                foreach (string name in ControlProperties)
                {
                    PropertyInfo property = typeof(Chart).GetProperty(name);
                    writer.WriteAttributeString(name, ToText(property.GetValue(chart, null)));
                }
                WriteObject(writer, chart);
                writer.WriteEndElement();
            }
        }

        /// <summary>Reads a chart saved by Save from the stream's position, in place of what this chart holds.</summary>
        public void Load(Stream stream)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.CloseInput = false;
            XmlDocument document = new XmlDocument();
            using (XmlReader reader = XmlReader.Create(stream, settings))
                document.Load(reader);
            chart.BeginInit();
            ReadObject(document.DocumentElement, chart);
            chart.EndInit();
        }

        private static bool IsValue(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Color) || type == typeof(Font);
        }

        // The chart's own properties: those declared by the types of this library.
        private static PropertyInfo[] Properties(Type type)
        {
            return Array.FindAll(type.GetProperties(BindingFlags.Public | BindingFlags.Instance), p =>
                p.DeclaringType.Namespace == typeof(Chart).Namespace && p.GetIndexParameters().Length == 0
                && p.PropertyType != typeof(ChartSerializer));
        }

        private static void WriteObject(XmlWriter writer, object value)
        {
            PropertyInfo[] properties = Properties(value.GetType());
            foreach (PropertyInfo property in properties)
            {
                if (property.CanWrite && property.GetSetMethod() != null && IsValue(property.PropertyType))
                {
                    object item = property.GetValue(value, null);
                    if (item != null)
                        writer.WriteAttributeString(property.Name, ToText(item));
                }
            }
            foreach (PropertyInfo property in properties)
            {
                if (IsValue(property.PropertyType) || property.PropertyType == typeof(double[]))
                    continue;
                object item = property.GetValue(value, null);
                if (item == null)
                    continue;
                writer.WriteStartElement(property.Name);
                if (item is INamedCollection)
                {
                    foreach (object element in (IEnumerable)item)
                    {
                        writer.WriteStartElement(element.GetType().Name);
                        WriteObject(writer, element);
                        writer.WriteEndElement();
                    }
                }
                else if (item is DataPointCollection)
                {
                    foreach (DataPoint point in (DataPointCollection)item)
                    {
                        writer.WriteStartElement("DataPoint");
                        writer.WriteAttributeString("XValue", ToText(point.XValue));
                        string[] y = new string[point.YValues.Length];
                        for (int i = 0; i < y.Length; i++)
                            y[i] = ToText(point.YValues[i]);
                        writer.WriteAttributeString("YValues", string.Join(";", y));
                        writer.WriteEndElement();
                    }
                }
                else
                    WriteObject(writer, item);
                writer.WriteEndElement();
            }
        }

        private static void ReadObject(XmlElement element, object value)
        {
            Type type = value.GetType();
            foreach (XmlAttribute attribute in element.Attributes)
            {
                PropertyInfo property = type.GetProperty(attribute.Name, BindingFlags.Public | BindingFlags.Instance);
                if (property != null && property.GetSetMethod() != null && IsValue(property.PropertyType))
                    property.SetValue(value, FromText(attribute.Value, property.PropertyType), null);
            }
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child == null)
                    continue;
                PropertyInfo property = type.GetProperty(child.Name, BindingFlags.Public | BindingFlags.Instance);
                if (property == null)
                    continue;
                object item = property.GetValue(value, null);
                if (item is INamedCollection)
                {
                    INamedCollection collection = (INamedCollection)item;
                    collection.Clear();
                    foreach (XmlNode itemNode in child.ChildNodes)
                    {
                        if (!(itemNode is XmlElement))
                            continue;
                        object created = Activator.CreateInstance(collection.ItemType);
                        ReadObject((XmlElement)itemNode, created);
                        collection.AddItem(created);
                    }
                }
                else if (item is DataPointCollection)
                {
                    DataPointCollection points = (DataPointCollection)item;
                    points.Clear();
                    foreach (XmlNode pointNode in child.ChildNodes)
                    {
                        XmlElement pointElement = pointNode as XmlElement;
                        if (pointElement == null)
                            continue;
                        DataPoint point = new DataPoint();
                        point.XValue = (double)FromText(pointElement.GetAttribute("XValue"), typeof(double));
                        string[] y = pointElement.GetAttribute("YValues").Split(';');
                        point.YValues = new double[y.Length];
                        for (int i = 0; i < y.Length; i++)
                            point.YValues[i] = (double)FromText(y[i], typeof(double));
                        points.Add(point);
                    }
                }
                else if (item != null)
                    ReadObject(child, item);
            }
        }

        private static string ToText(object value)
        {
            if (value is Color)
            {
                Color color = (Color)value;
                if (color.IsEmpty)
                    return "";
                return color.IsNamedColor ? color.Name : "#" + color.ToArgb().ToString("X8");
            }
            if (value is Font)
                return TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(value);
            if (value is double)
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is float)
                return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object FromText(string text, Type type)
        {
            if (type == typeof(Color))
            {
                if (text.Length == 0)
                    return Color.Empty;
                if (text.StartsWith("#"))
                    return Color.FromArgb(int.Parse(text.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                return Color.FromName(text);
            }
            if (type == typeof(Font))
                return TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(text);
            if (type.IsEnum)
                return Enum.Parse(type, text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
