/*
 * Holds an Outlook folder with the EntryID and path given to the constructor. It also builds a
 * folder's full path by walking up through its parents.
 */
using System;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace com.calbevia.instantanews.process.outlook
{
    public class FolderOutlook
    {
        private Outlook.MAPIFolder _Folder;
        private string _FolderID;
        private string _FolderPath;

        public FolderOutlook(Outlook.MAPIFolder aFolder, string aFolderID, string aFolderPath)
        {
            _Folder = aFolder;
            _FolderID = aFolderID;
            _FolderPath = aFolderPath;
        }

        public Outlook.MAPIFolder Folder
        {
            get { return _Folder; }
        }

        public string FolderID
        {
            get { return _FolderID; }
        }

        public string FolderPath
        {
            get { return _FolderPath; }
        }

        //full path as Outlook writes it: \\store\folder\subfolder
        public static string getMAPIPath(Outlook.MAPIFolder aFolder)
        {
            string path = "\\" + aFolder.Name;
            object parent = aFolder.Parent;
            // The walk stops once Parent is no longer a folder, which happens above the store
            // root. Example: Tech in News in store Mailbox gives "\Tech", then "\News\Tech", then
            // "\Mailbox\News\Tech". The final prefix makes it "\\Mailbox\News\Tech".
            while (parent is Outlook.MAPIFolder)
            {
                path = "\\" + ((Outlook.MAPIFolder)parent).Name + path;
                parent = ((Outlook.MAPIFolder)parent).Parent;
            }
            return "\\" + path;
        }
    }
}
