/*
 * Locates the add-in's own Outlook folder and keeps the configuration's stored EntryID and path in
 * step with it. It also lets the user pick a different folder. When neither stored reference
 * resolves, the getter creates an "InstantaNews" folder as a fallback.
 */
using System;

using com.calbevia.instantanews.core.model;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace com.calbevia.instantanews.process.outlook
{
    public class FolderInstantaNews
    {
        private const string _InstantaNews = "InstantaNews";
        private Configuration _Configuration;

        public FolderInstantaNews(Configuration aConfiguration)
        {
            _Configuration = aConfiguration;
        }

        //the add-in's folder: by its EntryID, else by its path, else a new one at the top of the default store
        public Outlook.MAPIFolder InstantaNewsFolder
        {
            get
            {
                FolderDelivery fd = new FolderDelivery(_Configuration);
                Outlook.MAPIFolder folder = null;
                if (_Configuration.InstantaNewsFolderID != "")
                    folder = fd.getFolderFromID(_Configuration.InstantaNewsFolderID);
                // Only a full \\store path is tried, and without creating anything. A relative
                // path would be resolved by getFolderFromPath under this same folder, which leads
                // back into this getter.
                if (folder == null && _Configuration.InstantaNewsFolderPath.StartsWith("\\\\"))
                    folder = fd.getFolderFromPath(_Configuration.InstantaNewsFolderPath, false);
                if (folder == null)
                {
                    // The Inbox's parent is the root of the default store, so the new folder sits
                    // beside the Inbox.
                    Outlook.MAPIFolder store = (Outlook.MAPIFolder)fd.getNameSpace().GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Parent;
                    folder = fd.getSubFolder(store, _InstantaNews, true);
                }

                // The stored ID and path are refreshed on every read. A folder found by path, or
                // newly made, therefore updates the configuration.
                if (folder.EntryID != _Configuration.InstantaNewsFolderID)
                    _Configuration.InstantaNewsFolderID = folder.EntryID;
                string path = FolderOutlook.getMAPIPath(folder);
                if (path != _Configuration.InstantaNewsFolderPath)
                    _Configuration.InstantaNewsFolderPath = path;
                return folder;
            }
        }

        //path of the folder picked, "-x-" when canceled
        public string selectInstantaNewsFolder()
        {
            FolderDelivery fd = new FolderDelivery(_Configuration);
            FolderOutlook fo = fd.selectFolder(true);
            // Real paths always start with "\\", so callers can tell "-x-" apart from any path.
            if (fo == null)
                return "-x-";
            return fo.FolderPath;
        }
    }
}
