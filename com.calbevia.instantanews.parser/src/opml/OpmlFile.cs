using System.Collections;

namespace com.calbevia.instantanews.parser.opml
{
	/// <summary>
	/// Classe que representa o arquivo OPML.
	/// </summary>
	public class OpmlFile
	{
		/*
		 * Tag <head>
		 */
		private string _title;
		private string _dateCreated;
		private string _dateModified;
		private string _ownerName;
		private string _ownerEmail;
		
		private ArrayList _myOutlines;
		
		/// <summary>
		/// Título do OPML.
		/// </summary>
		public string title
		{
			get{return _title;}
		}
		/// <summary>
		/// Data da criação do OPML.
		/// </summary>
		public string dateCreated
		{
			get{return _dateCreated;}
		}
		/// <summary>
		/// Data da última modificação do OPML.
		/// </summary>
		public string dateModified
		{
			get{return _dateModified;}
			set{_dateModified = value;}
		}
		/// <summary>
		/// Nome do Proprietário.
		/// </summary>
		public string ownerName
		{
			get{return _ownerName;}
		}
		/// <summary>
		/// E-mail do Proprietário.
		/// </summary>
		public string ownerEmail
		{
			get{return _ownerEmail;}
		}

		/// <summary>
		/// Construtor que recebe os dados do OPML.
		/// </summary>
		/// <param name="setTitle">Título do OPML</param>
		/// <param name="setDateCreated">Data de Criação do OPML</param>
		/// <param name="setDateModified">Data da Última Modificação do OPML</param>
		/// <param name="setOwnerName">Nome do Proprietário</param>
		/// <param name="setOwnerEmail">E-mail do Proprietário</param>
		public OpmlFile(string setTitle, string setDateCreated, string setDateModified, string setOwnerName , string setOwnerEmail)
		{
			this._title = setTitle;
			this._dateCreated = setDateCreated;
			this._dateModified = setDateModified;
			this._ownerName = setOwnerName;
			this._ownerEmail = setOwnerEmail;
			this._myOutlines = new ArrayList();
		}
		
		/// <summary>
		/// Adiciona um Outline que deverá ser do tipo RSS.
		/// </summary>
		/// <param name="setOutline"> Objeto OpmlOutline que representa um RSS </param>
		public void addOutline(OpmlOutline setOutline)
		{
				this._myOutlines.Add(setOutline);
		}
		/// <summary>
		/// Adiciona um conjunto de Outlines.
		/// </summary>
		/// <param name="setOutlines">Vetor de OpmlOutline a ser acrescentado.</param>
		public void addOutlines(OpmlOutline[] setOutlines)
		{
			if(setOutlines!=null)
			{
				this._myOutlines.AddRange(setOutlines);
			}
		}

		/// <summary>
		/// Retorna um OPML que está guardado em uma determinada posição do índice.
		/// </summary>
		/// <param name="index">Posição no índice do documento.</param>
		/// <returns>Objeto OpmlOutline na posição informada.</returns>
		public OpmlOutline outlineAt(int index)
		{
			return ((OpmlOutline)(_myOutlines.ToArray()[index]));
		}

		/// <summary>
		/// Retorna o número total de outlines.
		/// </summary>
		/// <returns>Valor com totatl de Outlines.</returns>
		public int outlinesCount()
		{
			return this._myOutlines.Count;
		}

		/// <summary>
		/// Obtém um OpmlOutline pertencente ao Opml.
		/// </summary>
		/// <param name="aTitle">Título aonde se deseja obter o OPML.</param>
		/// <returns>Outline com o devido título. Se não encontrar, retorna null.</returns>
		public OpmlOutline getOutline(string aTitle)
		{
			for(int i=0;i<outlinesCount();i++)
				if(outlineAt(i).title == aTitle)
					return outlineAt(i);
			return null;
		}
	}
}
