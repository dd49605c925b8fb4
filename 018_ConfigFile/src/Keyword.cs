/*
 * Enumerations for keyword value types, flag on/off status and yes/no settings.
 */
using System;

namespace ConfigFile
{
	public enum kwTypes
	{
		String,
		Number,
		Keyword,
		YesNo,
		YesNoString,
		MultiString,
		Size,
		OptionalString,
	}
	
	public enum KwStatus
	{
		Enabled,
		Disabled
	}
	
	public enum KwYNStatus
	{
		YES,
		NO,
		Not_Set
	}
}
