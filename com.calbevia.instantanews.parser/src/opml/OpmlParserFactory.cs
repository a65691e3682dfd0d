using com.calbevia.instantanews.core.model;

namespace com.calbevia.instantanews.parser.opml
{
	/// <summary>
	/// Factory para criação do parser de arquivos OPML.
	/// </summary>
	public class OpmlParserFactory
	{
		/// <summary>
		/// Retorna uma instância do parser DOM, via Factory.
		/// </summary>
		public static OpmlParser getParser(Configuration aConfiguration)
		{
			return new DOMOpmlParserImpl(aConfiguration);
		}
		
	}
}
