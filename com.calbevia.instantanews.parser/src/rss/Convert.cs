/*
 * Translates between a fixed set of accented Latin letters and their HTML named entities. Both
 * public methods first make sure the singleton exists, because constructing it is what fills the
 * two static Hashtables. convertAbstract then applies a plain string Replace for every key of the
 * chosen table. For example, convertHtmlToText("Ol&aacute;") gives "Olá", and
 * convertTextToHtml("Olá") gives it back.
 */
using System;
using System.Collections;

namespace com.calbevia.instantanews.parser.rss
{
	/// <summary>
	/// Esta classe é utilizada pelo rss para converter a string: "&aacute" em a letra á.
	/// </summary>
	public class Convert
	{
		/// <summary>
		/// Maps each letter to its entity. ListHtmlToText is built as its exact inverse, so the two
		/// tables always hold the same pairs.
		/// </summary>
		private static Hashtable ListTextToHtml;
		private static Hashtable ListHtmlToText;

		/// <summary>
		/// Filling the static tables here means any new instance, including one made through a
		/// subclass, rebuilds both tables.
		/// </summary>
		protected Convert()
		{
			ListTextToHtml = new Hashtable();
			ListTextToHtml.Add("á","&aacute;");
			ListTextToHtml.Add("â","&acirc;");
			ListTextToHtml.Add("à","&agrave;");
			ListTextToHtml.Add("ã","&atilde;");
			ListTextToHtml.Add("ç","&ccedil;");
			ListTextToHtml.Add("é","&eacute;");
			ListTextToHtml.Add("ê","&ecirc;");
			ListTextToHtml.Add("í","&iacute;");
			ListTextToHtml.Add("ó","&oacute;");
			ListTextToHtml.Add("ô","&ocirc;");
			ListTextToHtml.Add("õ","&otilde;");
			ListTextToHtml.Add("ú","&uacute;");
			ListTextToHtml.Add("ü","&uuml;");
			ListTextToHtml.Add("Á","&Aacute;");
			ListTextToHtml.Add("Â","&Acirc;");
			ListTextToHtml.Add("À","&Agrave;");
			ListTextToHtml.Add("Ã","&Atilde;");
			ListTextToHtml.Add("Ç","&Ccedil;");
			ListTextToHtml.Add("É","&Eacute;");
			ListTextToHtml.Add("Ê","&Ecirc;");
			ListTextToHtml.Add("Í","&Iacute;");
			ListTextToHtml.Add("Ó","&Oacute;");
			ListTextToHtml.Add("Ô","&Ocirc;");
			ListTextToHtml.Add("Õ","&Otilde;");
			ListTextToHtml.Add("Ú","&Uacute;");
			ListTextToHtml.Add("Ü","&Uuml;");

			ListHtmlToText = new Hashtable();

			foreach (string key in ListTextToHtml.Keys)
			{
				ListHtmlToText.Add(ListTextToHtml[key].ToString(),key);
			}
		}

		/// <summary>
		/// Created only to run the constructor that fills the tables.
		/// </summary>
		private static Convert _Instance = null;

		/// <summary>
		/// Converte as tags xml para o formato original
		/// </summary>
		public static string convertHtmlToText(string html)
		{
			if(_Instance == null)
				_Instance = new Convert();

			return convertAbstract(html, ListHtmlToText);
			
		}

		public static string convertTextToHtml(string text)
		{
			if(_Instance == null)
				_Instance = new Convert();

			return convertAbstract(text, ListTextToHtml);
		}

		/// <summary>
		/// The str argument must not be null. Replacements run in Hashtable key order, which is
		/// unspecified, but the result does not depend on it. Entity keys all end in ';' and none
		/// contains another, and text keys are single letters that never occur inside an entity.
		/// </summary>
		private static string convertAbstract(string str, Hashtable list)
		{
			foreach(string key in list.Keys)
			{
				str = str.Replace(key,list[key].ToString());
			}

			return str;			
		}
	}
}
