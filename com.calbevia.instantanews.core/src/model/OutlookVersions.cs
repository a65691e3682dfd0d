/*
 * Outlook major version numbers; Configuration casts the parsed major version to this.
 */
namespace com.calbevia.instantanews.core.model
{
	public enum OutlookVersions 
	{
		Outlook_97		= 8, 
		Outlook_2000	= 9, 
		Outlook_XP		= 10,
		Outlook_2003	= 11
	}
}
