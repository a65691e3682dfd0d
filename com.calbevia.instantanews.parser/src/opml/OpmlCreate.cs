/*
 * Writes an OpmlFile to disk as indented OPML 1.1. The head holds the five metadata texts, and the
 * body holds one flat outline element per stored outline. Every outline carries all eight
 * attributes, even empty ones. The element and attribute names are the ones DOMOpmlParserImpl
 * reads, so a file written here can be parsed back by it.
 */
using System.Xml;
namespace com.calbevia.instantanews.parser.opml
{
	public class OpmlCreate
	{
		public OpmlCreate()
		{}

		//Cria um arquivo OPML na forma XML
		public void newOpmlFile(OpmlFile opml, string setPath)
		{
			// An existing file at setPath is overwritten.
			XmlTextWriter xmlWriter = new XmlTextWriter(setPath, null);
			
			// Inicio o documento XML.
			xmlWriter.Formatting = System.Xml.Formatting.Indented;
			xmlWriter.WriteStartDocument();
						
			// Escrevo o elemento raiz do documento.
			xmlWriter.WriteStartElement("opml");
			xmlWriter.WriteAttributeString("version","1.1");
							 
			//Criando os titulos
			xmlWriter.WriteStartElement("head");

			xmlWriter.WriteElementString("title",opml.title);
			xmlWriter.WriteElementString("dateCreated",opml.dateCreated);
			xmlWriter.WriteElementString("dateModified",opml.dateModified);
			xmlWriter.WriteElementString("ownerName",opml.ownerName);
			xmlWriter.WriteElementString("ownerEmail",opml.ownerEmail);

			// Each WriteEndElement closes the most recently opened element, so this one closes
			// head.
			xmlWriter.WriteEndElement();
			

			xmlWriter.WriteStartElement("body");
			
			for (int i = 0; i < opml.outlinesCount(); i++)
			{
				xmlWriter.WriteStartElement("outline");
				
				xmlWriter.WriteAttributeString("title",opml.outlineAt(i).title);
				xmlWriter.WriteAttributeString("xmlUrl",opml.outlineAt(i).xmlUrl);
				xmlWriter.WriteAttributeString("htmlUrl",opml.outlineAt(i).htmlUrl);
				xmlWriter.WriteAttributeString("description",opml.outlineAt(i).description);                     
				xmlWriter.WriteAttributeString("category",opml.outlineAt(i).category);	
				xmlWriter.WriteAttributeString("language",opml.outlineAt(i).language);	
				xmlWriter.WriteAttributeString("type",opml.outlineAt(i).type);	
				xmlWriter.WriteAttributeString("version",opml.outlineAt(i).version);	
				xmlWriter.WriteEndElement();
			}

			// Closes body. The next call closes the root opml element, and the order of these
			// calls must mirror the order of the start calls.
			xmlWriter.WriteEndElement();
   
			xmlWriter.WriteEndElement();
			
			//Escreve o final do arquivo.
			xmlWriter.WriteEndDocument();
			xmlWriter.Flush();
			// Close releases the file after the buffered output is flushed.
			xmlWriter.Close();
		}
	}
}
