using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TorraTra.XML
{
	/// <summary>
	/// Keeps objects in an XML file one after another: Save writes the first one (a preset, or the
	/// header of a recording) and keeps the file open, SaveObject appends each further one (a
	/// recording's sample sets); Load reads the first one back and keeps the file open, LoadObject
	/// reads the next one, null at the end. Close ends either.
	/// </summary>
	public class XMLSerializer
	{
		private StreamWriter writer = null;
		private FileStream readStream = null;
		private XmlReader reader = null;

		/// <summary>
		/// Writes obj as the first object of a new file fileName. Returns true when it was written.
		/// </summary>
		public bool Save(object obj, string fileName)
		{
			Close();
			try
			{
				writer = new StreamWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read), new UTF8Encoding(false));
				return SaveObject(obj);
			}
			catch (Exception)
			{
				Close();
				return false;
			}
		}

		/// <summary>
		/// Appends obj to the file that Save opened, and writes it through at once.
		/// </summary>
		public bool SaveObject(object obj)
		{
			if (writer == null || obj == null)
				return false;
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			settings.Indent = true;
			StringBuilder text = new StringBuilder();
			using (XmlWriter xml = XmlWriter.Create(text, settings))
			{
				XmlSerializerNamespaces names = new XmlSerializerNamespaces();
				names.Add("", "");
				new XmlSerializer(obj.GetType()).Serialize(xml, obj, names);
			}
			writer.WriteLine(text.ToString());
			writer.Flush();
			return true;
		}

		/// <summary>
		/// Opens fileName and reads its first object as a type. It throws when the file does not
		/// start with one.
		/// </summary>
		public object Load(Type type, string fileName)
		{
			Close();
			readStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.ConformanceLevel = ConformanceLevel.Fragment;
			settings.IgnoreWhitespace = true;
			reader = XmlReader.Create(readStream, settings);
			object obj = LoadObject(type);
			if (obj == null)
			{
				Close();
				throw new InvalidDataException(fileName + " holds no " + type.Name + ".");
			}
			return obj;
		}

		/// <summary>
		/// Reads the next object of the file that Load opened, or null at its end (or when the
		/// next one is not a type).
		/// </summary>
		public object LoadObject(Type type)
		{
			if (reader == null)
				return null;
			reader.MoveToContent();
			if (reader.EOF || reader.NodeType != XmlNodeType.Element)
				return null;
			XmlSerializer serializer = new XmlSerializer(type);
			if (!serializer.CanDeserialize(reader))
				return null;
			return serializer.Deserialize(reader);
		}

		/// <summary>
		/// Closes the file being written or read, if any.
		/// </summary>
		public void Close()
		{
			if (writer != null)
			{
				writer.Close();
				writer = null;
			}
			if (reader != null)
			{
				reader.Close();
				reader = null;
			}
			if (readStream != null)
			{
				readStream.Close();
				readStream = null;
			}
		}
	}
}
