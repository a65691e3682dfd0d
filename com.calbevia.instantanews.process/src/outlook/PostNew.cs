/*
 * Creates a post item in an Outlook folder. It chooses between the HTML body and the plain-text
 * body by the Outlook version number passed in.
 */
using System;

using com.calbevia.instantanews.core.model;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace com.calbevia.instantanews.process.outlook
{
    public class PostNew
    {
        private Outlook.Application _OutlookApplication;
        private int _OutlookVersion;

        public PostNew(Outlook.Application aOutlookApplication, int aOutlookVersion)
        {
            _OutlookApplication = aOutlookApplication;
            _OutlookVersion = aOutlookVersion;
        }

        public void Post(Outlook.MAPIFolder aFolder, string aCompany, string aChannel, string aSubject, string aText, string aBody)
        {
            // The item is created in aFolder's own Items collection, so it is posted into that
            // folder.
            Outlook.PostItem post = (Outlook.PostItem)aFolder.Items.Add(Outlook.OlItemType.olPostItem);
            post.Subject = aSubject;
            //Outlook 97 has no html body
            if (_OutlookVersion > (int)OutlookVersions.Outlook_97)
                post.HTMLBody = aBody;
            else
                post.Body = aText;
            post.Companies = aCompany;
            post.Categories = aChannel;
            // Every field is set before Post(), which commits the item to the folder.
            post.Post();
        }
    }
}
