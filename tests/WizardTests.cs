/*
 * Walks the OPML import and export wizards through their real windows and checks the channels they
 * leave behind. Walk runs a window-opening call under User.Answer and matches each window that
 * comes to the front against an ordered list of window type names and answers built by Step. It
 * returns the names it saw, so each test compares that list with Names(...) and a mismatch shows
 * where the walk went astray. Two tests serve files from a local StubWeb on a fixed port for the
 * length of the walk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;
using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.parser.opml;
using com.calbevia.instantanews.process.winform;

namespace InstantaNews.Tests
{
    /// <summary>The OPML wizards (import, export, the vendor's directory, Publique), clicked through window by window.</summary>
    public class WizardTests : AddinTest
    {
        /// <summary>
        /// Built in the constructor, which runs after AddinTest's constructor has wiped the
        /// registry, so each test starts from an empty stored configuration.
        /// </summary>
        private readonly Configuration _Conf;

        public WizardTests()
        {
            _Conf = Configuration.getInstance(new Outlook.Application());
        }

        [Fact]
        public void ImportFromAnOpmlFileAddsTheTickedOutlines()
        {
            // Three outlines, of which Beta is unticked later, so two should be added.
            string opml = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".opml");
            File.WriteAllText(opml, "<?xml version=\"1.0\"?><opml version=\"1.1\"><head><title>t</title></head><body>"
                + "<outline title=\"Alpha\" xmlUrl=\"http://example.org/a.xml\" description=\"a\" category=\"\" type=\"rss\"/>"
                + "<outline title=\"Beta\" xmlUrl=\"http://example.org/b.xml\" description=\"b\" category=\"\" type=\"rss\"/>"
                + "<outline title=\"Gamma\" xmlUrl=\"http://example.org/c.xml\" description=\"c\" category=\"\" type=\"rss\"/>"
                + "</body></opml>");
            List<string> result = new List<string>();

            // frmOpmlPath appears twice: once to open the file dialog and once, after that dialog
            // closes, to go on.
            List<string> seen = Walk(() => new frmChannels(_Conf).ShowDialog(),
                Step("frmChannels", f => User.Click(f, "btnImport")),
                Step("frmOpmlImport", f => User.Click(f, "btnNext")),
                Step("frmOpmlPath", f => User.Click(f, "btnChangeFolder")),
                Step("DialogForm", f => PickFile(f, opml)),
                Step("frmOpmlPath", f => User.Click(f, "btnNext")),
                Step("frmOpml", f => Untick(f, "Beta")),
                Step("frmOpmlFolder", f => User.Click(f, "btnNext")),
                Step("frmOpmlOk", f => Finish(f, result)),
                Step("frmChannels", f => User.Click(f, "btnClose")));

            // An unexpected or stuck window shows up in seen as an unexpected: or left open:
            // entry, so this comparison fails with its description.
            Assert.Equal(Names("frmChannels", "frmOpmlImport", "frmOpmlPath", "DialogForm", "frmOpmlPath", "frmOpml", "frmOpmlFolder", "frmOpmlOk", "frmChannels"), seen);
            // The result list is expected to report the two added outlines on a line starting with
            // -> 2 followed by a space.
            Assert.Contains(result, line => line.StartsWith("-> 2 "));
            Channels channels = Channels.getInstance(_Conf.CurrentUser);
            Assert.Equal(2, channels.Count);
            Assert.Equal("http://example.org/a.xml", channels["Alpha"].XmlUrl);
            Assert.Equal("http://example.org/c.xml", channels["Gamma"].XmlUrl);
            Assert.Null(channels["Beta"]);
        }

        [Fact]
        public void BackShowsThePreviousStepAgain()
        {
            List<string> seen = new List<string>();
            DialogResult result = DialogResult.None;
            // seen.Count tells the first frmOpmlImport, which goes forward, from its reappearance
            // after Back, which cancels; Cancel is expected to become the dialog's result.
            User.Answer(() => result = new frmOpmlImport(_Conf).ShowDialog(), delegate(Form f)
            {
                seen.Add(f.GetType().Name);
                if (f is frmOpmlImport && seen.Count == 1) User.Click(f, "btnNext");
                else if (f is frmOpmlPath) User.Click(f, "btnBack");
                else if (f is frmOpmlImport) User.Click(f, "btnCancel");
            });
            Assert.Equal(new[] { "frmOpmlImport", "frmOpmlPath", "frmOpmlImport" }, seen);
            Assert.Equal(DialogResult.Cancel, result);
        }

        [Fact]
        public void ExportWritesTheChannelsToAnOpmlFile()
        {
            Channels channels = Channels.getInstance(_Conf.CurrentUser);
            channels.AddChannelWinForm("Alpha", "http://example.org/a.xml", "", "Alpha", false, false, "", "", "", "");
            channels.AddChannelWinForm("Beta", "http://example.org/b.xml", "", "Beta", false, false, "", "", "", "");
            string opml = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".opml");

            List<string> seen = Walk(() => new frmChannels(_Conf).ShowDialog(),
                Step("frmChannels", f => User.Click(f, "btnExport")),
                Step("frmOpml", f => User.Click(f, "btnNext")),
                Step("frmOpmlFolder", f => User.Click(f, "btnNext")),
                Step("frmOpmlPath", f => User.Click(f, "btnChangeFolder")),
                Step("DialogForm", f => PickFile(f, opml)),
                Step("frmOpmlPath", f => User.Click(f, "btnNext")),
                Step("frmOpmlOk", f => User.Click(f, "btnNext")),
                Step("frmChannels", f => User.Click(f, "btnClose")));

            Assert.Equal(Names("frmChannels", "frmOpml", "frmOpmlFolder", "frmOpmlPath", "DialogForm", "frmOpmlPath", "frmOpmlOk", "frmChannels"), seen);
            OpmlFile written = OpmlParserFactory.getParser(_Conf).parse(opml);
            // Outline order is not asserted, so the URLs are sorted before comparing.
            Assert.Equal(new[] { "http://example.org/a.xml", "http://example.org/b.xml" },
                Enumerable.Range(0, written.outlinesCount()).Select(i => written.outlineAt(i).xmlUrl).OrderBy(u => u));
        }

        [Fact]
        public void ImportFromTheVendorsDirectoryAddsItsChannels()
        {
            List<string> result = new List<string>();
            List<string> seen;
            // StubWeb listens on its fixed port only while the walk runs; the using block closes
            // it before the asserts.
            using (new StubWeb())
                seen = Walk(() => new frmOpmlImport(_Conf).ShowDialog(),
                    Step("frmOpmlImport", f => { ((RadioButton)User.Get(f, "rdbCalbevia")).PerformClick(); User.Click(f, "btnNext"); }),
                    Step("frmOpml", f => User.Click(f, "btnNext")),
                    Step("frmOpmlFolder", f => User.Click(f, "btnNext")),
                    Step("frmOpmlOk", f => Finish(f, result)));

            Assert.Equal(Names("frmOpmlImport", "frmOpml", "frmOpmlFolder", "frmOpmlOk"), seen);
            Channels channels = Channels.getInstance(_Conf.CurrentUser);
            Assert.Equal(3, channels.Count);
            // The directory served by StubWeb is expected to yield three channels, keyed by title,
            // whose URLs point back at the stub port.
            Assert.Equal("http://127.0.0.1:8731/calbevia/technology.xml", channels["Technology News"].XmlUrl);
            Assert.Equal("http://127.0.0.1:8731/calbevia/science.xml", channels["Science News"].XmlUrl);
            Assert.Equal("http://127.0.0.1:8731/calbevia/sports.xml", channels["Sports News"].XmlUrl);
            // A fresh frmOpmlPath for the directory type, built but never shown, is expected to
            // offer only the bare scheme in txtUrl.
            Assert.Equal("http://", User.Get(new frmOpmlPath(_Conf, null, "", 1, OpmlTypes.CalbeviaChannels), "txtUrl").Text);
        }

        [Fact]
        public void PubliqueWizardAddsTheChosenSections()
        {
            List<string> sites = new List<string>();
            List<string> seen;
            // The site-selection wizard is started directly at frmOpmlSelect; the site is picked
            // by its text, not its position, and the offered names are kept for the assert below.
            using (new StubWeb())
                seen = Walk(() => new frmOpmlSelect(_Conf, null, "", 1, OpmlTypes.Publique).ShowDialog(),
                    Step("frmOpmlSelect", f =>
                    {
                        ((RadioButton)User.Get(f, "rbList")).PerformClick();
                        ListBox list = (ListBox)User.Get(f, "lbSites");
                        sites.AddRange(list.Items.Cast<string>());
                        list.SelectedIndex = list.Items.IndexOf("Example City Journal");
                        User.Click(f, "btnNext");
                    }),
                    Step("frmOpmlChoose", f => User.Click(f, "btnNext")),
                    Step("frmOpml", f => Untick(f, "Politics")),
                    Step("frmOpmlFolder", f => User.Click(f, "btnNext")),
                    Step("frmOpmlOk", f => User.Click(f, "btnNext")));

            Assert.Equal(Names("frmOpmlSelect", "frmOpmlChoose", "frmOpml", "frmOpmlFolder", "frmOpmlOk"), seen);
            Assert.Equal(new[] { "Example City Journal", "Example Tech Portal" }, sites);
            Channels channels = Channels.getInstance(_Conf.CurrentUser);
            Assert.Equal(2, channels.Count);
            // Politics was unticked, so only the two other sections of site1 are expected.
            Assert.Equal("http://127.0.0.1:8731/publique/site1/home.xml", channels["Home"].XmlUrl);
            Assert.Equal("http://127.0.0.1:8731/publique/site1/culture.xml", channels["Culture"].XmlUrl);
            Assert.Null(channels["Politics"]);
        }

        #region the user's part

        /// <summary>
        /// Pairs a window type name with the action to run on it; Walk compares the name with
        /// Form.GetType().Name.
        /// </summary>
        private static KeyValuePair<string, Action<Form>> Step(string form, Action<Form> answer)
        {
            return new KeyValuePair<string, Action<Form>>(form, answer);
        }

        private static List<string> Names(params string[] forms)
        {
            return new List<string>(forms);
        }

        /// <summary>
        /// Runs start and answers each window that comes to the front with the next step, which must be
        /// for a window of that type. Any other window, or a window left in front for 6 s after its
        /// answer, ends the walk: from then on every window is cancelled or closed, so a failing walk
        /// returns (with the windows seen, the odd one last) instead of hanging.
        /// </summary>
        private static List<string> Walk(Action start, params KeyValuePair<string, Action<Form>>[] steps)
        {
            // Walk state lives in the closure: seen is the returned trace, last the window
            // answered most recently, next the index of the step due, idle a count of repeated
            // calls, and failed whether the walk has given up.
            List<string> seen = new List<string>();
            Form last = null;
            int next = 0, idle = 0;
            bool failed = false;
            User.Answer(start, delegate(Form form)
            {
                if (failed)
                {
                    // Once failed, idle counts every call; past 20 the window is disposed
                    // outright, otherwise an enabled btnCancel is clicked first, else the window
                    // is closed.
                    if (++idle > 20) form.Dispose();
                    else if (form.Controls.Find("btnCancel", true).FirstOrDefault() is Button cancel && cancel.Enabled) cancel.PerformClick();
                    else form.Close();
                    return;
                }
                // The same window still in front means its answer did not move on; User.Answer
                // re-offers it every 300 ms, so 21 repeats, about 6.3 s, pass before the walk
                // gives up.
                if (form == last)
                {
                    if (++idle > 20) { failed = true; idle = 0; seen.Add("left open: " + Describe(form)); }
                    return;
                }
                last = form;
                idle = 0;
                string name = form.GetType().Name;
                // Steps are used strictly in order: in the import walk, after the first
                // frmOpmlPath step only a DialogForm is accepted next.
                if (next < steps.Length && steps[next].Key == name)
                {
                    seen.Add(name);
                    steps[next++].Value(form);
                }
                else
                {
                    // Any window out of turn, including one after the last step, switches the walk
                    // to failed mode and is closed.
                    failed = true;
                    seen.Add("unexpected: " + Describe(form));
                    form.Close();
                }
            });
            return seen;
        }

        private static string Describe(Form form)
        {
            // Only the form's direct controls are searched, so labels nested in panels or groups
            // do not appear in the description.
            return form.GetType().Name + " '" + form.Text + "' " + string.Join(" | ", form.Controls.Cast<Control>().Where(c => c is Label && c.Text != "").Select(c => c.Text));
        }

        /// <summary>Types the path into the file dialog's file name box and clicks its Open or Save button.</summary>
        private static void PickFile(Form dialog, string path)
        {
            // The file name box is taken as the first top-level drop-down combo box; the button
            // text is matched with and without the & mnemonic.
            dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            dialog.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save" || b.Text == "&Open" || b.Text == "&Save").PerformClick();
        }

        /// <summary>Clears the tick of one row of frmOpml's list (all rows start ticked) and goes on.</summary>
        private static void Untick(Form form, string title)
        {
            CheckedListBox list = (CheckedListBox)User.Get(form, "clbChannels");
            // A title not in the list gives index -1, which SetItemChecked rejects with an
            // exception, failing the step.
            list.SetItemChecked(list.Items.IndexOf(title), false);
            User.Click(form, "btnNext");
        }

        /// <summary>Reads the result list of frmOpmlOk, then closes it.</summary>
        private static void Finish(Form form, List<string> result)
        {
            // Copies the result lines before btnNext closes the window.
            result.AddRange(((ListBox)User.Get(form, "lstResult")).Items.Cast<string>());
            User.Click(form, "btnNext");
        }

        #endregion

        /// <summary>Serves the stand-ins of the vendor's web (../stubs/web, from bin/) on 127.0.0.1:8731.</summary>
        private sealed class StubWeb : Loopback
        {
            /// <summary>
            /// The port is fixed, unlike SecuredFeed's random one, because the channel URLs the
            /// tests assert carry 8731.
            /// </summary>
            public StubWeb() : base(8731, AuthenticationSchemes.Anonymous, delegate(HttpListenerContext context)
            {
                // The leading slash is trimmed because Path.Combine returns a rooted second
                // argument unchanged; with it trimmed, /a/b.xml maps to ../stubs/web/a/b.xml
                // resolved against the working directory.
                string file = Path.Combine(Path.GetFullPath(Path.Combine("..", "stubs", "web")), context.Request.Url.AbsolutePath.TrimStart('/'));
                context.Response.ContentType = "text/xml";
                // A missing file is answered 404 with an empty body; every reply is sent as
                // text/xml.
                Reply(context, File.Exists(file) ? 200 : 404, File.Exists(file) ? File.ReadAllBytes(file) : new byte[0]);
            })
            {
            }
        }
    }
}
