/*
 * Holds one feed entry's title, link, description, author and publication date as plain strings
 * with getter and setter pairs. The parameterless constructor leaves every field null, which is
 * why SAXRssParserImpl sets all five to empty strings right after creating one. The three-argument
 * constructor leaves author and pubDate null until they are set.
 */
namespace com.calbevia.instantanews.parser.rss
{
	/// <summary>
	/// Classe que representa cada item que contém cada feed do RSS.
	/// </summary>
	public class RssItem
	{
		private string title;
		private string link;
		private string description;
		private string author;
		private string pubDate;
		
		public RssItem()
		{
		}

		public string getAuthor()
		{
			return author;
		}
		public void setAuthor(string aAuthor)
		{
			this.author = aAuthor;
		}
		public string getPubDate()
		{
			return pubDate;
		}
		public void setPubDate(string aPubDate)
		{
			this.pubDate = aPubDate;
		}
		public string getLink()
		{
			return link;
		}
		public void setLink(string aLink)
		{
			this.link = aLink;
		}
		public string getTitle()
		{
			return title;
		}
		public void setTitle(string aTitle)
		{
			this.title = aTitle;
		}
		public string getDescription()
		{
			return description;
		}
		public void setDescription(string aDescription)
		{
			this.description = aDescription;
		}

		public RssItem(string aTitle, string aLink, string aDescription)
		{
			this.title = aTitle;
			this.link = aLink;
			this.description = aDescription;
		}

		/// <summary>
		/// Each field goes on its own line, starting with a newline, so RssChannel.ToString can
		/// append items directly after its channel header. Null fields print as empty.
		/// </summary>
		public override string ToString()
		{
			string str = "\nItem \nTitle : "+title;
			str += "\n Link: "+link;
			str += "\n Description: "+description;
			str += "\n Author: "+author;
			str += "\n pubDate: "+pubDate;

				return str;
		}
	}
}
