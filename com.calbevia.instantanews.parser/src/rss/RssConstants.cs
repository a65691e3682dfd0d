namespace com.calbevia.instantanews.parser.rss
{
	/// <summary>
	/// Classe que armazena as constantes de tags e mensagens de erro do parser de RSS.
	/// </summary>
	/*
	 * Exemplo de um RSS (XML).
	 * <rss version="2.0">
		<channel>
			<title>...</title>
			<link>...</link>
			<description>...</description>
			<language>pt-br</language>
			<pubDate>Mon, 16 Aug 2004 00:00:00 GMT</pubDate>
			<ttl>60</ttl>
			<item>
				<title>...</title>
				<link>...</link>
				<description>...</description>
				<pubDate>Mon, 16 Aug 2004 00:00:00 GMT</pubDate>
			</item>
		</channel>
	   </rss>
	 */
	public class RssConstants
	{
		//Tags
		public const string RSS_CHANNEL = "channel";
		public const string RSS_CHANNEL_TITLE = "title";
		public const string RSS_CHANNEL_LINK = "link";
		public const string RSS_CHANNEL_DESCRIPTION = "description";
		
		public const string RSS_ITEM = "item";
		public const string RSS_TITLE = "title";
		public const string RSS_LINK = "link";
		public const string RSS_DESCRIPTION = "description";
		public const string RSS_AUTHOR = "author";
		public const string RSS_PUBDATE = "pubDate";
		public const string DC_PUBDATE = "dc:date";

		public const string RSS_PARSERERROR_NO_LINK = "No link provided.";
		public const string RSS_PARSERERROR_NO_TITLE = "No title provided.";
		public const string RSS_PARSERERROR_NO_DESCRIPTION = "No description provided.";
		public const string RSS_PARSERERROR_NO_AUTHOR = "No author provided.";
		public const string RSS_PARSERERROR_NO_PUBDATE = "No pubDate provided.";
		public const string RSS_PARSERERROR_XML_EXCEPTION = "Invalid RSS Source.";
		public const string RSS_PARSERERROR_FILE_NOT_FOUND = "RSS Source doesn't exist";
		public const string RSS_PARSERERROR_WEB_EXCEPTION = "RSS Source is unavailabe";

	}
}
