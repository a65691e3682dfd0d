using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using Extensibility;
using Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;
using com.calbevia.instantanews.addin;

namespace InstantaNews.Tests
{
    public class StartTests : AddinTest
    {
        [Fact]
        public void TheHostLoadsTheAddinAndItsButtonOpensTheMainWindow()
        {
            Outlook.Application app = new Outlook.Application();
            Connect connect = new Connect();
            Array custom = new object[0];
            connect.OnConnection(app, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);

            CommandBarButton button = app.ActiveExplorer().CommandBars["Standard"].FindControl(Tag: "InstantaNews");
            Assert.Equal("InstantaNews", button.Caption);
            Assert.Equal("InstantaNews", app.GetNamespace("MAPI").Folders[1].Folders["InstantaNews"].Name);

            List<string> shown = new List<string>();
            User.Answer(button.Execute, delegate(Form form)
            {
                shown.Add(form.GetType().Name + ":" + form.Text);
                User.Click(form, "btnClose");
            });
            Assert.Equal(new[] { "frmIndex:InstantaNews" }, shown);

            connect.OnBeginShutdown(ref custom);
            connect.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            app.DoQuit();
        }
    }
}
