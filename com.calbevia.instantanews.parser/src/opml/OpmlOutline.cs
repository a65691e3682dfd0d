namespace com.calbevia.instantanews.parser.opml
{
	/// <summary>
	/// Classe que representa um outline do tipo RSS contido no OPML.
	/// </summary>
	public class OpmlOutline
	{
		private string _title;
		private string _description;
		private string _xmlUrl;
		private string _htmlUrl;
		private string _language;
		private string _category;
		
		private string _version;
		private string _type;

		/// <summary>
		/// Título do Outline.
		/// </summary>		
		public string title
		{
			get{return _title;}
		}
		/// <summary>
		/// Descrição do Outline.
		/// </summary>
		public string description
		{
			get{return _description;}
		}
		/// <summary>
		/// URL do XML RSS.
		/// </summary>
		public string xmlUrl
		{
			get{return _xmlUrl;}
		}
		/// <summary>
		/// URL do HTML (não é a página do Feed). 
		/// </summary>
		public string htmlUrl
		{
			get{return _htmlUrl;}
		}
		/// <summary>
		/// Linguagem do Feed.
		/// </summary>
		public string language
		{
			get{return _language;}
		}
		/// <summary>
		/// Categoria do Feed.
		/// </summary>
		public string category
		{
			get{return _category;}
			set{_category=value;}
		}
		/// <summary>
		/// Versão do Feed.
		/// </summary>
		public string version
		{
			get{return _version;}
		}
		/// <summary>
		/// Tipo do Feed.
		/// </summary>
		public string type
		{
			get{return _type;}
		}
		
		
		public OpmlOutline(string aTitle, string aHtmlUrl, string aXmlUrl, string aDescription, 
							string aLanguage, string aCategory,
							string aVersion, string aType)
		{
			this._title = aTitle;
			this._htmlUrl = aHtmlUrl;
			this._xmlUrl = aXmlUrl;
			this._description = aDescription;
			this._language = aLanguage;
			this._category = aCategory;
			this._type = aType;
			this._version = aVersion;
		}
	}
}
