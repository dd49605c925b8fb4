/*
 * Loads keyword definitions from an XML file into named categories, reads a text configuration
 * file into those keywords' values, and writes back only the changed keywords, as configuration
 * text or as new definition XML. categoriesTable is the state every method shares: ParseXml fills
 * it and must run before ReadCfg, StreamCfg or any search, because those only look up keywords
 * already defined. Each config line passes through cleanComment and NormalizeKw before ReadKeyWord
 * matches it to a keyword by name and converts the value by that keyword's type. AdvancedEdit
 * switches on EditKeyword creation and adds keywords and categories at run time.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace ConfigFile
{
	public class CfgFile
	{		
		/// <summary>
		/// Tracks where ReadCfg is: OUT outside any block, IN inside a SUBSYSTEM block, and
		/// INCOMMENT inside a block whose header line was commented out, so every line of that
		/// block is skipped.
		/// </summary>
		private enum Subsystem
		{			
			IN,
			INCOMMENT,
			OUT
		}
		
		/// <summary>
		/// Set only by the AdvancedEdit constructor; when true, ParseXml creates EditKeyword
		/// objects, whose properties can be assigned.
		/// </summary>
		protected bool AdvEdit;		
		/// <summary>
		/// Maps category name to Category, sorted by name; this order decides the category order in
		/// WriteNewXml, StreamCfg and the keyword enumeration.
		/// </summary>
		protected SortedList<String, Category> categoriesTable;
		
		
		public CfgFile()
		{		
			categoriesTable = new SortedList<String, Category>();
		}
		
		public IEnumerator<KeyValuePair<string, Category>> getCategories() {
			return categoriesTable.GetEnumerator(); 
		}
		
		/// <summary>
		/// Returns null when the category exists but has no keyword of that name, since the
		/// non-generic SortedList indexer yields null for a missing key.
		/// </summary>
		public Keyword getKeywordWithCategory(String kwName, String category) 
		{
			if (categoriesTable[category] != null) 
			{
				return (Keyword) categoriesTable[category].kwordhash[kwName];
			}
			else 
			{
				throw new Exception("Category not found!");
			}
		}
		
		/// <summary>
		/// Rebuilds categoriesTable from the definition file, whose root must be ctscfg with
		/// Categories and Keywords children. The catch-all No_Category entry is added before any
		/// file category, so a keyword with an empty Category element still has a home.
		/// </summary>
		public void ParseXml(String filename)
		{
			categoriesTable.Clear();
			
			XmlDocument doc = new XmlDocument();
			// With XmlResolver set to null, Load fetches no external resources such as DTDs or
			// entities.
			doc.XmlResolver = null;
			doc.Load(filename);
			categoriesTable.Add(Constants.No_Category, new Category(false));			
			
			XmlElement cfgConfig = doc["ctscfg"];
			XmlElement xmlCategories = cfgConfig["Categories"];
			XmlElement xmlKeywords = cfgConfig["Keywords"];
			
			foreach (XmlNode categoryNode in xmlCategories) {				
				// A declared No_Category element is skipped because that key is already present
				// and SortedList.Add would throw on it. Every child of Categories needs a name
				// attribute.
				if (categoryNode.Attributes["name"].Value != Constants.No_Category) {
					bool isSubsystem = false;
					XmlAttribute subsystemAtribute = categoryNode.Attributes["subsystem"];
					if (subsystemAtribute != null) {
						// A missing or unparsable subsystem attribute leaves isSubsystem false;
						// bool.TryParse accepts the True/False text that WriteNewXml writes.
						bool.TryParse(subsystemAtribute.Value, out isSubsystem);
					}					
								
					categoriesTable.Add(categoryNode.Attributes["name"].Value, new Category(isSubsystem));
				}
			}
			
			foreach (XmlNode xmlKeyword in xmlKeywords)
			{
				Keyword newKeyword;
				if (AdvEdit) 
				{	
					newKeyword = new EditKeyword();					
				}
				else
				{
					newKeyword = new Keyword();
				}
				
				// SetValues fills the definition from the element. A keyword naming a category not
				// declared above raises an exception, and a repeated name within one category
				// makes Category.Add throw.
				newKeyword.SetValues(xmlKeyword);				
				String category = newKeyword.Category.ToString();
				Category value = categoriesTable[category];
				if (value != null) 
				{
					value.Add(newKeyword.Name, newKeyword);		
				}
				else 
				{
					throw new Exception("Please rewiew the category of the xmlKeyword: " + newKeyword.Name);
				}
			}
		}
		
		/// <summary>
		/// Writes the definitions back in the layout ParseXml reads: one Category element per table
		/// entry with name and subsystem attributes, then one Keyword element per keyword, with
		/// categories in name order and keywords by name within each. The No_Category entry is
		/// written too; ParseXml skips it on reload and re-creates it.
		/// </summary>
		public void WriteNewXml(String filename)
		{
			XmlDocument doc = new XmlDocument();
			
			XmlNode root = doc.CreateElement("ctscfg");
			doc.AppendChild(root);
			
			XmlNode categories = doc.CreateElement("Categories");
			root.AppendChild(categories);
			
			foreach (KeyValuePair<string, Category>  catPair in categoriesTable) 
			{				
				XmlNode catxml = doc.CreateElement("Category");
				XmlAttribute nameAtt = doc.CreateAttribute("name");
				XmlAttribute subsystemAtt = doc.CreateAttribute("subsystem");
					
				nameAtt.Value = catPair.Key;
				subsystemAtt.Value = catPair.Value.IsSubsystem.ToString();
					
				catxml.Attributes.Append(nameAtt);
				catxml.Attributes.Append(subsystemAtt);
				
				categories.AppendChild(catxml);
			}
			
			XmlNode keywords = doc.CreateElement("Keywords");
			root.AppendChild(keywords);
			
			IDictionaryEnumerator ide = getAllKeys();
			
			XmlNode keywordNode;
			while (ide.MoveNext( )) 
			{
				keywordNode = doc.CreateElement("Keyword");
				
				// GetValues fills the new element with the name attribute and the definition's
				// children; the keyword's current Value is not written.
				keywords.AppendChild(keywordNode);
				((Keyword)ide.Value).GetValues(keywordNode);
			}
			doc.Save(filename);
		}
		
		/// <summary>
		/// Applies one configuration line to its keyword. The line is normalized so that one space
		/// follows its first token. That token is looked up among the non-subsystem categories when
		/// subsystem is null, and otherwise only in that subsystem's category. The text after it,
		/// taken with Substring(first token length + 1), is then converted by the keyword's type.
		/// </summary>
		public void ReadKeyWord(String input, String subsystem)
		{
			Keyword key = null;			
			
			// clean key word
			String normalizedKw=NormalizeKw(input);
			
			String[] strike = normalizedKw.Split(new Char[] {' '});
				
			if (subsystem == null)
			{
				key = searchKey(strike[0], true);							
			}
			else
			{				
				Category cat = categoriesTable[subsystem];
				key = (Keyword) cat.kwordhash[strike[0]];			
			}
				
			if (key!=null)
			{			
				switch (key.Type)
				{
					// A flag keyword is enabled by its name alone; any text after the name is
					// ignored.
					case kwTypes.Keyword:
						key.Value=KwStatus.Enabled;
						break;
						
					// The second token must be YES or NO in any letter case; for example "X no"
					// stores KwYNStatus.NO.
					case kwTypes.YesNo:
						switch (strike[1].ToUpper())
						{
							case "YES":
								key.Value = KwYNStatus.YES;
								break;
							case "NO":
								key.Value = KwYNStatus.NO;
								break;
							default:
								throw new Exception("Invalid value for keyword: "+strike[0]);
						}
						break;
					// Each line adds one entry, so repeated lines for the same keyword build up in
					// order, and StreamCfg writes them back one per line.
					case kwTypes.MultiString:							
						if (key.Value==null)
						{
							key.Value = new ArrayList();
						}
						((ArrayList)key.Value).Add(normalizedKw.Substring(strike[0].Length + 1));
						break;	
						
					// Takes the leading digits as the number, then the first non-blank character
					// after them as the unit. Example: "X 128 m" gives input2 "128 m" and digits
					// "128", then 'M' makes "128 MB". With no suffix the value stays "128"; a
					// letter other than K, M or G throws.
					case kwTypes.Size:
						string input2=normalizedKw.Substring(strike[0].Length + 1);
						int cCount = 0;
						for (;cCount < input2.Length && char.IsNumber(input2[cCount]);cCount++);
						key.Value=input2.Substring(0,cCount);
						for (;cCount<input2.Length; cCount++)
						
						{
							char charCat=input2[cCount];

							if (!char.IsWhiteSpace(charCat))
							{
								switch (char.ToUpper(charCat))
								{
									case 'K':
										key.Value = key.Value+" KB";
										break;
									case 'M':
										key.Value = key.Value+" MB";
										break;
									case 'G':
										key.Value = key.Value+ " GB";
										break;
										
									default:
										throw new Exception("Invalid value suffix for "+key.Name);
								}
								// Ends the scan at the first non-blank character, so only one unit
								// letter is read and any later text is ignored.
								break;
							}
						}
						break;	
				// The value may be left out; an empty string is then stored, and StreamCfg writes
				// the bare name.
				case kwTypes.OptionalString:
					if (strike.Length>1) {
				    	key.Value = normalizedKw.Substring(strike[0].Length + 1);
					}else {
						key.Value = string.Empty;
					}
					break;
				// String, Number and YesNoString keep the raw text after the name, and that text
				// must be present.
				default:
					if (strike.Length>1) {
						key.Value = normalizedKw.Substring(strike[0].Length + 1);
				    }else {
				    	throw new Exception("Expected value for keyword "+strike[0]);
				    }
				    break;
				}
			}else{
				// When the first token names no keyword, the whole normalized line is tried as a
				// name across all categories, so a multi-word flag name such as COMPATIBILITY
				// LARGE_CACHE can match; a match found this way must be a flag keyword.
				key = searchKey(normalizedKw, false);
				if (key!=null){
					if (key.Type==kwTypes.Keyword) {
						key.Value=KwStatus.Enabled;
					}else {
						throw new Exception("Unexpected keyword type for row: "+normalizedKw);
					}
				}else {
					throw new Exception("Cannot identify a keyword in row: "+normalizedKw);
				}
			}
		}
		
		/// <summary>
		/// Reads a configuration file line by line into the keyword values. Lines beginning with
		/// ';' or '/' are commented out but still examined, so a commented SUBSYSTEM block is
		/// followed to its closing brace and its lines are skipped. An uncommented line beginning
		/// with COMMENTS ends the read. Each keyword line goes to ReadKeyWord with the name of the
		/// open subsystem, or with null outside any block.
		/// </summary>
		public void ReadCfg(String filename)
		{
			using (StreamReader reader=new StreamReader(filename)) {
			
			String subsystem = null;
			String input=String.Empty;
			Subsystem subsystemopened=Subsystem.OUT;
			bool keysOpened=false;
			
			while ( (input = reader.ReadLine()) != null)
			{
				if (input==String.Empty)
				{
				  continue;
				}
				
				bool canDiscard=false;
				// Trims the line and, for a comment line, strips its ';' and '/' characters;
				// canDiscard marks the line as one not to apply.
				canDiscard= cleanComment(ref input);
				
				if(!canDiscard && input.ToUpper().StartsWith("COMMENTS"))
				{
				   break;
				}
				
				//if are in some subsystem
				if(subsystemopened!=Subsystem.OUT)
				{
				   // After a SUBSYSTEM header without a brace, the next meaningful line must be
				   // "{"; only commented or blank lines may come between them.
				   if(keysOpened==false)// keywords block of the subsystem not opened yet
				   {
						if(input.StartsWith("{"))
						{
						  	keysOpened=true;
						  	continue;
						}
						else
						{
							if (!canDiscard && input!=String.Empty)
							{
								throw new Exception("Invalid subsystem syntax");
							}
						}
				   }else  // keywords are opened in subsystem
				   {
						// A closing brace ends the block, whether it was live or commented out,
						// and reading returns to top level.
						if(input.StartsWith("}"))
						{
							keysOpened=false;
							subsystemopened=Subsystem.OUT;
		
							subsystem=null;
							continue;
						}		
						else
						{
							// Inside a commented-out block every line is discarded, even a line
							// that is not itself commented.
							if(subsystemopened==Subsystem.INCOMMENT)
							{
								canDiscard=true;
							}
						}  
				   }
				}      
			    // Out of subsystem (normal)
				else
				{
				   	// A SUBSYSTEM header opens a block whether or not it is commented; a commented
				   	// header opens it as INCOMMENT. A brace on the same line opens the keyword
				   	// section at once and is removed before the name is taken, so "SUBSYSTEM abc
				   	// {" gives the subsystem "abc".
				   	if(input.ToUpper().StartsWith("SUBSYSTEM"))
					{
				   		if(canDiscard)
						 subsystemopened=Subsystem.INCOMMENT;
						else	                               
				 		   subsystemopened=Subsystem.IN;
				 		 
				 		if(input.Contains("{"))
						{
							keysOpened = true;
							input = input.Replace("{", String.Empty).Trim();
						}
			               
						// clean key word
						String normalizedKw=NormalizeKw(input);
						
						String[] strike = normalizedKw.Split(new Char[] {' '});
						
						subsystem = normalizedKw.Substring(strike[0].Length + 1);
						continue;
					}
				}      
				// process keyword if out of comments
				if (!canDiscard)
				{
					ReadKeyWord(input, subsystem);
				}
			}

			// Once all lines are read, if the LARGE_CACHE flag is enabled, DAT_MEMORY and
			// IDX_MEMORY values that are plain numbers below 64000 get " MB" appended: "512"
			// becomes "512 MB", while "512 MB" (which ends in B) and "70000" stay as they are. The
			// definitions must declare all three keywords, and a flag's Value is null until it is
			// read or reset, hence the null test.
			Keyword largeCache = searchKey("COMPATIBILITY LARGE_CACHE", false);
			if (largeCache.Value != null && (KwStatus)largeCache.Value == KwStatus.Enabled)
			{
				Keyword DatMem = searchKey("DAT_MEMORY", false);
				Keyword IdxMem = searchKey("IDX_MEMORY", false);
				
				if (!DatMem.Value.ToString().EndsWith("B") && int.Parse(DatMem.Value.ToString()) < 64000)
				{
					DatMem.Value = DatMem.Value + " MB";
				}					
				if (!IdxMem.Value.ToString().EndsWith("B") && int.Parse(IdxMem.Value.ToString()) < 64000)						
				{	
					IdxMem.Value = IdxMem.Value + " MB";
				}
			}
			}
		}
		
		/// <summary>
		/// Overwrites the file with the StreamCfg text, copying the memory stream straight into the
		/// underlying file stream.
		/// </summary>
		public void WriteCfg(String filename)
		{	using (StreamWriter writer=new StreamWriter(filename)) {
			    StreamCfg().CopyTo(writer.BaseStream);
				writer.Flush();
			}
		}

		/// <summary>
		/// Builds the configuration text in a MemoryStream that is rewound to position 0 and owned
		/// by the caller. LOCAL_DIRECTORY and SERVER_DIRECTORY come first, under a Server
		/// Directories banner, then each category follows in name order. Only changed,
		/// non-deprecated keywords are written; each is preceded by its description comment and
		/// followed by a blank line.
		/// </summary>
		public Stream StreamCfg()
		{
     		MemoryStream ms=new MemoryStream();
			// The writer is flushed but never disposed, because disposing it would also close ms
			// before it is returned.
			StreamWriter writer = new StreamWriter(ms);
			
			Keyword kw = searchKey("LOCAL_DIRECTORY", false);
			if (kw.Changed) {
				bool catWritten = false;
				WriteCategory("Server Directories", writer, ref catWritten);
				WriteDesc(kw, writer);
				writer.WriteLine(kw.Name + " " + kw.Value.ToString());
				writer.WriteLine();
			}
			kw = searchKey("SERVER_DIRECTORY", false);
			if (kw.Changed) {
				WriteDesc(kw, writer);
				writer.WriteLine(kw.Name + " " + kw.Value.ToString());
				writer.WriteLine();
			}
			
			foreach (string key in categoriesTable.Keys) 
			{
				// Subsystem categories are wrapped in "SUBSYSTEM name {" and "}" and get no
				// banner; their braces are written even when no keyword inside has changed. Other
				// categories get a banner just before their first written keyword, so a category
				// with nothing changed leaves nothing in the output.
				bool catWritten = false;	
				Category category = categoriesTable[key];
				
				if(category.IsSubsystem)
				{
					writer.WriteLine("SUBSYSTEM " + key + " {");	
					catWritten=true;
				}
				
				foreach (Keyword kwo in category.kwordhash.Values) 
				{    
					// The two directory keywords were already written above, so they are skipped
					// here.
					if (kwo.Name != "LOCAL_DIRECTORY" & kwo.Name != "SERVER_DIRECTORY" && !kwo.Deprecated && kwo.Changed) 
					{
						if (!catWritten){
							WriteCategory(key, writer, ref catWritten);
						}
						WriteDesc(kwo, writer);
						
						switch (kwo.Type)
						{
							case kwTypes.Keyword :
								if (((KwStatus)kwo.Value) == KwStatus.Enabled) 
								{
									writer.WriteLine(kwo.Name);
								}
								break;
							case kwTypes.YesNo:
								// Turns a value held as text, such as "YES", back into KwYNStatus;
								// a Not_Set value is not written.
								kwo.Value = Enum.Parse(typeof(KwYNStatus), kwo.Value.ToString());
								if (((KwYNStatus)kwo.Value) == KwYNStatus.YES || ((KwYNStatus)kwo.Value) == KwYNStatus.NO)
								{
									writer.WriteLine(kwo.Name + " " + kwo.Value.ToString());
								}
								break;
							case kwTypes.MultiString:
								foreach (String value in (ArrayList)kwo.Value)
								{
									writer.WriteLine(kwo.Name + " " + value);
								}
								break;
							case kwTypes.OptionalString:
								if (kwo.Value.ToString()==string.Empty)
								{
									writer.WriteLine(kwo.Name);
								}else {
							    	writer.WriteLine(kwo.Name + " " + kwo.Value.ToString());
								}
								break;
							default:
							    writer.WriteLine(kwo.Name + " " + kwo.Value.ToString());
							    break;
						}
						
						writer.WriteLine();
					}
				}
				if(category.IsSubsystem)
				{
					writer.WriteLine("}");	
				}
			}
			writer.Flush();
		   	ms.Position=0;
		   	
		   	return ms;
		}
		
		/// <summary>
		/// Writes the keyword's comment line: a Comment of "*" means the Description is used, any
		/// other non-empty Comment is written as it is, and an empty one writes nothing.
		/// </summary>
		private void WriteDesc(Keyword kw, StreamWriter writer)
		{
			if (kw.Comment != string.Empty) 
			{
				if (kw.Comment == "*")
				{
					writer.WriteLine(";" + kw.Description);
				}
				else {
				    writer.WriteLine(";" + kw.Comment);
				}
			}
		}
		
		/// <summary>
		/// Writes a three-line banner framed by semicolons and sized to the name. For "Server
		/// Directories" (18 characters) semipad is 20 semicolons, so the top and bottom lines are
		/// 22 semicolons, as wide as "; Server Directories ;". It also sets catwritten, so a
		/// category's banner appears only once.
		/// </summary>
		private void WriteCategory(string category, StreamWriter writer, ref Boolean catwritten) 
		{
			writer.WriteLine();			
			String semipad=new string(';',category.Length+2);	
			
			writer.WriteLine(";" + semipad + ";");
			writer.WriteLine("; " + category + " ;");
			writer.WriteLine(";" + semipad + ";");
			
			writer.WriteLine();
			catwritten=true;
		}
		
		/// <summary>
		/// Keeps the first token, replaces the run of spaces and tabs after it with one space, and
		/// leaves the rest untouched: "NAME   a  b" becomes "NAME a  b". A line with no blank is
		/// returned as it is, and a line ending in blanks after the name gives "NAME ". ReadCfg
		/// passes text that cleanComment has already trimmed.
		/// </summary>
		private String NormalizeKw(String input)
		{
			String output=String.Empty;
			int length= input.Length;
			
			bool space=false;
			int i=0;
			for (;i<length;i++)
			{
				if (input[i]==' '||input[i]=='\t') {space=true;break;}
			}

			if (space) {				
				output = input.Substring(0,i);	
				output += " ";

				space=false;

				int c = i;
				for (;c<length;c++)
				{
					if (input[c]!=' ' && input[c]!='\t')
					{space=true;break;}
				}

				if (space){
				output += input.Substring(c);
				}
			}else {
				output=input;
			}
			 
			return output;
		}

		/// <summary>
		/// Trims the line and, for lines starting with ";" or "/", strips every ";" and "/" so the
		/// text can still be recognised, for example a commented-out SUBSYSTEM line.
		/// </summary>
		private Boolean cleanComment(ref String input)
		{
			Boolean canDiscard=false;
			
			input = input.Trim();
			if(input.StartsWith(";"))
				canDiscard=true;
			else if(input.StartsWith("/"))
				canDiscard=true;

			// Every ';' and '/' becomes a space, including any inside the text itself, and the
			// result is trimmed again.
			if(canDiscard)
			   input=input.Replace(';',' ').Replace('/',' ').Trim();
			
			// True means the line was commented out; callers still inspect the cleaned text.
			return canDiscard;
		}
		
 		/// <summary>
 		/// Enumerates one category's keywords in name order, with Key as the name and Value as the
 		/// Keyword. "*" is rejected outright; any other unknown name makes the generic SortedList
 		/// indexer throw KeyNotFoundException.
 		/// </summary>
 		public IDictionaryEnumerator getCategoryKeys(String category) 
 		{
 			if (category == "*") 
 			{
 				throw new Exception("Invalid category name: " + category);
 			}
 			Category cat = categoriesTable[category];
 			
 			return cat.kwordhash.GetEnumerator();
 		}
		
		/// <summary>
		/// Gets an enumerator with all keywords in all categories
		/// </summary>
		/// <param name="excludeSubSystem">Indicates if keywords within the subsystem categories should be excluded</param> 
		/// <returns>Enumerator with all keywords</returns>
		public KeyWordEnumerator getAllKeys(Boolean excludeSubSystem = false)
		{
			// Walks the categories in name order, and the keywords of each category in name order.
			return new KeyWordEnumerator(categoriesTable, excludeSubSystem);	
		}
		
		public List<Keyword> searchKeys (string pattern)
		{
			List<Keyword> result = new List<Keyword>();
			IDictionaryEnumerator ide = getAllKeys();
			
			while (ide.MoveNext()) 
			{
				// The pattern is upper-cased and then tested as an ordinal substring of each name
				// as stored, so "mem" finds a name containing "MEM".
				if (((Keyword)ide.Value).Name.Contains(pattern.ToUpper()))
				{
					result.Add((Keyword)ide.Value);
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Search for a keyword in all categories
		/// </summary>
		/// <param name="keyword">keyword to search</param>
		/// <param name="excludeSubSystem">Indicates if keywords within the subsystem categories should be excluded</param>
		/// <returns>a keyword</returns>
		public Keyword searchKey(String keyword, Boolean excludeSubSystem = false)
		{
			// Looks up the exact name in every included category; returns null when none has it
			// and throws when more than one does. Excluding subsystems lets a name defined both at
			// top level and inside a subsystem resolve to the top-level one.
			Keyword key = null;

			foreach (Category c in categoriesTable.Values)
			{
				if (excludeSubSystem && c.IsSubsystem) {
					continue;
				}

				Keyword newkey =(Keyword)c.kwordhash[keyword]; 
				if (newkey != null)
				{
					if (key == null)
					{
						key = newkey;
					}
					else
					{
						throw new Exception("Duplicate Keyword Found!");
					}
				}
			}
			
			return key;
		}
		
		public Boolean isCategorySubsystem(String categoryName) 
		{
			return categoriesTable[categoryName].IsSubsystem;
		}
	} 
	
	
	//========================================================================//  
	
	public class AdvancedEdit : CfgFile
	{
		/// <summary>
		/// This must be set before ParseXml runs, so that the loaded definitions are EditKeyword
		/// objects.
		/// </summary>
		public AdvancedEdit () : base()
		{
			AdvEdit = true;
		}
		
		/// <summary>
		/// Adds a definition at run time and returns false for a duplicate. With an empty category,
		/// the name must be absent from every non-subsystem category, and the keyword is filed
		/// under No_Category. Otherwise the named category must already exist, and only that
		/// category is checked.
		/// </summary>
		public Boolean AddKeyWord(EditKeyword newkw) 
		{	
			if (newkw.Category.ToString() == "") 
			{
				var key = searchKey(newkw.Name.ToString(), true);
				if (key != null)
				{
					return false;
				}

				newkw.Category = Constants.No_Category;
			}
			else
			{
				if (categoriesTable[newkw.Category.ToString()].kwordhash.ContainsKey(newkw.Name))
				{
					return false;
				}
			}
			
			categoriesTable[newkw.Category.ToString()].Add(newkw.Name, newkw);
			return true;
		}

		/// <summary>
		/// Adds an empty category, with v as its subsystem flag; returns false for an empty or
		/// existing name.
		/// </summary>
		public Boolean addCategory(String value, Boolean v) 
		{
			if (value != string.Empty && !categoriesTable.ContainsKey(value))
			{
				Category newCat = new Category(v);
				categoriesTable.Add(value, newCat);
				return true;
			}
			return false;
		}
	}
}
