/*
 * Contract for OPML readers. One overload loads from a URL or path, and the other reads an
 * XmlDocument that is already loaded.
 */
using System.Xml;
namespace com.calbevia.instantanews.parser.opml
{
	public interface OpmlParser
	{
		OpmlFile parse(string url);
		OpmlFile parse(XmlDocument document);
	}
}
