using System;
using System.IO;
using System.Xml;
using System.Net;

namespace com.calbevia.instantanews.parser.rss
{
	/// <summary>
	/// <para>Realiza o parser dos dados de um RSS utilizando DOM.</para>
	/// Implementa a interface RssParser.
	/// </summary>
	public class DOMRssParserImpl : RssParser
	{
		/// <summary>
		/// Construtor.
		/// Inicializações necessárias.
		/// </summary>
		public DOMRssParserImpl(){}

		/// <summary>
		/// Realiza o parser do arquivo RSS.
		///	Se acontecer algum erro durante o parser, é lançado o tipo de exceção informando o erro.
		/// </summary>
		/// <param name="url">URL apontando para o arquivo RSS.</param>
		/// <returns>Retorna a instância do RssChannel criado como resultado do parse.</returns>
		public RssChannel parse(string url)
		{
			return this.parse(url, false, "", "", "","");
		}

		/// <summary>
		/// Realiza o parser do arquivo RSS.
		///	Se acontecer algum erro durante o parser, é lançado o tipo de exceção informando o erro.
		/// </summary>
		/// <param name="url">URL apontado para o arquivo RSS.</param>
		/// <param name="security">Indica se a fonte exige segurança.</param>
		/// <param name="login">Login do usuário.</param>
		/// <param name="password">Senha do usuário.</param>
		/// <param name="domain">Domínio do usuário.</param>
		/// <param name="credencial">Credencial usada no acesso.</param>
		/// <returns>Retorna instância do RssChannel criado como resultado do parse.</returns>
		public RssChannel parse(string url, bool security, string login, string password,
				string domain, string credencial)
		{
			//Monta o XmlDocument a partir do arquivo xml informado
			XmlDocument myDocument = new XmlDocument();
			try
			{
				myDocument.XmlResolver = null;
				myDocument.Load(url);
			}
			catch(XmlException xmlException)
			{
				throw new RssParserException(RssConstants.RSS_PARSERERROR_XML_EXCEPTION+"\n"+xmlException);
			}
			catch(FileNotFoundException fileNotFoundException)
			{
				throw new RssParserException(RssConstants.RSS_PARSERERROR_FILE_NOT_FOUND+"\n"+fileNotFoundException);
			}
			catch (System.Net.WebException webException)
			{
				throw new RssParserException(RssConstants.RSS_PARSERERROR_WEB_EXCEPTION+"\n"+webException);
			}
			catch(System.Exception ex)
			{
				throw new RssParserException(RssConstants.RSS_PARSERERROR_WEB_EXCEPTION+"\n"+ex);
			}
			
			RssChannel rss = parse(myDocument);

			//Não faz mais nada com o documento Xml.
			myDocument = null;

			return rss;
		}

		/// <summary>
		/// Realiza o parser dos canais contido em um XmlDocument (DOM).
		/// </summary>
		/// <param name="document">Documento Xml contendo os dados do rss.</param>
		/// <returns>Retorna a instância do RssChannel criado como resultado do parse.</returns>
		private RssChannel parse(XmlDocument document)
		{
			//Pesquisa pela tag <channel>
			RssChannel rss=null;

			try
			{
				XmlNode channel = document.GetElementsByTagName(RssConstants.RSS_CHANNEL).Item(0);
				if(channel==null) throw new RssParserException("Canal não possui o tag <channel>");

				//Obtenção dos dados contidos na tag <channel>
				string title = "";
				string link = "";
				string description = "";
				if(channel[RssConstants.RSS_CHANNEL_TITLE]!=null)
					title = Convert.convertHtmlToText(channel[RssConstants.RSS_CHANNEL_TITLE].InnerText);
				if(channel[RssConstants.RSS_CHANNEL_LINK]!=null)
					link = channel[RssConstants.RSS_CHANNEL_LINK].InnerText;
				if(channel[RssConstants.RSS_CHANNEL_DESCRIPTION]!=null)
					description = channel[RssConstants.RSS_CHANNEL_DESCRIPTION].InnerText;

				//Criação do RssChannel.
				rss = new RssChannel(title,link,description);

				//Obtenção do elemento raiz do Rss
				System.Xml.XmlNode attr=document.GetElementsByTagName("rss").Item(0);
				if(attr!=null)
				{
					XmlNodeList items = channel.SelectNodes(RssConstants.RSS_ITEM);
					if(items!=null)
					{
						RssItem[] rssItems = this.parseItems(items);
						rss.addItems(rssItems);
					}
				}
				else
				{
					//RSS 1.0: os itens ficam fora da tag <channel>
					string channelNamespace = channel.GetNamespaceOfPrefix("");
					if(channelNamespace.CompareTo("http://purl.org/rss/1.0/")==0)
					{
						XmlNodeList items = document.GetElementsByTagName(RssConstants.RSS_ITEM);
						if(items!=null)
						{
							RssItem[] rssItems = this.parseItems(items);
							rss.addItems(rssItems);
						}
					}
				}

				channel = null;
			}
			catch
			{
				throw new RssParserException(RssConstants.RSS_PARSERERROR_XML_EXCEPTION);
			}
			return rss;
		}
		/// <summary>
		/// Realiza o parse dos itens contido em um XmlNodeList (DOM).
		/// </summary>
		private RssItem[] parseItems(XmlNodeList channelItems)
		{
			int numberItems = channelItems.Count;
			RssItem[] items = new RssItem[numberItems];
			int i=0;

			foreach(System.Xml.XmlNode channelItem in channelItems)
			{
				//Realiza o parse de um item e armazena no vetor
				items[i] = this.parseItem(channelItem);
				i++;
			}
			
			return items;
		}
		
		/// <summary>
		/// Realiza o parse de um item (XmlNode - DOM)
		/// </summary>
		private RssItem parseItem(XmlNode channelItem)
		{
			string title;
			XmlNode xmlTitle = channelItem[RssConstants.RSS_TITLE];
			if(xmlTitle!=null)
				title = Convert.convertHtmlToText(xmlTitle.InnerText);
			else
				title = RssConstants.RSS_PARSERERROR_NO_TITLE;
			
			string link;
			XmlNode xmlLink = channelItem[RssConstants.RSS_LINK];
			if(xmlLink!=null)
				link = xmlLink.InnerText;
			else
				link = RssConstants.RSS_PARSERERROR_NO_LINK;
			
			string description;
			XmlNode xmlDescription = channelItem[RssConstants.RSS_DESCRIPTION];
			if(xmlDescription!=null)
				description = xmlDescription.InnerText;
			else
				description = RssConstants.RSS_PARSERERROR_NO_DESCRIPTION;
			
			string author;
			XmlNode xmlAuthor = channelItem[RssConstants.RSS_AUTHOR];
			if(xmlAuthor!=null)
				author = xmlAuthor.InnerText;
			else
				author = RssConstants.RSS_PARSERERROR_NO_AUTHOR;
			
			string pubDate;
			XmlNode xmlPubDate = channelItem[RssConstants.RSS_PUBDATE];
			if(xmlPubDate!=null)
				pubDate = xmlPubDate.InnerText;
			else
			{
				xmlPubDate = channelItem[RssConstants.DC_PUBDATE];
				if(xmlPubDate!=null)
					pubDate = xmlPubDate.InnerText; 
				else
					pubDate = RssConstants.RSS_PARSERERROR_NO_PUBDATE;
			}
			
			RssItem item = new RssItem(title,link,description);
			item.setAuthor(author);
			item.setPubDate(pubDate);
			return item;
		}

		public static void main(string[] args)
		{
		}
	}
}
