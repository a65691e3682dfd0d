/*
 * Performs one pass over all of the current user's channels. For each channel it parses the feed,
 * hashes every item, asks Selector which item positions are new against the channel's stored
 * hashes, hands those to SendPost and then stores the fresh hashes. Progress and results go
 * through the optional CheckStatus, whose FinishChannel receives the number of items sent, 0 for
 * an empty feed or -1 when the channel failed.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Threading;

using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.parser.rss;

namespace com.calbevia.instantanews.process.check
{
    public class CheckProcess
    {
        private Configuration _Configuration;
        private CheckStatus _CheckStatus;

        public CheckProcess(Configuration aConfiguration, CheckStatus aCheckStatus)
        {
            _Configuration = aConfiguration;
            _CheckStatus = aCheckStatus;
        }

        public void CheckNow()
        {
            // A background thread does not keep the process alive, so a check still running at
            // shutdown simply ends with it.
            Thread.CurrentThread.IsBackground = true; //foreground or background thread

            Channels cs = Channels.getInstance(_Configuration.CurrentUser);
            Filters fs = Filters.getInstance(_Configuration.CurrentUser);
            SendPost sp = new SendPost(_Configuration);

            String[] names = cs.getChannelsNames();
            
            //Check EACH Channel
            for (int index = 0; index < names.Length; index++)
            {
                Channel c = cs[names[index]];

                if (_CheckStatus != null)
                    _CheckStatus.InitChannel(index);

                // When cancelCheck aborts this thread, the ThreadAbortException is caught below
                // without reporting, and the runtime raises it again at the end of that catch, so
                // the loop stops there.
                try
                {
                    // Any other exception from fetching or parsing is handled by the catch blocks
                    // below, marks only this channel as failed, and the loop goes on with the next
                    // channel.
                    RssChannel rc = RssParserFactory.getParser(_Configuration).parse(c.XmlUrl, c.Security, c.SecLogin, c.SecPassword, c.SecDomain, c.SecCredential);

                    if (rc.itemCount() > 0)
                    {
                        ArrayList cl = new ArrayList();
                        for (int cc = 0; cc < rc.itemCount(); cc++)
                        {
                            RssItem ri = rc.itemAt(cc);
                            cl.Add(Selector.getHash(ri.getTitle(), ri.getDescription(), ri.getLink(), ri.getPubDate()));
                        }

                        int selectedCase = 0;
                        int[] posted = Selector.sendItens(c.HashTable, cl, ref selectedCase);
                        
                        sp.sendPosts(c, rc, posted);
                        
                        if (posted != null)
                        {   
                            if (posted.Length >= 0 && _CheckStatus != null) 
                                _CheckStatus.FinishChannel(index, posted.Length);
                            if (posted.Length > 0)
                            {
                                String[] tmp = new String[cl.Count];
                                for (int pt = 0; pt < cl.Count; pt++)
                                    tmp[pt] = cl[pt].ToString();

                                // The stored history is replaced by the whole current hash list
                                // rather than merged with it, so it mirrors the feed as last
                                // fetched; it stays unchanged when nothing was sent.
                                c.HashTable = tmp;
                            }
                        }

                        //update error message
                        c.ErrorMessageIsActivated = true;
                    }
                    else if (_CheckStatus != null)
                        _CheckStatus.FinishChannel(index, 0);
                }
                catch (ThreadAbortException)
                {
                    //thread stopped
                }
                catch (NullReferenceException npe)
                {
                    Console.WriteLine("checkprocess" + npe);
                    if (_CheckStatus != null)
                        _CheckStatus.FinishChannel(index, -1);
                }
                catch
                {
                    if (_CheckStatus != null) 
                        _CheckStatus.FinishChannel(index, -1);
                    
                    //send error message
                    if (c.ErrorMessageIsActivated)
                        sp.sendPosts(c,null,null);
                }
            }
        }
    }
}
