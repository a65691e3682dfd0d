/*
 * Returns a new SAXRssParserImpl for each call. That parser stores per-request state in its
 * fields, so callers should not share one instance across concurrent parses.
 */
using com.calbevia.instantanews.core.model;

namespace com.calbevia.instantanews.parser.rss
{
	//Classe factory
	public class RssParserFactory
	{
		public static RssParser getParser(Configuration aConfiguration)
		{
			return new SAXRssParserImpl(aConfiguration);
		}
	}
}
