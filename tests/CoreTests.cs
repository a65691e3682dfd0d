using System.Collections;
using Xunit;
using com.calbevia.instantanews.core.model;

namespace InstantaNews.Tests
{
    public class CoreTests : AddinTest
    {
        [Fact]
        public void ChannelPasswordComesBackFromTheRegistry()
        {
            Configuration.getInstance("core1");
            Channels.getInstance("core1").AddChannelWinForm("secured", "http://127.0.0.1/feed", "", "secured", false, true, "ana", "s3cret", "", "Basic");
            Configuration.Dispose();

            Configuration.getInstance("core1");
            Assert.Equal("s3cret", Channels.getInstance("core1")["secured"].SecPassword);
        }

        [Fact]
        public void ProxyPasswordComesBackFromTheRegistry()
        {
            Configuration.getInstance("core2").ProxyPassword = "pr0xy";
            Configuration.Dispose();

            Assert.Equal("pr0xy", Configuration.getInstance("core2").DecryptingProxyPassword(""));
        }

        [Fact]
        public void FiltersKeepTheirChannelsAcrossReloadRenameAndRemove()
        {
            Configuration.getInstance("core3");
            Channels channels = Channels.getInstance("core3");
            channels.AddChannelWinForm("a", "http://a", "", "a", false, false, "", "", "", "");
            channels.AddChannelWinForm("b", "http://b", "", "b", false, false, "", "", "", "");
            Filters.getInstance("core3").AddFilterWinForm("news", "rss", "", "news", true, new ArrayList { "a", "b" });
            Configuration.Dispose();

            Configuration.getInstance("core3");
            Filters filters = Filters.getInstance("core3");
            Filter news = filters["news"];
            Assert.Equal(2, news.CountChannelsAssociate());
            Assert.Equal("news", Channels.getInstance("core3")["a"].MyFilters[0].Name);

            Filter renamed = filters.ChangeFilterWinForm("daily", "rss", "", "daily", true, new ArrayList { "a" }, new ArrayList { "b" }, news);
            Assert.Null(filters["news"]);
            Assert.Equal(1, renamed.CountChannelsAssociate());

            filters.RemoveFilterlWinForm(renamed);
            Assert.Equal(0, filters.Count);
            Assert.Equal(0, Channels.getInstance("core3")["a"].MyFilters.Count);
        }
    }
}
