/*
 * Decides which items of a freshly fetched feed are new by comparing the feed's item hashes with
 * the hash history saved at the previous check, and produces those hashes. sendItens picks one of
 * seven cases, reports it through aCase and returns the chosen item positions in ascending order.
 * The helper methods locate the first feed item that is also in the history and test whether the
 * items after it line up with the history.
 */
using System;
using System.Collections;

namespace com.calbevia.instantanews.process.check
{
    public class Selector
    {
        protected Selector()
        {
        }

        private static int[] sendNothing()
        {
            int[] posted = new int[0];
            return posted;
        }

        private static int[] sendAll(ArrayList aChannel)
        {
            int[] posted = new int[aChannel.Count];
            for (int i = 0; i < aChannel.Count; i++)
                posted[i] = i;
            return posted;
        }

        /// <summary>
        /// Returns positions 0 to aIndex - 1, which are the items before the first known one.
        /// </summary>
        private static int[] sendAbove(ArrayList aChannel, int aIndex)
        {
            int[] posted = new int[aIndex];
            for (int i = 0; i < aIndex; i++)
                posted[i] = i;
            return posted;
        }

        /// <summary>
        /// Used when a known item exists but the feed and the history diverge after it. Every item
        /// before aIndex is kept, aIndex itself is skipped as already known, and later items are
        /// kept only if their hash is absent from the history. E.g. feed [N, A, X, B] with history
        /// [A, B] gives aIndex 1 and the result [0, 2].
        /// </summary>
        private static int[] sendHardFilter(string[] aHistory, ArrayList aChannel, int aIndex)
        {
            ArrayList posted = new ArrayList();
            for (int i = 0; i < aChannel.Count; i++)
            {
                //ignore index on channel, its last first element in channel
                if (i == aIndex)
                    continue;

                if (i < aIndex) {
                    posted.Add(i);
                }
                else
                {                   
                    int tmp = findChannelItemInHistory(aChannel[i].ToString(), aHistory);
                    if (tmp < 0) posted.Add(i);
                }
            }
            int[] finalPosted = new int[posted.Count];
            for (int i = 0; i < posted.Count; i++)
                finalPosted[i] = int.Parse(posted[i].ToString());

            return finalPosted;
        }

        private static int findChannelItemInHistory(string aChannelItem, string[] aHistory)
        {
            for (int i = 0; i < aHistory.Length; i++)
                if (aHistory[i] == aChannelItem)
                    return i;
            return -1;
        }

        private static int findHistoryItemInChannel(string aHistoryItem, ArrayList aChannel)
        {
            for (int i = 0; i < aChannel.Count; i++)
                if (aChannel[i].ToString() == aHistoryItem)
                    return i;
            return -1;
        }

        private static int findFirstChannelItemInHistory(ArrayList aChannel, string[] aHistory, ref int rIndexH)
        {
            for (int i = 0; i < aChannel.Count; i++)
            {
                rIndexH = findChannelItemInHistory(aChannel[i].ToString(), aHistory);
                if (rIndexH != -1)
                    return i;
            }

            rIndexH = -1;
            return -1;
        }

        /// <summary>
        /// Finds the first feed item present in the history, then compares the items after it with
        /// the items after its history match, over the shorter of the two remaining lengths. E.g.
        /// feed [N1, N2, A, B, C] and history [A, B, C, D] match at feed 2 and history 0, so restC
        /// is 2 and restH is 3; two pairs are compared (B=B, C=C) and the result is true.
        /// </summary>
        private static bool isInOrder(ArrayList aChannel, string[] aHistory, ref int rIndexC)
        {
            int rIndexH = 0;

            //find first common item
            rIndexC = findFirstChannelItemInHistory(aChannel, aHistory, ref rIndexH);

            // rIndexC is -1 here, which sendItens reads as having no common item.
            if (rIndexC < 0) return false;

            int restC = aChannel.Count - rIndexC - 1;
            int restH = aHistory.Length - rIndexH - 1;
            int loop = 0;
            if (restC < restH)
                loop = restC;
            else
                loop = restH;

            for (int i = 1; i <= loop; i++)
                if (aChannel[i + rIndexC].ToString() != aHistory[i+ rIndexH])
                    return false;
            return true;
        }

        public static int[] sendItens(string[] aHistory, ArrayList aChannel, ref int aCase)
        {
            //channel is empty, nothing to send
            if (aChannel == null)
            {
                aCase = 0x1;
                return sendNothing();
            }

            //channel is empty, nothing to send
            if (aChannel.Count == 0)
            {
                aCase = 0x2;
                return sendNothing();
            }

            //history is empty, all items must be sent
            if (aHistory == null)
            {
                aCase = 0x3;
                return sendAll(aChannel);
            }

            //history is empty, all items must be sent
            if (aHistory.Length == 0)
            {
                aCase = 0x4;
                return sendAll(aChannel);
            }

            int rIndexC = -1;
            bool isOrder = isInOrder(aChannel, aHistory, ref rIndexC);

            //hist not in order / hist not found = send all
            if (!isOrder && (rIndexC < 0))
            {
                aCase = 0x5;
                return sendAll(aChannel);
            }

            //hist in order / hist found = send above in the channel
            if (isOrder)
            {
                aCase = 0x6;
                return sendAbove(aChannel, rIndexC);
            }

            //hist not in order / hist found = send but hard filter
            aCase = 0x7;
            return sendHardFilter(aHistory, aChannel, rIndexC);
        }

        /// <summary>
        /// Hashes the title, description and link, joined by two spaces, with SHA-1 over UTF-8 and
        /// returns 28 Base64 characters; the date argument is not part of the input.
        /// </summary>
        public static string getHash(string aTitle, string aDescription, string aLink, string aDate)
        {
            string input = aTitle + "  " + aDescription + "  " + aLink + "  ";
            System.Security.Cryptography.HashAlgorithm hashR = null;

            hashR = new System.Security.Cryptography.SHA1CryptoServiceProvider();

            byte[] plaintext = System.Text.Encoding.UTF8.GetBytes(input);
            byte[] hash = hashR.ComputeHash(plaintext);

            hashR.Clear();

            return Convert.ToBase64String(hash);
        }
    }
}
