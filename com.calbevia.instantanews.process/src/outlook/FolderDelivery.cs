/*
 * Finds, creates or lets the user pick Outlook folders through the MAPI namespace of the
 * configured Outlook application. Results are wrapped as FolderOutlook together with their EntryID
 * and full path. getFolder tries a stored EntryID first and falls back to a path.
 * getFolderFromPath resolves that path from a named store or from the add-in's own folder, one
 * name at a time through getSubFolder. selectFolder can also write the picked folder back into the
 * shared Configuration.
 */
using System;

using com.calbevia.instantanews.core.model;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace com.calbevia.instantanews.process.outlook
{
    public class FolderDelivery
    {
        private Configuration _Configuration;

        public FolderDelivery(Configuration aConfiguration)
        {
            _Configuration = aConfiguration;
        }

        #region Folders

        //the folder with that EntryID, else the folder at that path (made when missing)
        public FolderOutlook getFolder(string aFolderID, string aFolderPath)
        {
            Outlook.MAPIFolder folder = null;
            // An empty ID skips the lookup. A stale ID yields null through getFolderFromID's
            // catch, so the path is tried next.
            if (aFolderID != "")
                folder = getFolderFromID(aFolderID);
            if (folder == null && aFolderPath != "")
                folder = getFolderFromPath(aFolderPath, true);
            if (folder == null)
                return null;
            // The path is rebuilt from the folder itself, so a relative input comes back as a full
            // \\store\... path.
            return new FolderOutlook(folder, folder.EntryID, FolderOutlook.getMAPIPath(folder));
        }

        //aInstantaNewsFolder: the folder picked becomes the add-in's folder
        public FolderOutlook selectFolder(bool aInstantaNewsFolder)
        {
            Outlook.MAPIFolder folder = getNameSpace().PickFolder();
            if (folder == null)
                return null;
            FolderOutlook fo = new FolderOutlook(folder, folder.EntryID, FolderOutlook.getMAPIPath(folder));
            if (aInstantaNewsFolder)
            {
                _Configuration.InstantaNewsFolderID = fo.FolderID;
                _Configuration.InstantaNewsFolderPath = fo.FolderPath;
            }
            return fo;
        }

        #endregion

        #region Outlook

        internal Outlook.NameSpace getNameSpace()
        {
            return _Configuration.OutlookApplication.GetNamespace("MAPI");
        }

        internal Outlook.MAPIFolder getFolderFromID(string aFolderID)
        {
            try
            {
                // GetFolderFromID throws for an unknown or malformed ID, and any such exception is
                // turned into null.
                return getNameSpace().GetFolderFromID(aFolderID);
            }
            catch
            {
                return null;
            }
        }

        //full path (\\store\folder\...) from that store, else a path under the add-in's folder
        internal Outlook.MAPIFolder getFolderFromPath(string aFolderPath, bool aCreate)
        {
            Outlook.MAPIFolder folder = null;
            string[] names;
            int first;
            if (aFolderPath.StartsWith("\\\\"))
            {
                // Example: "\\Mailbox\News\Tech" gives ["Mailbox","News","Tech"]. names[0] is
                // matched case-insensitively against the top-level stores.
                names = aFolderPath.Substring(2).Split('\\');
                foreach (Outlook.MAPIFolder store in getNameSpace().Folders)
                {
                    if (String.Compare(store.Name, names[0].Trim(), true) == 0)
                    {
                        folder = store;
                        break;
                    }
                }
                // When no store matches, folder stays null, the walk below does nothing, and null
                // is returned.
                first = 1;
            }
            else
            {
                // A relative path such as "News\Tech" starts from the add-in's folder, and that
                // folder's getter may create it.
                FolderInstantaNews fi = new FolderInstantaNews(_Configuration);
                folder = fi.InstantaNewsFolder;
                names = aFolderPath.Split('\\');
                first = 0;
            }

            for (int i = first; i < names.Length && folder != null; i++)
            {
                string name = names[i].Trim();
                // Empty segments, as left by doubled or trailing backslashes, are skipped.
                if (name != "")
                    folder = getSubFolder(folder, name, aCreate);
            }
            return folder;
        }

        internal Outlook.MAPIFolder getSubFolder(Outlook.MAPIFolder aFolder, string aName, bool aCreate)
        {
            foreach (Outlook.MAPIFolder sub in aFolder.Folders)
            {
                // Names are compared case-insensitively, and the first match wins.
                if (String.Compare(sub.Name, aName, true) == 0)
                    return sub;
            }
            if (aCreate)
                return aFolder.Folders.Add(aName);
            return null;
        }

        #endregion
    }
}
