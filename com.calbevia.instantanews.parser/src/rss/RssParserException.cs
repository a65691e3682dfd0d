/*
 * Exception raised by the RSS parsers. The constructor's message is kept both as the base Message
 * and for getMessage.
 */
using System;

namespace com.calbevia.instantanews.parser.rss
{
	
	public class RssParserException : Exception
	{
		private string myMessage;

		public RssParserException(string message) : base(message)
		{
			this.myMessage = message;
		}
		public string getMessage()
		{
			return myMessage;
		}
	}
}
