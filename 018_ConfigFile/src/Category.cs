/*
 * Groups keywords under one category in a name-sorted list, flagged when written as a SUBSYSTEM
 * block; Add throws on a duplicate name. No_Category names the catch-all category.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ConfigFile
{
	internal static class Constants
	{
		public const string No_Category = "(Not Categorized)";
	}

	public class Category
	{
		
		private Boolean isSubsystem;
		internal SortedList kwordhash;
		
		public Boolean IsSubsystem
		{
			get { return isSubsystem; }
		}
		
		
		public Category(Boolean subsystem) 
		{
			isSubsystem = subsystem;
			kwordhash= new SortedList();
		}
		
		public void Add (String keywordName, Keyword kw) 
		{
			kwordhash.Add(keywordName, kw);
		}
	}
}
