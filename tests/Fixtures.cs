using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using com.calbevia.instantanews.core.model;

namespace InstantaNews.Tests
{
    /// <summary>Each test starts from an empty registry and fresh model singletons.</summary>
    public abstract class AddinTest : IDisposable
    {
        protected AddinTest()
        {
            Configuration.Dispose();
            Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\Calbevia", false);
        }

        public virtual void Dispose()
        {
            Configuration.Dispose();
        }

        /// <summary>Writes an RSS 2.0 feed holding the given item titles, newest first, and returns its path.</summary>
        protected static string WriteFeed(string title, params string[] items)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(path, Feed(title, items));
            return path;
        }

        protected static string Feed(string title, params string[] items)
        {
            StringBuilder rss = new StringBuilder("<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>" + title + "</title><link>http://example.org/</link><description>d</description>");
            foreach (string item in items)
                rss.Append("<item><title>" + item + "</title><link>http://example.org/" + item.GetHashCode() + "</link><description>about " + item + "</description></item>");
            return rss.Append("</channel></rss>").ToString();
        }
    }

    /// <summary>Plays the user: while a call runs, each window it opens is handed to an answer.</summary>
    public static class User
    {
        /// <summary>Runs the call; every 300 ms the newest window open is given to answer, which clicks in it.
        /// A window still open after a minute is closed and the call fails.</summary>
        public static void Answer(Action call, Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            DateTime deadline = DateTime.Now.AddSeconds(60);
            string stuck = null;
            bool pending = false;
            timer.Tick += delegate
            {
                Form top = null;
                foreach (Form form in Application.OpenForms)
                    if (form.Visible) top = form;
                if (DateTime.Now > deadline && top != null)
                {
                    stuck = stuck ?? top.GetType().Name + " " + top.Text;
                    top.Close();
                }
                else if (top != null && !pending)
                {
                    // posted, so that a window the answer opens gets its own ticks
                    pending = true;
                    top.BeginInvoke((MethodInvoker)delegate { pending = false; answer(top); });
                }
            };
            timer.Start();
            try { call(); } finally { timer.Dispose(); }
            if (stuck != null) throw new TimeoutException("the answer left this window open: " + stuck);
        }

        public static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        public static Control Get(Form form, string control)
        {
            return form.Controls.Find(control, true)[0];
        }
    }

    /// <summary>Serves requests on 127.0.0.1 until disposed; answer writes each response.</summary>
    public class Loopback : IDisposable
    {
        private readonly HttpListener _Listener = new HttpListener();

        public Loopback(int port, AuthenticationSchemes schemes, Action<HttpListenerContext> answer)
        {
            _Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _Listener.AuthenticationSchemes = schemes;
            _Listener.Start();
            new Thread(delegate()
            {
                while (_Listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _Listener.GetContext(); } catch { return; }
                    answer(context);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        protected static void Reply(HttpListenerContext context, int status, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        public void Dispose()
        {
            _Listener.Close();
        }
    }

    /// <summary>Serves one feed on the loopback behind a Basic login.</summary>
    public sealed class SecuredFeed : Loopback
    {
        public readonly string Url;

        public SecuredFeed(string login, string password, string feed) : this(new Random().Next(20000, 40000), login, password, feed)
        {
        }

        private SecuredFeed(int port, string login, string password, string feed) : base(port, AuthenticationSchemes.Basic, delegate(HttpListenerContext context)
        {
            HttpListenerBasicIdentity who = (HttpListenerBasicIdentity)context.User.Identity;
            bool allowed = who.Name == login && who.Password == password;
            Reply(context, allowed ? 200 : 401, Encoding.UTF8.GetBytes(allowed ? feed : "denied"));
        })
        {
            Url = "http://127.0.0.1:" + port + "/feed.xml";
        }
    }
}
