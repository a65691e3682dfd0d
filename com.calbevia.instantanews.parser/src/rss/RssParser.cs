namespace com.calbevia.instantanews.parser.rss
{
	public interface RssParser
	{
		/// <summary>
		/// Realiza o parser de um canal RSS e retorna o canal montado com os dados do Xml.
		/// </summary>
		/// <param name="url">URL que apontará o feed.</param>
		/// <returns>Um objeto para acesso as informações de um feed.</returns>
		RssChannel parse(string url);
		RssChannel parse(string url, bool security, string login, string password,
																string domain, string credencial);
	}
}
