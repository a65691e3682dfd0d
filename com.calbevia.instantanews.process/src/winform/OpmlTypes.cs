/*
 * Lists the OPML sources and actions a dialog can handle; Null (-1) means nothing was chosen.
 */
namespace com.calbevia.instantanews.process.winform {
	public enum OpmlTypes {
		Null = -1,
        ExportInstantaNews = 0,
        ImportInstantaNews = 1,
		Publique = 2,
		CalbeviaChannels = 3,
		Other = 4,
        PubliqueSection = 5,
        PubliqueSearch = 6
	}
}
