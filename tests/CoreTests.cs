/*
 * Checks that the core model keeps its data when Configuration is disposed and loaded again:
 * channel and proxy passwords, filters and their channel links, renames and removals. The
 * SymmCrypto cipher is also tested on its own. Each test works under its own user name, and
 * Configuration.Dispose followed by getInstance makes the later reads come back from storage
 * rather than from the objects just built.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using Xunit;
using TorraRen;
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
        public void TheCipherTakesAnyKeyLengthAndAnyLettersAndReadsWhatItStoredBefore()
        {
            // This pins down that text stored earlier still decrypts with the Rijndael provider.
            Assert.Equal("pr0xy", new SymmCrypto(SymmCrypto.SymmProvEnum.Rijndael).Decrypting("wwpU+r7h4VgmOK6hDdRUbQ==", ""));
            foreach (SymmCrypto.SymmProvEnum provider in Enum.GetValues(typeof(SymmCrypto.SymmProvEnum)))
                foreach (string key in new[] { "k3y", "a key longer than sixteen letters" })
                {
                    // Every provider is tried with a short key and one over sixteen letters, on
                    // non-ASCII text. Each round trip runs in a task with a five-second limit, so
                    // a hang fails the test instead of blocking it.
                    Task<string> roundTrip = Task.Run(() => new SymmCrypto(provider).Decrypting(new SymmCrypto(provider).Encrypting("senha ação", key), key));
                    Assert.True(roundTrip.Wait(5000), provider + " hangs on the key " + key);
                    Assert.Equal("senha ação", roundTrip.Result);
                }
        }

        [Fact]
        public void ARenamedChannelKeepsItsLoginAndEveryFilter()
        {
            Configuration.getInstance("core5");
            Channels channels = Channels.getInstance("core5");
            Channel secured = channels.AddChannelWinForm("a", "http://a", "", "a", false, true, "ana", "s3cret", "", "Basic");
            Filters filters = Filters.getInstance("core5");
            filters.AddFilterWinForm("news", "rss", "", "news", true, new ArrayList { "a" });
            filters.AddFilterWinForm("sport", "goal", "", "sport", true, new ArrayList { "a" });

            // The rename passes the stored channel as the one to change. The result must keep the
            // login and both filters, and each filter must point at this very object.
            Channel renamed = channels.ChangeChannelWinForm("b", "http://a", "", "b", false, false, secured, true, "ana", "s3cret", "", "Basic");
            Assert.True(renamed.Security);
            Assert.Equal("ana", renamed.SecLogin);
            Assert.Equal("s3cret", renamed.SecPassword);
            Assert.Equal(2, renamed.MyFilters.Count);
            Assert.Same(renamed, filters["news"].GetChannelAssociateAt(0));
            Assert.Same(renamed, filters["sport"].GetChannelAssociateAt(0));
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

            // Here a is kept and b goes in the second list, so the renamed filter has one channel,
            // and the old name no longer resolves.
            Filter renamed = filters.ChangeFilterWinForm("daily", "rss", "", "daily", true, new ArrayList { "a" }, new ArrayList { "b" }, news);
            Assert.Null(filters["news"]);
            Assert.Equal(1, renamed.CountChannelsAssociate());

            // Removing the filter also clears it from channel a's MyFilters.
            filters.RemoveFilterWinForm(renamed);
            Assert.Equal(0, filters.Count);
            Assert.Equal(0, Channels.getInstance("core3")["a"].MyFilters.Count);

            // the indexers replace the entry at their index
            Channels reloaded = Channels.getInstance("core3");
            Filter sport = filters.AddFilterWinForm("sport", "goal", "", "sport", true, new ArrayList { "a" });
            sport._MyChannels[0] = reloaded["b"];
            Assert.Equal(1, sport.CountChannelsAssociate());
            Assert.Same(reloaded["b"], sport.GetChannelAssociateAt(0));
            // Both positions then hold the same object while the count stays at 2, so assigning
            // through the indexer neither inserts nor removes.
            reloaded[0] = reloaded[1];
            Assert.Equal(2, reloaded.Count);
            Assert.Same(reloaded[1], reloaded[0]);
        }
    }
}
