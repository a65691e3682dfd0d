/*
 * Delivers selected feed items as posts. sendPosts resolves the channel's delivery folder and
 * posts every selected item there unless the channel is only for filters, then does the same for
 * each of the channel's filters, posting only the items whose text matches the filter expression.
 * Folder lookups that return a different ID or path are written back to the channel or filter.
 * sendPost formats one item into an HTML body, a plain-text body and a subject before handing it
 * to PostNew.
 */
using System;

using com.calbevia.instantanews.parser.rss;
using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.process.outlook;
using com.calbevia.instantanews.process.machine;

namespace com.calbevia.instantanews.process.check
{
    public class SendPost
    {
        private const String _Company = "Calbevia";
        private const String _InstantaNews = "InstantaNews";
        private Configuration _Configuration;
        private PostNew _PostNew;

        public SendPost(Configuration aConfiguration)
        {
            _Configuration = aConfiguration;
            _PostNew = new PostNew(aConfiguration.OutlookApplication, ((int)aConfiguration.OutlookApplicationVersion));
        }

        /// <summary>
        /// The subject is 'name : title'. The HTML body shows the title in bold, then the
        /// description, the link as an anchor and the date, and the plain text repeats these one
        /// per line; an empty date is left out of both.
        /// </summary>
        private void sendPost(FolderOutlook aDeliveryFolder, string aChannelOrFilterName, string aTitle, string aDescription, string aLink, string aDate)
        {
            string channel = "[" + _InstantaNews + "] " + aChannelOrFilterName;
            string subject = aChannelOrFilterName + " : " + aTitle;
            string body = "";
            body += "<b>" + aTitle + "</b>";
            body += "<br><br>" + aDescription + "<br><br>";
            body += "<a href=\"" + aLink + "\">" + aLink + "</a>";
            body += "<br><br>";
            if (aDate != "")
                body += aDate;

            string text = "";
            text += aTitle + "\n";
            text += aDescription + "\n";
            text += aLink + "\n";
            if (aDate != "")
                text += aDate + "\n";

            _PostNew.Post(aDeliveryFolder.Folder, _Company, channel, subject, text, body);
        }

        public void sendPosts(Channel aChannel, RssChannel aRssChannel, int[] aItensToPost)
        {
            // Returns before any folder lookup or feed access when nothing is selected.
            if (aItensToPost == null) return;
            if (aItensToPost.Length == 0) return;

            //send post - only channel
            if (!aChannel.IsOnlyForFilter)
            {
                FolderDelivery fd_C = new FolderDelivery(_Configuration);
                FolderOutlook fo_C = fd_C.getFolder(aChannel.FolderID, aChannel.FolderPath);
                if (fo_C != null)
                {
                    if (fo_C.FolderID != aChannel.FolderID)
                        aChannel.FolderID = fo_C.FolderID;
                    if (fo_C.FolderPath != aChannel.FolderPath)
                        aChannel.FolderPath = fo_C.FolderPath;


                    // Walks the selection from its last position to its first, so with ascending
                    // indices [0, 1, 2] item 2 is posted first and item 0 last.
                    for (int i = aItensToPost.Length - 1; 0 <= i; i--)
                    {
                        RssItem ri = aRssChannel.itemAt(aItensToPost[i]);
                        string title = ri.getTitle();
                        string description = ri.getDescription();
                        string link = ri.getLink();
                        string pubdate = ri.getPubDate();

                        //send post
                        sendPost(fo_C, aChannel.Name, title, description, link, pubdate);
                    }
                }
            }

            // One keyword matcher is reused for all filters of this channel.
            MachineFilterKeyWord mfkw = new MachineFilterKeyWord(_Configuration);

            //send post - filters
            for (int j = 0; j < aChannel.MyFilters.Count; j++)
            {
                Filter f = aChannel.MyFilters[j];

                FolderDelivery fd_F = new FolderDelivery(_Configuration);
                FolderOutlook fo_F = fd_F.getFolder(f.FolderID, f.FolderPath);
                if (fo_F != null)
                {
                    if (fo_F.FolderID != f.FolderID)
                        f.FolderID = fo_F.FolderID;
                    if (fo_F.FolderPath != f.FolderPath)
                        f.FolderPath = fo_F.FolderPath;

                    for (int i = aItensToPost.Length - 1; 0 <= i; i--)
                    {
                        RssItem ri = aRssChannel.itemAt(aItensToPost[i]);
                        string title = ri.getTitle();
                        string description = ri.getDescription();
                        string link = ri.getLink();
                        string pubdate = ri.getPubDate();

                        // Only the title, description and date are matched against the filter
                        // expression; the link is not.
                        if (mfkw.filterPost(title + " " + description + " " + pubdate, f.Expresion))
                        {
                            //send post
                            sendPost(fo_F, f.Name, title, description, link, pubdate);
                        }
                    }
                }
            }
        }
    }
}
