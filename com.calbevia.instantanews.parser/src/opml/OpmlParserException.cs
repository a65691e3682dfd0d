/*
 * Exception for OPML load and structure failures. The constructor's message is kept both as the
 * base Message and in the lowercase message property.
 */
using System;

namespace com.calbevia.instantanews.parser.opml
{
	public class OpmlParserException : Exception
	{
		private string _message;
		
		/// <summary>
		/// Informações sobre o erro acontecido.
		/// </summary>
		public string message
		{
			get{return _message;}
		}
		
		public OpmlParserException(string setMessage) : base(setMessage)
		{
			this._message = setMessage;
		}
	}
}
