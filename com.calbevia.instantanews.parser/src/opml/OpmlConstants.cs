namespace com.calbevia.instantanews.parser.opml
{
	/// <summary>
	/// Classe para armazenar as constantes de tags e de mensagens de erro do parser OPML.
	/// </summary>
	/*
	 * Example of OPML(XML)
	 * <opml version="1.1">
	<head>
		<title>...</title>
		<dateCreated>Sat, 18 Jun 2005 12:11:52 GMT</dateCreated>
		<dateModified>Tue, 02 Aug 2005 21:42:48 GMT</dateModified>
		<ownerName>...</ownerName>
		<ownerEmail>...</ownerEmail>
	</head>
	<body>
		<outline title="..." htmlUrl="..." xmlUrl="..." description="..." version="1.0"/>
		<outline title="..." htmlUrl="..." xmlUrl="..." description="..." language="pt-br" type="aggregator"/>
	</body>
</opml>
	 
	 */
	public class OpmlConstants
	{
		//XML Tags 
		public const string OPML_TAG_HEAD = "head";
		public const string OPML_TAG_BODY = "body";
		
		public const string OPML_TAG_HEAD_TITLE = "title";
		public const string OPML_TAG_HEAD_DATECREATED = "dateCreated";
		public const string OPML_TAG_HEAD_DATEMODIFIED = "dateModified";
		public const string OPML_TAG_HEAD_OWNERNAME = "ownerName";
		public const string OPML_TAG_HEAD_OWNEREMAIL = "ownerEmail";
		
		public const string OPML_TAG_BODY_OUTLINE = "outline";
		public const string OPML_TAG_BODY_OUTLINE_CHANNELNAME = "title";
		public const string OPML_TAG_BODY_OUTLINE_CHANNELXMLURL = "xmlUrl";
		public const string OPML_TAG_BODY_OUTLINE_CHANNELHTMLURL = "htmlUrl";
		public const string OPML_TAG_BODY_OUTLINE_CHANNELDESCRIPTION = "description";
		public const string OPML_TAG_BODY_OUTLINE_CHANNELCATEGORY = "category";
		public const string OPML_TAG_BODY_OUTLINE_CHANNELVERSION = "version";
		public const string OPML_TAG_BODY_OUTLINE_CHANNELTYPE = "type";
		public const string OPML_TAG_BODY_OUTLINE_CHANNELLANGUAGE = "language";

		public const string OPML_PARSERERROR_XML_EXCEPTION = "Invalid OPML Source.";
		public const string OPML_PARSERERROR_FILE_NOT_FOUND = "OPML Source doesn't exist";
		public const string OPML_PARSERERROR_WEB_EXCEPTION = "OPML Source is unavailabe";
		public const string OPML_PARSERERROR_TAG_HEAD_NOT_FOUND="Tag <head> not found";
		public const string OPML_PARSERERROR_TAG_BODY_NOT_FOUND="Tag <body> not found";
	}
}
