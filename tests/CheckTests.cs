using System.Collections;
using System.IO;
using System.Threading;
using Xunit;
using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.process.check;
using com.calbevia.instantanews.process.machine;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace InstantaNews.Tests
{
    public class CheckTests : AddinTest
    {
        private readonly Outlook.Application _App = new Outlook.Application();

        /// <summary>
        /// This walks one folder name at a time down the backslash-separated path; a name that is
        /// missing throws COMException from the stub's indexer, which the evaluation test counts
        /// on.
        /// </summary>
        private Outlook.Items Posts(string path)
        {
            Outlook.MAPIFolder folder = _App.GetNamespace("MAPI").Folders[1].Folders["InstantaNews"];
            foreach (string name in path.Split('\\'))
                folder = folder.Folders[name];
            return folder.Items;
        }

        /// <summary>
        /// The thread is joined before returning, so every post is in place when the caller reads.
        /// The first two tests pass null and watch no progress events.
        /// </summary>
        private static void Check(Configuration conf, CheckStatus status)
        {
            Thread check = new Thread(new CheckProcess(conf, status).CheckNow);
            check.Start();
            check.Join();
        }

        [Fact]
        public void CheckPostsEachNewItemOnceIntoTheChannelAndMatchingFilterFolders()
        {
            Configuration conf = Configuration.getInstance(_App);
            string feed = WriteFeed("Tech", "Chip makers grow", "Browser adds tabs");
            Channels.getInstance(conf.CurrentUser).AddChannelWinForm("tech", feed, "", "tech", false, false, "", "", "", "");
            Filters.getInstance(conf.CurrentUser).AddFilterWinForm("chips", "chip", "", "chips", true, new ArrayList { "tech" });

            // Both feed items go to tech, each prefixed "tech : ", but in reverse feed order, and
            // only the item containing "chip" also goes to chips.
            Check(conf, null);
            Assert.Equal(new[] { "tech : Browser adds tabs", "tech : Chip makers grow" }, Subjects(Posts("tech")));
            Assert.Equal(new[] { "chips : Chip makers grow" }, Subjects(Posts("chips")));

            // The second run reads the same feed, so nothing is added.
            Check(conf, null);
            Assert.Equal(2, Posts("tech").Count);

            // The feed now has one new item on top. The third run appends only that item as tech's
            // third post, at index 2, and since it contains "chip" it brings chips to 2.
            File.WriteAllText(feed, Feed("Tech", "Chip fab opens", "Chip makers grow", "Browser adds tabs"));
            Check(conf, null);
            Assert.Equal("tech : Chip fab opens", Posts("tech")[2].Subject);
            Assert.Equal(2, Posts("chips").Count);
        }

        [Fact]
        public void CheckReadsAFeedBehindTheLoginStoredWithTheChannel()
        {
            Configuration conf = Configuration.getInstance(_App);
            using (SecuredFeed feed = new SecuredFeed("ana", "s3cret", Feed("Private", "memo")))
            {
                Channels.getInstance(conf.CurrentUser).AddChannelWinForm("private", feed.Url, "", "private", false, true, "ana", "s3cret", "", "Basic");
                // The channel is stored with its login and Basic scheme, then Configuration is
                // reloaded, so the check must read the login back from storage.
                Configuration.Dispose();
                conf = Configuration.getInstance(_App);

                Check(conf, null);
            }
            Assert.Equal(new[] { "private : memo" }, Subjects(Posts("private")));
        }

        [Fact]
        public void AFeedThatCannotBeReadIsReportedAsAnError()
        {
            Configuration conf = Configuration.getInstance(_App);
            // Path.GetTempFileName creates an empty file, which is not a feed. The finish event
            // then fires once with -1, the value frmStatus shows as an error.
            Channels.getInstance(conf.CurrentUser).AddChannelWinForm("broken", Path.GetTempFileName(), "", "broken", false, false, "", "", "", "");
            CheckStatus status = new CheckStatus();
            ArrayList finished = new ArrayList();
            status.FinishChannelEvent += delegate { finished.Add(status.NNewsMsg); };

            Check(conf, status);
            Assert.Equal(new ArrayList { -1 }, finished);
        }

        [Fact]
        public void TheEvaluationVersionChecksNoMoreThanItsChannels()
        {
            Configuration conf = Configuration.getInstance(_App);
            string feed = WriteFeed("Tech", "one");
            // The loop runs to the limit inclusive, adding one channel more than
            // EvaluationChannels: a limit of 3 adds c0 to c3. The test expects not even c0's
            // folder to exist afterwards.
            for (int i = 0; i <= conf.EvaluationChannels; i++)
                Channels.getInstance(conf.CurrentUser).AddChannelWinForm("c" + i, feed, "", "c" + i, false, false, "", "", "", "");

            new CheckNews(conf).startCheck(false, false);
            Thread.Sleep(2000);
            Assert.Throws<System.Runtime.InteropServices.COMException>(() => Posts("c0"));
        }

        [Fact]
        public void SelectorSendsTheItemsAboveTheHistoryAndThoseMissingFromIt()
        {
            int selected = 0;
            Assert.Equal(new[] { 0, 1, 2 }, Selector.sendItens(new string[0], new ArrayList { "a", "b", "c" }, ref selected));
            Assert.Equal(new[] { 0 }, Selector.sendItens(new[] { "b", "c" }, new ArrayList { "a", "b", "c" }, ref selected));
            // Here a comes before b, the history's first entry, so index 0 is sent; b is already
            // known; c is absent from the history, so index 2 is sent too.
            Assert.Equal(new[] { 0, 2 }, Selector.sendItens(new[] { "b", "x" }, new ArrayList { "a", "b", "c" }, ref selected));
            Assert.Equal(new int[0], Selector.sendItens(new[] { "a", "b" }, new ArrayList { "a", "b" }, ref selected));
        }

        [Fact]
        public void KeywordExpressionsAreAnOrOfAndsInTheUsersLanguage()
        {
            Configuration conf = Configuration.getInstance(_App);
            MachineFilterKeyWord filter = new MachineFilterKeyWord(conf);
            // The default configuration reads "e" and "ou" as and/or, and matching ignores case
            // ("chip" matches "Chip"). "losses" has neither growth nor tabs, so it fails. An empty
            // expression matches nothing.
            Assert.True(filter.filterPost("Chip makers report Growth", "chip e growth ou tabs"));
            Assert.True(filter.filterPost("Browser adds tabs", "chip e growth ou tabs"));
            Assert.False(filter.filterPost("Chip makers report losses", "chip e growth ou tabs"));
            Assert.False(filter.filterPost("anything", ""));

            conf.ApplicationLanguage = Languages.en_US;
            Assert.True(filter.filterPost("Browser adds tabs", "chip and growth or tabs"));
        }

        private static string[] Subjects(Outlook.Items items)
        {
            string[] subjects = new string[items.Count];
            for (int i = 0; i < items.Count; i++)
                subjects[i] = items[i].Subject;
            return subjects;
        }
    }
}
