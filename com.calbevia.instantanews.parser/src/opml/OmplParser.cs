using System.Xml;
namespace com.calbevia.instantanews.parser.opml
{
	public interface OmplParser
	{
		OpmlFile parse(string url);
		OpmlFile parse(XmlDocument document);
	}
}
