/*
 * Reads an RSS feed into an RssChannel in one forward pass with XmlTextReader. parse stores the
 * URL and optional login data in instance fields, calls auxParse, and returns the channel that
 * auxParse left in _Channel. The public auxParse therefore only works after those fields have been
 * set. While reading, two flags track whether the reader is inside an item or an image element.
 * Children of an item fill the current RssItem, and title, link and description elements outside
 * items and images set the channel fields.
 */
using System;
using System.Xml;
using System.Net;

using com.calbevia.instantanews.core.model;

namespace com.calbevia.instantanews.parser.rss
{
	public class SAXRssParserImpl : RssParser
	{
		private Configuration _Configuration;

		/// <summary>
		/// Recebe um objeto de configuração.
		/// </summary>
		public SAXRssParserImpl(Configuration aConfiguration)
		{
			_Configuration = aConfiguration;
		}

		/// <summary>
		/// Request state written by parse and read by auxParse. The login fields are assigned only
		/// when security is true.
		/// </summary>
		private string _Url;
		private bool _Security;
		private string _Login;
		private string _Password;
		private string _Domain;
		private string _Credential;

		//A propriedade mantém o objeto alocado tempo suficiente para permitir o acesso
		private RssChannel _Channel = null;
		
		public void auxParse()
		{
			XmlTextReader textReader = null;

			// Same proxy setup as the OPML parser: the proxy becomes the process-wide default.
			// System.Convert is named in full because this namespace has its own Convert class.
			if(_Configuration.ProxyCheck)
			{
				System.Net.WebProxy myProxy = null;
				myProxy = new System.Net.WebProxy(_Configuration.ProxyServer,System.Convert.ToInt32(_Configuration.ProxyPort));

				System.Net.CredentialCache cc = new System.Net.CredentialCache();
				cc.Add(new Uri(_Url), "Basic", new System.Net.NetworkCredential(_Configuration.ProxyLogin,_Configuration.DecryptingProxyPassword(""),_Configuration.ProxyDomain));
				cc.Add(new Uri(_Url), "Digest", new System.Net.NetworkCredential(_Configuration.ProxyLogin,_Configuration.DecryptingProxyPassword(""),_Configuration.ProxyDomain));
				cc.Add(new Uri(_Url), "NTLM", new System.Net.NetworkCredential(_Configuration.ProxyLogin,_Configuration.DecryptingProxyPassword(""),_Configuration.ProxyDomain));
				cc.Add(new Uri(_Url), "Kerberos", new System.Net.NetworkCredential(_Configuration.ProxyLogin,_Configuration.DecryptingProxyPassword(""),_Configuration.ProxyDomain));
				cc.Add(new Uri(_Url), "Negotiate", new System.Net.NetworkCredential(_Configuration.ProxyLogin,_Configuration.DecryptingProxyPassword(""),_Configuration.ProxyDomain));
				myProxy.Credentials = cc.GetCredential(new Uri(_Url),_Configuration.ProxyAut); 
				System.Net.GlobalProxySelection.Select = myProxy;
			}

			//Quando exigir segurança
			System.Net.CredentialCache credentialCache=null;
			// The feed's own credential is stored under five scheme names. _Credential selects one
			// of them when the resolver is set up below.
			if(_Security)
			{
				credentialCache = new CredentialCache();
				credentialCache.Add (new Uri (_Url), "Basic", new System.Net.NetworkCredential(_Login,_Password,_Domain));
				credentialCache.Add (new Uri (_Url), "Digest", new System.Net.NetworkCredential(_Login,_Password,_Domain));
				credentialCache.Add (new Uri (_Url), "NTLM", new System.Net.NetworkCredential(_Login,_Password,_Domain));
				credentialCache.Add (new Uri (_Url), "Kerberos", new System.Net.NetworkCredential(_Login,_Password,_Domain));
				credentialCache.Add (new Uri (_Url), "Negotiate", new System.Net.NetworkCredential(_Login,_Password,_Domain));
			}

			//Cria as instâncias do RssChannel e RssItem utilizadas
			RssChannel rss = new RssChannel("","","");
			// Placeholder only. A real item replaces it at each item start tag.
			RssItem item = new RssItem();
			bool pertItem=false;
			bool pertImage=false;

			try
			{
				textReader = new XmlTextReader(_Url);
				// Ignore makes the reader skip a DOCTYPE instead of processing it.
				textReader.DtdProcessing = DtdProcessing.Ignore;

				// The resolver carries the feed credential and is set before the first Read call.
				if(_Security)
				{
					XmlUrlResolver myResolver=new XmlUrlResolver();
					myResolver.Credentials = credentialCache.GetCredential(new Uri(_Url),_Credential);
					textReader.XmlResolver = myResolver;
				}

				while(textReader.Read())
				{
					if(textReader.Name == "item" && textReader.NodeType == XmlNodeType.Element)
					{
						// Every field starts as an empty string, so a child element that never
						// appears yields "" rather than null. Author is never read by this parser
						// and always stays "".
						item = new RssItem();
						item.setTitle("");
						item.setPubDate("");
						item.setLink("");
						item.setDescription("");
						item.setAuthor("");
						pertItem = true;
					}
					else if(textReader.Name == "item" && textReader.NodeType == XmlNodeType.EndElement)
					{
						pertItem=false;
						// An item is added to the channel only when its end tag is read.
						rss.addItem(item);
					}
					else if(pertItem==true)
					{
						if(textReader.NodeType == XmlNodeType.Element)
						{
							switch(textReader.Name)
							{
								case "title" :
									// ReadString returns the element's text and advances the
									// reader. Title and description are converted from entities,
									// while link and pubDate are kept as read. Any other child
									// element is ignored.
									item.setTitle(Convert.convertHtmlToText(textReader.ReadString()));
									break;
								case "link" :
									item.setLink(textReader.ReadString());
									break;
								case "description" :
									item.setDescription(Convert.convertHtmlToText(textReader.ReadString()));
									break;
								case "pubDate" :
									item.setPubDate(textReader.ReadString());
									break;
							};
						}
					}
					else if(textReader.Name == "image")
						pertImage = textReader.NodeType == XmlNodeType.Element && !textReader.IsEmptyElement;
							
					else if(textReader.NodeType == XmlNodeType.Element && !pertImage)
					{
						// pertImage is true between a non-empty image start tag and its end tag,
						// so the image's own title and link never reach this switch. Any other
						// title, link or description outside items overwrites the channel field,
						// so the last one read wins.
						switch(textReader.Name)
						{
							case "title" :
								rss.setTitle(textReader.ReadString());
								break;
							case "link" :
								rss.setLink(textReader.ReadString());
								break;
							case "description" :
								rss.setDescription(textReader.ReadString());
								break;
						};
					}
				}
				// Setting the reader to null after closing keeps the finally block from closing it
				// a second time.
				textReader.Close();
				textReader=null;

				// The channel is published only after the whole feed has been read. An exception
				// leaves _Channel unchanged and propagates to the caller of parse.
				_Channel = rss;
			}
			catch(WebException e2)
			{
				// WebException and every other exception propagate unwrapped. The finally block
				// still closes the reader in all of these cases.
				throw e2;
			}
			finally
			{
				if(textReader != null)
					textReader.Close();
			}
		}

		/// <summary>
		/// Realiza o parser de um canal RSS utilizando SAX.
		/// </summary>
		/// <param name="url">URL que apontará o arquivo RSS.</param>
		/// <returns>Um objeto para acesso as informações de um feed.</returns>
		public RssChannel parse(string url)
		{
			// Runs an unauthenticated parse, with security off and empty login data.
			return this.parse(url, false, "", "", "","");
		}
		
		/// <summary>
		/// Realiza o parser de um canal RSS utilizando SAX.
		/// </summary>
		/// <param name="url">URL que apontará o arquivo RSS.</param>
		/// <param name="security">Indica se o acesso ao RSS exige autenticação.</param>
		/// <param name="login">Login utilizado.</param>
		/// <param name="password">Senha utilizada.</param>
		/// <param name="domain">Domínio do acesso.</param>
		/// <param name="credential">Credencial utilizada.</param>
		/// <returns>Objeto para acesso as informações de um feed.</returns>
		public RssChannel parse(string url, bool security, string login, string password,
				string domain, string credential)
		{
			_Url = url;
			_Security = security;
			// When security is false, the earlier login fields are left as they were, and auxParse
			// does not use them.
			if(security)
			{
				_Login = login;
				_Password = password;
				_Domain = domain;
				_Credential = credential;
			}
			auxParse();
			return _Channel;
		}
	}
}
