/*
 * Drives the whole add-in inside a live Outlook instance: it connects the add-in, checks its
 * toolbar button and mail folder, clicks through the main window to check a local feed, and then
 * disconnects in host shutdown order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using Extensibility;
using Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;
using com.calbevia.instantanews.addin;
using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.process.winform;

namespace InstantaNews.Tests
{
    public class StartTests : AddinTest
    {
        [Fact]
        public void TheHostLoadsTheAddinAndItsButtonOpensTheMainWindow()
        {
            Outlook.Application app = new Outlook.Application();
            Configuration conf = Configuration.getInstance(app);
            conf.AutoCheckIsActivated = false;
            // A temp-file feed with two items, so the check below has exactly two new items to
            // deliver.
            Channels.getInstance(conf.CurrentUser).AddChannelWinForm("tech", WriteFeed("Tech", "one", "two"), "", "tech", false, false, "", "", "", "");
            Connect connect = new Connect();
            Array custom = new object[0];
            connect.OnConnection(app, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);

            CommandBarButton button = app.ActiveExplorer().CommandBars["Standard"].FindControl(Tag: "InstantaNews");
            Assert.Equal("InstantaNews", button.Caption);
            Assert.Equal("InstantaNews", app.GetNamespace("MAPI").Folders[1].Folders["InstantaNews"].Name);

            List<string> shown = new List<string>();
            // User.Answer hands over the front window every 300 ms; while frmStatus's first row is
            // still blank no branch matches, so the same window comes back on a later tick until
            // the count appears.
            User.Answer(button.Execute, delegate(Form form)
            {
                // The Count guard lets the first frmIndex start a check, while a later return of
                // frmIndex is closed instead.
                if (form is frmIndex && shown.Count == 0)
                {
                    shown.Add(form.Text);
                    User.Click(form, "btnCheck");
                }
                else if (form is frmStatus && ((ListView)User.Get(form, "lvChannels")).Items[0].SubItems[1].Text != "")
                {
                    shown.Add(((ListView)User.Get(form, "lvChannels")).Items[0].SubItems[1].Text);
                    User.Click(form, "btnClose");
                }
                else if (form is frmIndex)
                    User.Click(form, "btnClose");
            });
            Assert.Equal(new[] { "InstantaNews", "2 notícia(s) nova(s)" }, shown);
            // One item is expected in the channel's folder per feed item.
            Assert.Equal(2, app.GetNamespace("MAPI").Folders[1].Folders["InstantaNews"].Folders["tech"].Items.Count);

            connect.OnBeginShutdown(ref custom);
            connect.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            app.DoQuit();
        }
    }
}
