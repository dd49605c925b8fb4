/*
 * Chains the keyword lists of every included category into one IDictionaryEnumerator, with Key as
 * a keyword name and Value as its Keyword. The constructor captures the lists in category-name
 * order and starts on the first one. MoveNext advances the inner enumerator and, when that runs
 * out, moves to the next list, skipping empty ones. Current, Entry, Key and Value all read from
 * the inner enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ConfigFile
{
	public class KeyWordEnumerator : IDictionaryEnumerator
	{
		IDictionaryEnumerator enumerator;
		List<SortedList> all;

		List<SortedList>.Enumerator mainEnumerator;
		
		public object Current 
		{
			get { return enumerator.Current; }
		}
		
		
		public DictionaryEntry Entry
		{
			get { return enumerator.Entry;}
		}
		
		public object Key 
		{
			get { return enumerator.Key; }
		}
		
		public object Value 
		{
			get {return enumerator.Value; }
		}
		
		public KeyWordEnumerator(SortedList<String, Category> categoriesTable, bool excludeSubSystem)
		{
			all = new List<SortedList>();
			foreach (Category c in categoriesTable.Values) 
			{
				if (excludeSubSystem && c.IsSubsystem)
				{
					continue;
				}
				all.Add(c.kwordhash);
			}
			
			mainEnumerator = all.GetEnumerator();
			mainEnumerator.MoveNext();
			enumerator = mainEnumerator.Current.GetEnumerator();
		 }
		
		public IDictionaryEnumerator GetEnumerator()
		{
			return this;
		}
		
		public bool MoveNext() 
		{
			bool moved = enumerator.MoveNext();
			
			if (!moved) 
			{
				while (!moved && mainEnumerator.MoveNext())
				{
					enumerator = mainEnumerator.Current.GetEnumerator();
					moved = enumerator.MoveNext();
				}
			}
			
			return moved;
		}
		
		/// <summary>
		/// Restarts over the lists captured at construction; categories added since then are not
		/// included.
		/// </summary>
		public void Reset()
		{
			mainEnumerator = all.GetEnumerator();
			mainEnumerator.MoveNext();
			enumerator = mainEnumerator.Current.GetEnumerator();
		}
	}
}
