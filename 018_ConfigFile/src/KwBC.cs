/*
 * Keyword holds one definition read from a Keyword XML element, together with the value read from
 * the configuration file. SetValues and GetValues convert between the element's child tags and the
 * fields in the same layout, so a definition survives a round trip through ParseXml and
 * WriteNewXml. Assigning Value sets the Changed flag that decides whether StreamCfg writes the
 * keyword. EditKeyword hides the read-only properties with settable ones over the same fields, for
 * editing at run time.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Xml;

namespace ConfigFile
{
	public class Keyword {
		#region PropertiesImplementation 
		protected String name;
		protected object defaultValue;
		/// <summary>
		/// Declared as object, but SetValues stores a string here; an empty Category tag becomes
		/// No_Category.
		/// </summary>
		protected Object category;
		protected kwTypes type;
		protected ArrayList values;
		protected object minValue;
		protected object maxValue;
		protected ArrayList platforms;
		protected string description;
		private object value;
		/// <summary>
		/// Changed only through the Value setter, and cleared by Clear and Reset; StreamCfg writes
		/// only keywords for which it is true.
		/// </summary>
		private Boolean changed = false;
		
		protected bool deprecated;
		
		protected String serverVar; 
		protected Regex regularExp;
		
		protected int attention;
		protected String comment;
		
		public string Name 
		{
			get
			{
				return name;
			}
		}
		
		public object DefaultValue
		{
			get
			{
				return defaultValue;
			}
		}
		
		public object Category
		{
			get
			{
				return category;
			}
		}
		
		public kwTypes Type
		{
			get
			{
				return type;
			}
		}
		
		public ArrayList Values
		{
			get
			{
				return values;
			}
		}
		
		public object MinValue
		{
			get
			{
				return minValue;
			}
		}		
		public object MaxValue
		{
			get
			{
				return maxValue;
			}
		}
		
		public ArrayList Platforms
		{
			get
			{
				return platforms;
			}
		}
		
		public string Description
		{
			get
			{
				return description;
			}
		}
		#endregion
		
		// Implementation
		public object Value
		{
			get
			{
				return value;
			}
			// Any assignment marks the keyword changed, even a return to its default, except
			// setting a flag keyword to Disabled, which clears the flag so StreamCfg leaves it
			// out. For flag keywords the value must be a KwStatus, because of the unboxing cast.
			set
			{
				this.value = value;
				if (type == kwTypes.Keyword && (KwStatus)this.value==KwStatus.Disabled)  
				{
					changed=false;
				}else {
					changed=true;
				}
			}
		}
		
		public Boolean Changed 
		{
			get 
			{
				return changed; 
			}
		}
		
		public Boolean Deprecated
		{
			get
			{
				return deprecated;
			}
		}
		
		public String ServerVar
		{
			get
			{
				return serverVar;
			}
		}
		
		public Regex RegularExp 
		{
			get
			{
				return regularExp;
			}
		}
		
		public int Attention 
		{
			get
			{
				return attention;
			}
		}
		
		public String Comment
		{
			get
			{
				return comment;
			}
		}
		
		
		/// <summary>
		/// Drops the value entirely; for a flag keyword this leaves Value null, which ReadCfg
		/// checks before casting.
		/// </summary>
		public void Clear() 
		{
			changed = false;
			value = null;
		}
		
		/// <summary>
		/// Flag keywords go back to Disabled; keywords of other types keep their value but are no
		/// longer written out.
		/// </summary>
		public void Reset() 
		{
			if (Type == kwTypes.Keyword) 
			{
				value = KwStatus.Disabled;
			}
			changed = false;
		}
		
		/// <summary>
		/// Fills the definition from a Keyword element. The name attribute is required, and every
		/// missing child tag reads as an empty string. Type must match one of the listed names
		/// exactly, and an Attention_Level that is not an integer raises an exception.
		/// </summary>
		public void SetValues(XmlNode xmlKeyword)
		{
			string tmp = String.Empty;
			
			name = xmlKeyword.Attributes["name"].Value;
			
			category = readXmlTag("Category", xmlKeyword);
			if (category.ToString() == string.Empty) 
			{
				category = Constants.No_Category;
			}
			
			defaultValue = readXmlTag("Default", xmlKeyword);
			
			// Double quotes are removed from the description.
			description = readXmlTag("Description", xmlKeyword).Replace("\"", String.Empty);
			
			maxValue = readXmlTag("Max", xmlKeyword);
			
			minValue = readXmlTag("Min", xmlKeyword);
			
			tmp = readXmlTag("Type", xmlKeyword);
			switch (tmp)
			{
				case "String":
					type = kwTypes.String;
					break;
				case "Number":
					type = kwTypes.Number;
					break;
				case "Keyword":
					type = kwTypes.Keyword;
					break;
				case "YesNo":
					type = kwTypes.YesNo;
					break;
				case "YesNoString":
					type = kwTypes.YesNoString;
					break;
				case "MultiString":
					type = kwTypes.MultiString;
					break;
				case "Size":
					type = kwTypes.Size;
					break;
				case "OptionalString":
					type = kwTypes.OptionalString;
					break;
				default:
					throw new Exception("Please rewiew the type of the xmlKeyword: " + name.ToString());
			}
			
			tmp = String.Empty;
			tmp = readXmlTag("Values", xmlKeyword);
			// A comma-separated list such as "a,b" adds two entries. Entries are appended to any
			// existing list rather than replacing it, and spaces around the commas are kept.
			if (tmp != string.Empty) 
			{
				if (values == null) 
				{
					values = new ArrayList();
				}	
				string[] valuesArray = tmp.Split(new Char[] {','});
				foreach (string s in valuesArray) 
				{
					values.Add(s);
				}
			}
			
			tmp = string.Empty;
			tmp = readXmlTag("Platform", xmlKeyword);
			if (tmp != string.Empty) 
			{
				if (platforms == null) 
				{
					platforms = new ArrayList();
				}	
				string[] array = tmp.Split(new Char[] {','});
				foreach (string s in array) 
				{
					platforms.Add(s);
				}
			}
			
			tmp = String.Empty;
			tmp = readXmlTag("Deprecated", xmlKeyword);
			// Only "Y" and "N" change the flag; any other text leaves it as it was.
			if (tmp != string.Empty) 
			{
				if (tmp == "Y") 
				{
					deprecated = true;
				}
				else if (tmp == "N") 
				{
					deprecated = false;
				}
			}
			
			tmp = String.Empty;
			tmp = readXmlTag("Server_Var", xmlKeyword);
			
			serverVar = tmp;
			
			tmp = string.Empty;
			tmp = readXmlTag("Regular_Expression", xmlKeyword);
			
			// A Regex is created even when the tag is missing; the empty pattern that results
			// matches any string.
			regularExp = new Regex(tmp);
			
			tmp = string.Empty;
			tmp = readXmlTag("Attention_Level", xmlKeyword);
			if (tmp != string.Empty) 
			{
				try 
				{
					attention = int.Parse(tmp);
				}
				catch 
				{
					throw new Exception("Attention Level of " + name + " have invalid format");
				}
			}
			
			comment = readXmlTag("Comment", xmlKeyword);
			
			return;
		}
		
		/// <summary>
		/// Returns the inner text of the first child element with that tag, or an empty string when
		/// there is none, so SetValues never receives null.
		/// </summary>
		private string readXmlTag(string tag, XmlNode xmlKeyword)
		{
			XmlNode node = xmlKeyword[tag];
			if (node != null)
			{
					return node.InnerText;
			}
			else 
			{
				return string.Empty;
			}
		}
		
		
		/// <summary>
		/// Writes the definition into mainNode, which must belong to an XmlDocument, as a name
		/// attribute plus child elements using the tags SetValues reads. The current Value and the
		/// Changed flag are not written. Throws when no name has been loaded.
		/// </summary>
		public void GetValues(XmlNode mainNode)
		{
			if (name != null)
			{
				
				XmlDocument xml = mainNode.OwnerDocument; 
				string tmp = string.Empty;
				
				XmlAttribute nameAttr = xml.CreateAttribute("name");
				
				nameAttr.Value = name.ToString();
				mainNode.Attributes.Append(nameAttr);
				
				XmlNode node = xml.CreateElement("Category");
				node.AppendChild(xml.CreateTextNode(category.ToString()));
				mainNode.AppendChild(node);
				
				node = xml.CreateElement("Default");
				// DefaultValue must be non-null here; SetValues stores an empty string when the
				// tag is missing.
				node.AppendChild(xml.CreateTextNode(defaultValue.ToString()));
				mainNode.AppendChild(node);
				
				node = xml.CreateElement("Type");
				node.AppendChild(xml.CreateTextNode(type.ToString()));
				mainNode.AppendChild(node);
				
				node = xml.CreateElement("Deprecated");
				// Written as Y or N, the two values that SetValues understands.
				if (deprecated) 
				{
					node.AppendChild(xml.CreateTextNode("Y"));
				}
				else 
				{
					node.AppendChild(xml.CreateTextNode("N"));
				}
				
				mainNode.AppendChild(node);
				
				node = xml.CreateElement("Server_Var");
				if (serverVar != null) {
					node.AppendChild(xml.CreateTextNode(serverVar));
				}
				
				mainNode.AppendChild(node);
				
				// Values and Platform are rejoined with commas, so ["a", "b"] becomes "a,b"; an
				// absent list leaves the element empty.
				node = xml.CreateElement("Values");
				
				tmp = String.Empty;
				
				if (values != null) 
				{
					foreach (Object obj in values) 
					{
						tmp += obj.ToString() + ",";
					}
					// Removes the trailing comma. An empty list gives an empty string, so
					// the element is left empty.
					if (tmp.Length > 0) 
					{
						node.AppendChild(xml.CreateTextNode(tmp.Remove(tmp.Length - 1)));
					}
				}
				mainNode.AppendChild(node);
				
				node = xml.CreateElement("Min");
				if (minValue != null) 
				{
					node.AppendChild(xml.CreateTextNode(minValue.ToString()));
				}
				else 
				{
					node.AppendChild(xml.CreateTextNode(String.Empty));
				}
				
				mainNode.AppendChild(node);
				
				node = xml.CreateElement("Max");
				if (maxValue != null) 
				{
					node.AppendChild(xml.CreateTextNode(maxValue.ToString()));
				}
				else 
				{
					node.AppendChild(xml.CreateTextNode(String.Empty));
				}
				
				mainNode.AppendChild(node);
				
				node = xml.CreateElement("Attention_Level");
				// Written even when it was never set, in which case it is 0.
				node.AppendChild(xml.CreateTextNode(attention.ToString()));
				mainNode.AppendChild(node);
				
				node = xml.CreateElement("Regular_Expression");
				if (regularExp != null) {
					node.AppendChild(xml.CreateTextNode(regularExp.ToString()));
				}
				mainNode.AppendChild(node);
				
				node = xml.CreateElement("Platform");
				tmp = String.Empty;
				
				if (platforms != null) 
				{
					foreach (Object obj in platforms) 
					{
						tmp += obj.ToString() + ",";
					}
					if (tmp.Length > 0)
					{
						node.AppendChild(xml.CreateTextNode(tmp.Remove(tmp.Length - 1)));
					}
				}
				
				mainNode.AppendChild(node);
				
				node = xml.CreateElement("Description");
				
				node.AppendChild(xml.CreateTextNode(description.ToString()));
				mainNode.AppendChild(node);
				
				node = xml.CreateElement("Comment");
				
				node.AppendChild(xml.CreateTextNode(Comment));
				mainNode.AppendChild(node);
				
				return;
			}
			
			throw new Exception();
		}
	}
	
	/// <summary>
	/// Each new property hides the base one rather than overriding it; code that holds a Keyword
	/// reference still sees the read-only getters, which read the same fields. Setting Type does
	/// not touch the current value.
	/// </summary>
	public class EditKeyword : Keyword
	{
		protected Boolean isnew;
		
		new public String Name {
			get {
				return name;
			}
			set {
				name=value;
			}
		}
		
		new public object DefaultValue {
			get {
				return defaultValue;
			}
			set {
				defaultValue=value;
			}
		}
		
		new public Object Category {
			get {
				return category;
			}
			set {
				category=value;
			}
		}
		
		new public kwTypes Type {
			get {
				return type;
			}
			set {
				type=value;
			}
		}
		
		new public ArrayList Values {
			get {
				return values;
			}
			set {
				values=value;
			}
		}
		
		new public object MinValue {
			get {
				return minValue;
			}
			set {
				minValue=value;
			}
		}
		
		new public object MaxValue {
			get {
				return maxValue;
			}
			set {
				maxValue=value;
			}
		}
		
		new public ArrayList Platforms {
			get {
				return platforms;
			}
			set {
				platforms=value;
			}
		}
		
		new public string Description {
			get {
				return description;
			}
			set {
				description=value;
			}
		}
		
		new public Boolean Deprecated {
			get {
				return deprecated;
			}
			set {
				deprecated=value;
			}
		}
		
		new public String ServerVar {
			get {
				return serverVar;
			}
			set {
				serverVar=value;
			}
		}
		
		new public Regex RegularExp {
			get {
				return regularExp;
			}
			set {
				regularExp=value;
			}
		}
		
		new public int Attention {
			get {
				return attention;
			}
			set {
				attention=value;
			}
		}
		
		new public String Comment {
			get {
				return comment;
			}
			set {
				comment=value;
			}
		}
		
		public Boolean IsNew {
			get {
				return isnew;
			}
			set {
				isnew=value;
			}
		}
	}
}
