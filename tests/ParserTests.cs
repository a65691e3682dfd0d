/*
 * Exercises the feed and OPML parsers: RSS 2.0 and RSS 1.0 files read through DOMRssParserImpl, a
 * feed fetched from a local server behind a Basic login, an OPML file written by OpmlCreate and
 * parsed back, and the entity conversion both ways. Each test inherits AddinTest, so it starts
 * from a wiped registry key and a disposed configuration.
 */
using System.IO;
using Xunit;
using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.parser.opml;
using com.calbevia.instantanews.parser.rss;

namespace InstantaNews.Tests
{
    public class ParserTests : AddinTest
    {
        [Fact]
        public void DomReadsRss2AndRss1()
        {
            // The title is written with a numeric character reference, so the assert shows the
            // parser resolves it to the accented letter; items keep feed order, so index 1 is the
            // second title given.
            RssChannel rss2 = new DOMRssParserImpl().parse(WriteFeed("Tr&#234;s", "one", "two"));
            Assert.Equal("Três", rss2.getTitle());
            Assert.Equal(2, rss2.itemCount());
            Assert.Equal("two", rss2.itemAt(1).getTitle());

            string rss1 = Path.GetTempFileName();
            File.WriteAllText(rss1, "<rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\" xmlns=\"http://purl.org/rss/1.0/\">"
                + "<channel><title>One</title><link>http://x</link><description>d</description></channel>"
                + "<item><title>first</title><link>http://x/1</link></item></rdf:RDF>");
            RssChannel channel = new DOMRssParserImpl().parse(rss1);
            Assert.Equal("first", channel.itemAt(0).getTitle());

            // A fresh temp file is empty, and the parser is expected to report that as
            // RssParserException rather than some other exception.
            Assert.Throws<RssParserException>(() => new DOMRssParserImpl().parse(Path.GetTempFileName()));

            RssChannel built = new RssChannel();
            built.addItem(new RssItem());
            Assert.Equal(1, built.itemCount());
        }

        [Fact]
        public void SaxReadsAFeedBehindALoginAndRefusesAWrongOne()
        {
            Configuration conf = Configuration.getInstance("parser1");
            using (SecuredFeed feed = new SecuredFeed("ana", "s3cret", Feed("Private", "one")))
            {
                // SecuredFeed answers 200 with the feed only when the Basic credentials match, so
                // reading the title proves the login and password were sent.
                RssChannel channel = RssParserFactory.getParser(conf).parse(feed.Url, true, "ana", "s3cret", "", "Basic");
                Assert.Equal("Private", channel.getTitle());
                Assert.Equal("one", channel.itemAt(0).getTitle());
                // With a wrong password the server replies 401 with the body denied; any exception
                // type passes.
                Assert.ThrowsAny<System.Exception>(() => RssParserFactory.getParser(conf).parse(feed.Url, true, "ana", "wrong", "", "Basic"));
            }
        }

        [Fact]
        public void OpmlWrittenIsReadBack()
        {
            OpmlFile file = new OpmlFile("Mine", "d1", "d2", "me", "me@example.org");
            file.addOutline(new OpmlOutline("Feed", "", "http://example.org/rss", "about", "", "News", "", ""));
            string path = Path.GetTempFileName();
            new OpmlCreate().newOpmlFile(file, path);

            OpmlFile read = OpmlParserFactory.getParser(Configuration.getInstance("parser2")).parse(path);
            Assert.Equal("Mine", read.title);
            Assert.Equal("http://example.org/rss", read.getOutline("Feed").xmlUrl);
            Assert.Equal("News", read.outlineAt(0).category);
            // The raw file is checked before the parsed value, so a missing description tells a
            // writer failure apart from a reader failure.
            Assert.Contains("description=\"about\"", File.ReadAllText(path));
            Assert.Equal("about", read.outlineAt(0).description);
        }

        [Fact]
        public void ConvertTurnsEntitiesIntoLettersAndBack()
        {
            Assert.Equal("ação", Convert.convertHtmlToText("a&ccedil;&atilde;o"));
            Assert.Equal("a&ccedil;&atilde;o", Convert.convertTextToHtml("ação"));
        }
    }
}
