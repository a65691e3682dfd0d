/*
 * Drives the add-in's windows as a user would and checks what lands in the stored configuration
 * and channel list: adding, renaming and removing a channel, saving settings, adding a feed
 * through the browser entry point, and making sure every literal resource key exists in both
 * languages.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using com.calbevia.instantanews.addin;
using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.process.winform;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace InstantaNews.Tests
{
    public class WindowTests : AddinTest
    {
        [Fact]
        public void ChannelsAreAddedFromTheFeedsTitleChangedAndRemovedAfterAConfirm()
        {
            Configuration conf = Configuration.getInstance(new Outlook.Application());
            Channels channels = Channels.getInstance(conf.CurrentUser);
            string feed = WriteFeed("Tech", "one");
            List<string> steps = new List<string>();
            // A small state machine: each branch matches the window type and the last recorded
            // step, records the next step and clicks; the list both drives the flow and shows at
            // the end how far it got.
            User.Answer(() => new frmChannels(conf).ShowDialog(), delegate(Form form)
            {
                string step = form.GetType().Name + (steps.Count == 0 ? "" : ":" + steps[steps.Count - 1]);
                // The window btnTestConfig opens is answered by the step-only test branch below
                // and closed whatever its type; the remove step likewise confirms by setting
                // DialogResult to Yes, which closes a modal dialog.
                if (form is frmChannels && steps.Count == 0) { steps.Add("add"); User.Click(form, "btnAdd"); }
                else if (form is frmChannel && steps[steps.Count - 1] == "add") { steps.Add("test"); User.Get(form, "txtUrl").Text = feed; User.Click(form, "btnTestConfig"); }
                else if (form is frmChannel && steps[steps.Count - 1] == "tested") { steps.Add("saved"); User.Click(form, "btnSave"); }
                else if (form is frmChannels && steps[steps.Count - 1] == "saved") { steps.Add("change"); User.Click(form, "btnChange"); }
                else if (form is frmChannel && steps[steps.Count - 1] == "change") { steps.Add("renamed"); User.Get(form, "txtChannel").Text = "daily"; User.Click(form, "btnSave"); }
                else if (form is frmChannels && steps[steps.Count - 1] == "renamed") { steps.Add("remove"); User.Click(form, "btnRemove"); }
                else if (steps[steps.Count - 1] == "test") { steps.Add("tested"); form.Close(); }
                else if (steps[steps.Count - 1] == "remove") { steps.Add("removed"); form.DialogResult = DialogResult.Yes; }
                else if (form is frmChannels && steps[steps.Count - 1] == "removed") { steps.Add("closed"); User.Click(form, "btnClose"); }
                // Checked mid-walk: after the save the channel is keyed by the feed's title Tech,
                // and after the rename by daily, with the same URL.
                if (steps[steps.Count - 1] == "saved") Assert.Equal(feed, channels["Tech"].XmlUrl);
                if (steps[steps.Count - 1] == "remove") Assert.Equal(feed, channels["daily"].XmlUrl);
            });
            Assert.Equal("closed", steps[steps.Count - 1]);
            // Confirming the removal is expected to leave no channel at all.
            Assert.Equal(0, channels.Count);
        }

        [Fact]
        public void SettingsKeepTheLanguageTheIntervalInQuartersOfAnHourAndTheProxyPassword()
        {
            Configuration conf = Configuration.getInstance(new Outlook.Application());
            bool warned = false;
            User.Answer(() => new frmConfiguration(conf).ShowDialog(), delegate(Form form)
            {
                // OK with no profile only warns, and the window stays open
                if (!warned && form is frmConfiguration) { User.Click(form, "btnOk"); return; }
                // The second call is the warning; closing it brings frmConfiguration back to the
                // front for the real entry.
                if (!warned) { warned = true; form.Close(); return; }
                ((ComboBox)User.Get(form, "cmbMulti")).SelectedIndex = 1;
                User.Get(form, "txtProfile").Text = "Ana";
                ((NumericUpDown)User.Get(form, "nudTime")).Value = 40;
                User.Get(form, "txtPassword").Text = "pr0xy";
                User.Get(form, "txtConfirmPassword").Text = "pr0xy";
                User.Click(form, "btnOk");
            });
            // Dropping the singleton makes the asserts below read a newly built instance rather
            // than the one the window edited in memory.
            Configuration.Dispose();

            conf = Configuration.getInstance(new Outlook.Application());
            // Index 1 of cmbMulti is expected to select English, which the resource lookup on the
            // next line confirms.
            Assert.Equal(Languages.en_US, conf.ApplicationLanguage);
            Assert.Equal("&Close", conf.ApplicationResourceManager.GetString("btnClose"));
            // The 40 entered is expected back as 45, the next multiple of 15.
            Assert.Equal(45, conf.AutoCheckTimeInterval);
            Assert.Equal("Ana", conf.Profile);
            Assert.Equal("pr0xy", conf.DecryptingProxyPassword(""));
        }

        [Fact]
        public void TheBrowserAddsAChannelToTheProfileTheUserPicks()
        {
            // Creates two profiles by name so frmIE has a list to offer; index 1 is expected to be
            // second, where the channel must land.
            Configuration.getInstance("first");
            Configuration.Dispose();
            Configuration.getInstance("second");
            Configuration.Dispose();
            string feed = WriteFeed("Tech", "one");
            string asked = null;
            // Any window other than frmIE is closed, so a dialog shown after the add does not hold
            // up the call.
            User.Answer(() => new IE().IEaddChannelUrl(feed, "en-us"), delegate(Form form)
            {
                if (form is frmIE)
                {
                    asked = form.Text;
                    ((ListBox)User.Get(form, "lstProfiles")).SelectedIndex = 1;
                    User.Click(form, "btnOK");
                }
                else
                    form.Close();
            });
            Assert.NotNull(asked);
            Assert.Equal(feed, Channels.getInstance("second")["Tech"].XmlUrl);
        }

        [Fact]
        public void EveryTextTheCodeReadsIsInBothLanguages()
        {
            Configuration conf = Configuration.getInstance("strings");
            List<string> missing = new List<string>();
            // Scans every .cs file under the parent folder for literal one-argument GetString
            // calls; for example GetString("btnClose") above yields the key btnClose, looked up in
            // pt-BR and en-US. A null means neither the culture nor its fallback resources hold
            // the key.
            foreach (string file in Directory.GetFiles("..", "*.cs", SearchOption.AllDirectories))
                foreach (Match key in Regex.Matches(File.ReadAllText(file), "GetString\\(\"([^\"]+)\"\\)"))
                    foreach (string culture in new[] { "pt-BR", "en-US" })
                        if (conf.ApplicationResourceManager.GetString(key.Groups[1].Value, new System.Globalization.CultureInfo(culture)) == null)
                            missing.Add(culture + " " + key.Groups[1].Value);
            Assert.Empty(missing);
        }
    }
}
