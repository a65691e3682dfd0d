using System;
using System.Collections;

namespace com.calbevia.instantanews.parser.rss
{
	/// <summary>
	/// Classe que representa a informação de um Channel no RSS.
	/// </summary>
	public class RssChannel
	{	
		private string title;
		private string link;
		private string description;
		private ArrayList myItems;

		private System.TimeSpan _Duration;

		public RssChannel(string aTitle, string aLink, string aDescription)
		{
			this.title = aTitle;
			this.link = aLink;
			this.description = aDescription;
			myItems = new ArrayList();
		}

		/// <summary>
		/// Guarda o tempo que demorou para realizar o parser do RSS.
		/// </summary>
		public System.TimeSpan Duration
		{
			get{return _Duration;}
			set{_Duration=value;}
		}

		/// <summary>
		/// Adiciona um RssItem ao documento.
		/// </summary>
		/// <param name="aItem">Objeto RssItem a ser acrescentado.</param>
		public void addItem(RssItem aItem)
		{
			myItems.Add(aItem);
		}

		/// <summary>
		/// Adiciona um conjunto de RssItems ao documento.
		/// </summary>
		/// <param name="items">Vetor de RssItem a ser acrescentado.</param>
		public void addItems(RssItem[] items)
		{
			if(items!=null)
			{
				myItems.AddRange(items);
			}
		}

		/// <summary>
		/// Retorna um RSS que está guardado em uma determinada posição do índice.
		/// </summary>
		/// <param name="index">Posição no índice do documento.</param>
		/// <returns>Objeto RssItem na posição informada.</returns>
		public RssItem itemAt(int index)
		{
			return ((RssItem)(myItems.ToArray()[index]));
		}

		public RssChannel()
		{
			myItems = new ArrayList();
		}

		/// <summary>
		/// Retorna o número de itens atualmente contido no Canal.
		/// </summary>
		/// <returns>Total de itens.</returns>
		public int itemCount()
		{
			return myItems.Count;
		}

		public override string ToString()
		{
			string str = "Title : "+title;
			str += "\n Link: "+link;
			str += "\n Description: "+description;

			for(int i=0;i<myItems.Count;i++)
				str += myItems.ToArray()[i].ToString();
			return str;
		}
		
		public string getTitle()
		{
			return title;
		}
		public string getLink()
		{
			return link;
		}

		public void setTitle(string aTitle)
		{
			this.title = aTitle;
		}
		public void setLink(string aLink)
		{
			this.link = aLink;
		}
		public void setDescription(string aDescription)
		{
			this.description = aDescription;
		}
	}
}
