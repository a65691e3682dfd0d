// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook): one message store kept in memory,
// with its default folders, sub-folders made on demand and the posts put into them. EntryIDs are derived
// from a folder's path, so they are the same from run to run.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders { olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6, olFolderDrafts = 16 }

    public enum OlItemType { olPostItem = 6 }

    public delegate void ApplicationEvents_10_QuitEventHandler();
    public delegate void ExplorerEvents_10_CloseEventHandler();

    public interface ApplicationEvents_10_Event { event ApplicationEvents_10_QuitEventHandler Quit; }
    public interface ExplorerEvents_10_Event { event ExplorerEvents_10_CloseEventHandler Close; }

    public class Application : ApplicationEvents_10_Event
    {
        private NameSpace _NameSpace = new NameSpace("Personal Folders");
        private Explorer _Explorer = new Explorer();

        /// <summary>
        /// This stub gives a fixed value, while Outlook reports the version that is installed.
        /// </summary>
        public string Version = "11.0.0.0";
        public event ApplicationEvents_10_QuitEventHandler Quit;

        public NameSpace GetNamespace(string Type) { return _NameSpace; }
        /// <summary>
        /// This stub always returns the same explorer, even after DoQuit, whereas Outlook gives
        /// null when no explorer is open.
        /// </summary>
        public Explorer ActiveExplorer() { return _Explorer; }

        /// <summary>Ends the host as Outlook does: the explorer closes, then Quit is raised.</summary>
        public void DoQuit()
        {
            _Explorer.DoClose();
            if (Quit != null) Quit();
        }
    }

    public class Explorer : ExplorerEvents_10_Event
    {
        public CommandBars CommandBars = new CommandBars();
        public event ExplorerEvents_10_CloseEventHandler Close;

        public void DoClose() { if (Close != null) Close(); }
    }

    public interface _NameSpace
    {
        MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType);
        MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null);
        MAPIFolder PickFolder();
        Folders Folders { get; }
    }

    public class NameSpace : _NameSpace
    {
        private MAPIFolder _Store;
        private Dictionary<OlDefaultFolders, MAPIFolder> _Defaults = new Dictionary<OlDefaultFolders, MAPIFolder>();

        public NameSpace(string storeName)
        {
            _Store = new MAPIFolder(storeName, null, this);
            Folders = new Folders(null, this);
            Folders.Insert(_Store);
            _Defaults[OlDefaultFolders.olFolderDeletedItems] = _Store.Folders.Add("Deleted Items");
            _Defaults[OlDefaultFolders.olFolderInbox] = _Store.Folders.Add("Inbox");
            _Defaults[OlDefaultFolders.olFolderOutbox] = _Store.Folders.Add("Outbox");
            _Defaults[OlDefaultFolders.olFolderSentMail] = _Store.Folders.Add("Sent Items");
            _Defaults[OlDefaultFolders.olFolderDrafts] = _Store.Folders.Add("Drafts");
        }

        public Folders Folders { get; private set; }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType) { return _Defaults[FolderType]; }

        public MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null)
        {
            foreach (MAPIFolder f in AllFolders())
                if (f.EntryID == EntryIDFolder)
                    return f;
            throw new COMException("The folder " + EntryIDFolder + " does not exist.");
        }

        /// <summary>Every folder of the store, each before its sub-folders.</summary>
        public List<MAPIFolder> AllFolders()
        {
            List<MAPIFolder> all = new List<MAPIFolder>();
            AddTree(_Store, all);
            return all;
        }

        private static void AddTree(MAPIFolder folder, List<MAPIFolder> all)
        {
            all.Add(folder);
            foreach (MAPIFolder child in folder.Folders)
                AddTree(child, all);
        }

        /// <summary>A minimal dialog listing the store's folders; null on cancel.</summary>
        public MAPIFolder PickFolder()
        {
            List<MAPIFolder> all = AllFolders();
            using (Form form = new Form())
            {
                ListBox list = new ListBox { Dock = DockStyle.Fill };
                foreach (MAPIFolder f in all)
                    list.Items.Add(f.FolderPath);
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                Button cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
                form.Text = "Select Folder";
                form.Controls.AddRange(new Control[] { list, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK || list.SelectedIndex < 0)
                    return null;
                return all[list.SelectedIndex];
            }
        }
    }

    public class MAPIFolder
    {
        private NameSpace _NameSpace;

        internal MAPIFolder(string name, MAPIFolder parent, NameSpace nameSpace)
        {
            Name = name;
            Parent = parent;
            _NameSpace = nameSpace;
            Folders = new Folders(this, nameSpace);
            Items = new Items();
        }

        public string Name { get; set; }
        public object Parent { get; private set; }
        public Folders Folders { get; private set; }
        public Items Items { get; private set; }

        public string FolderPath
        {
            get { return Parent == null ? "\\\\" + Name : ((MAPIFolder)Parent).FolderPath + "\\" + Name; }
        }

        public string StoreID
        {
            get { return Hex(((MAPIFolder)(Parent == null ? this : _NameSpace.Folders[1])).Name) + "0000000000000000000000"; }
        }

        /// <summary>
        /// This is built from the path, so renaming a folder here changes its EntryID and those of
        /// its sub-folders, while Outlook keeps an EntryID through a rename.
        /// </summary>
        public string EntryID
        {
            get { return "00000000" + Hex(FolderPath); }
        }

        private static string Hex(string text)
        {
            return BitConverter.ToString(System.Text.Encoding.UTF8.GetBytes(text)).Replace("-", "");
        }
    }

    public class Folders : List<MAPIFolder>
    {
        private MAPIFolder _Owner;
        private NameSpace _NameSpace;

        internal Folders(MAPIFolder owner, NameSpace nameSpace)
        {
            _Owner = owner;
            _NameSpace = nameSpace;
        }

        internal void Insert(MAPIFolder folder) { base.Add(folder); }

        /// <summary>
        /// This stub ignores Type, so every new folder holds posts; in Outlook, Type sets the kind
        /// of item the folder holds.
        /// </summary>
        public MAPIFolder Add(string Name, object Type = null)
        {
            if (Find(delegate(MAPIFolder f) { return f.Name == Name; }) != null)
                throw new COMException("Cannot create the folder " + Name + ": it already exists.");
            MAPIFolder folder = new MAPIFolder(Name, _Owner, _NameSpace);
            base.Add(folder);
            return folder;
        }

        /// <summary>By position (1-based) or by name, as Outlook's collections are read.</summary>
        public MAPIFolder this[object Index]
        {
            get
            {
                if (Index is int)
                    return base[(int)Index - 1];
                MAPIFolder found = Find(delegate(MAPIFolder f) { return f.Name == (string)Index; });
                if (found == null)
                    throw new COMException("The folder " + Index + " does not exist.");
                return found;
            }
        }
    }

    public class PostItem
    {
        private Items _Items;

        internal PostItem(Items items) { _Items = items; }

        public string Subject { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public string Companies { get; set; }
        public string Categories { get; set; }

        public void Post() { _Items.Insert(this); }
    }

    /// <summary>
    /// Being a plain list, the stub's Items is read from index 0, while Outlook's Items counts from
    /// 1; the tests index it from 0.
    /// </summary>
    public class Items : List<PostItem>
    {
        internal void Insert(PostItem item) { base.Add(item); }

        /// <summary>
        /// This stub ignores Type and always makes a post, where Outlook makes an item of the type
        /// asked for; the post joins the list only when Post is called.
        /// </summary>
        public object Add(object Type = null) { return new PostItem(this); }
    }
}
