/*
 * Reads an OPML document into an OpmlFile. parse(string) may first install a process-wide web
 * proxy from the Configuration. It then loads the XML with external resolution turned off, wraps
 * any load failure in an OpmlParserException, and passes the loaded document to
 * parse(XmlDocument). That overload requires both a head and a body element and copies five
 * optional head texts, defaulting each to an empty string. It then builds one OpmlOutline per
 * outline element directly under body, through parseOutlines and parseOutline, so outlines nested
 * inside other outlines are not read.
 */
using System;
using System.IO;
using System.Xml;

using com.calbevia.instantanews.core.model;

namespace com.calbevia.instantanews.parser.opml
{
	public class DOMOpmlParserImpl : OpmlParser
	{
		
		/// <summary>
		/// Set once by the constructor. Only parse(string) reads it, for the proxy settings.
		/// </summary>
		private Configuration _Configuration;
		
		public DOMOpmlParserImpl(Configuration aConfiguration)
		{
			_Configuration = aConfiguration;
		}
		
		/// <summary>
		/// Realiza o parser do arquivo OPML.
		/// </summary>
		/// <param name="url">URL apontando para o arquivo OPML.</param>
		/// <returns>Objeto que representa o OPML.</returns>
		public OpmlFile parse(string url)
		{
			// When ProxyCheck is set, the WebProxy becomes the default proxy for all later web
			// requests in the process, not only this load. This block runs outside the try below,
			// so a non-numeric ProxyPort or a url that is not an absolute URI throws its own
			// exception here rather than an OpmlParserException.
			if(_Configuration.ProxyCheck)
			{

				System.Net.WebProxy myProxy = null;
				myProxy = new System.Net.WebProxy(_Configuration.ProxyServer,Convert.ToInt32(_Configuration.ProxyPort));

				// The same proxy credential is stored under five scheme names for the feed URI.
				// GetCredential then returns the one whose scheme equals ProxyAut, so ProxyAut
				// must match one of these five names for the proxy to get a credential.
				System.Net.CredentialCache cc = new System.Net.CredentialCache();
				cc.Add(new Uri(url), "Basic", new System.Net.NetworkCredential(_Configuration.ProxyLogin,_Configuration.DecryptingProxyPassword(""),_Configuration.ProxyDomain));
				cc.Add(new Uri(url), "Digest", new System.Net.NetworkCredential(_Configuration.ProxyLogin,_Configuration.DecryptingProxyPassword(""),_Configuration.ProxyDomain));
				cc.Add(new Uri(url), "NTLM", new System.Net.NetworkCredential(_Configuration.ProxyLogin,_Configuration.DecryptingProxyPassword(""),_Configuration.ProxyDomain));
				cc.Add(new Uri(url), "Kerberos", new System.Net.NetworkCredential(_Configuration.ProxyLogin,_Configuration.DecryptingProxyPassword(""),_Configuration.ProxyDomain));
				cc.Add(new Uri(url), "Negotiate", new System.Net.NetworkCredential(_Configuration.ProxyLogin,_Configuration.DecryptingProxyPassword(""),_Configuration.ProxyDomain));
				myProxy.Credentials = cc.GetCredential(new Uri(url),_Configuration.ProxyAut); 
				System.Net.GlobalProxySelection.Select = myProxy;
			}


			XmlDocument myDocument = new XmlDocument();
			try
			{
				// With no resolver, Load does not fetch DTDs or external entities named in the
				// document. It must be set before Load to have any effect.
				myDocument.XmlResolver = null;
				myDocument.Load(url);
			}
			catch(XmlException xmlException)
			{
				// The catch clauses go from specific to general. Any exception type not listed
				// above reaches the last clause and is reported with the unavailable-source
				// message. Each message carries the original exception text after a newline.
				throw new OpmlParserException(OpmlConstants.OPML_PARSERERROR_XML_EXCEPTION+"\n"+xmlException);
			}
			catch(FileNotFoundException fileNotFoundException)
			{
				throw new OpmlParserException(OpmlConstants.OPML_PARSERERROR_FILE_NOT_FOUND+"\n"+fileNotFoundException);
			}
			catch (System.Net.WebException webException)
			{
				throw new OpmlParserException(OpmlConstants.OPML_PARSERERROR_WEB_EXCEPTION+"\n"+webException);
			}
			catch(System.Exception ex)
			{
				throw new OpmlParserException(OpmlConstants.OPML_PARSERERROR_WEB_EXCEPTION+"\n"+ex);
			}
			return this.parse(myDocument);
		}

		/// <summary>
		/// Realiza o parser do arquivo OPML.
		/// O arquivo já deve estar carregado em memória na forma de Document.
		/// </summary>
		/// <returns>Um objeto para acesso as informações de um feed.</returns>
		public OpmlFile parse(XmlDocument document)
		{
			//Obteção do Head
			XmlNode head = document.GetElementsByTagName(OpmlConstants.OPML_TAG_HEAD).Item(0);
			// GetElementsByTagName searches the whole document, so the first head element in
			// document order is used, wherever it sits.
			if(head==null) throw new OpmlParserException(OpmlConstants.OPML_PARSERERROR_TAG_HEAD_NOT_FOUND);
			
			//Obtenção do Body
			XmlNode body = document.GetElementsByTagName(OpmlConstants.OPML_TAG_BODY).Item(0);
			if(body==null) throw new OpmlParserException(OpmlConstants.OPML_PARSERERROR_TAG_BODY_NOT_FOUND);
			
			string title = "";
			// The element indexer returns the first child element with that name, or null. A
			// missing field therefore stays an empty string rather than null.
			if(head[OpmlConstants.OPML_TAG_HEAD_TITLE]!=null)
				title = head[OpmlConstants.OPML_TAG_HEAD_TITLE].InnerText;
			
			string dateCreated = "";
			if(head[OpmlConstants.OPML_TAG_HEAD_DATECREATED]!=null)
				dateCreated = head[OpmlConstants.OPML_TAG_HEAD_DATECREATED].InnerText;
			
			string dateModified = "";
			if(head[OpmlConstants.OPML_TAG_HEAD_DATEMODIFIED]!=null)
				dateModified = head[OpmlConstants.OPML_TAG_HEAD_DATEMODIFIED].InnerText;
			
			string ownerName = "";
			if(head[OpmlConstants.OPML_TAG_HEAD_OWNERNAME]!=null)
				ownerName = head[OpmlConstants.OPML_TAG_HEAD_OWNERNAME].InnerText;
			
			string ownerEmail = "";
			if(head[OpmlConstants.OPML_TAG_HEAD_OWNEREMAIL]!=null)
				ownerEmail = head[OpmlConstants.OPML_TAG_HEAD_OWNEREMAIL].InnerText;
			
		
			//Criação do OpmlFile com os dados obtidos no Head.
			OpmlFile opml = new OpmlFile(title,dateCreated,dateModified,ownerName,ownerEmail);
			
			//Obtenção das outlines do body.
			XmlNodeList outlines = body.SelectNodes(OpmlConstants.OPML_TAG_BODY_OUTLINE);
			// SelectNodes with a plain name selects only direct outline children of body. An empty
			// list adds no outlines.
			if(outlines!=null)
			{
				OpmlOutline[] opmlOutlines = this.parseOutlines(outlines);
				//Inserção dos Outlines no OpmlFile
				opml.addOutlines(opmlOutlines);
			}
			
			return opml;
		}
		
		/// <summary>
		/// Realiza o parser dos outlines.
		/// </summary>
		private OpmlOutline[] parseOutlines(XmlNodeList setOutlines)
		{
			// The array is sized to the node count, and outlines keep their document order.
			OpmlOutline[] opmlOutlines = new OpmlOutline[setOutlines.Count];
			for(int i=0;i<setOutlines.Count;i++)
			{
				opmlOutlines[i] = this.parseOutline(setOutlines[i]);
			}
			
			return opmlOutlines;
		}
		
		/// <summary>
		/// Realiza o parser de uma outline
		/// </summary>
		/// <returns>O parser de uma outline contida no OPML</returns>
		private OpmlOutline parseOutline(XmlNode setOutline)
		{
			string title = "";
			string xmlUrl = "";
			string htmlUrl = "";
			string description = "";
			string language = "";
			string type = "";
			string version = "";
			string category = "";
			
			// Attribute lookups are case-sensitive. An attribute that is absent leaves its field
			// as an empty string.
			XmlAttributeCollection attributes = setOutline.Attributes;
			XmlAttribute attrib;
			attrib = attributes["title"];
			if(attrib!=null)
				title = attrib.InnerText;
			
			attrib = attributes["xmlUrl"];
			if(attrib!=null)
				xmlUrl = attrib.InnerText;
			
			attrib = attributes["htmlUrl"];
			if(attrib!=null)
				htmlUrl = attrib.InnerText;
			
			attrib = attributes["description"];
			if(attrib!=null)
				description = attrib.InnerText;
			
			attrib = attributes["category"];
			if(attrib!=null)
				category = attrib.InnerText;
			
			attrib = attributes["language"];
			if(attrib!=null)
				language = attrib.InnerText;
			
			attrib = attributes["type"];
			if(attrib!=null)
				type = attrib.InnerText;
			
			attrib = attributes["version"];
			if(attrib!=null)
				version = attrib.InnerText;

			// The constructor takes title, htmlUrl, xmlUrl, description, language, category,
			// version, type. This differs from the order in which they were read above, so
			// arguments must stay aligned with OpmlOutline's parameter list.
			return new OpmlOutline(title,htmlUrl,xmlUrl,description,language,category,version,type);
		}
	}
}
