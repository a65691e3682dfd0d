// The example host: does Outlook's part with the stand-in of stubs/host. It loads the add-in, clicks its
// toolbar button (the main window opens), shuts the add-in down when that window closes and prints the
// store's folders with the subjects of their posts. With --add-url URL [language] it plays the browser's
// part instead and adds that channel.
using System;
using Extensibility;
using Microsoft.Office.Interop.Outlook;
using com.calbevia.instantanews.addin;

namespace ExampleHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length > 1 && args[0] == "--add-url")
            {
                new IE().IEaddChannelUrl(args[1], args.Length > 2 ? args[2] : "en-us");
                return;
            }

            Application app = new Application();
            Connect connect = new Connect();
            Array custom = new object[0];
            connect.OnConnection(app, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);

            // a user clicks once Outlook has loaded; under Mono a window built on the startup check's thread
            // at the same instant as the main window can crash its font code
            System.Threading.Thread.Sleep(3000);
            app.ActiveExplorer().CommandBars["Standard"].FindControl(Tag: "InstantaNews").Execute();

            connect.OnBeginShutdown(ref custom);
            connect.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            app.DoQuit();

            foreach (MAPIFolder folder in app.GetNamespace("MAPI").AllFolders())
            {
                Console.WriteLine(folder.FolderPath);
                foreach (PostItem post in folder.Items)
                    Console.WriteLine("    " + post.Subject);
            }
        }
    }
}
