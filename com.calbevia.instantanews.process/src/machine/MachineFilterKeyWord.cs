/*
 * Decides whether a post body matches a keyword expression. The words for "and" and "or" come from
 * the configuration's resource manager in the current language. Matching is a case-insensitive
 * substring search.
 */
using System;

using com.calbevia.instantanews.core.model;

namespace com.calbevia.instantanews.process.machine
{
    public class MachineFilterKeyWord : MachineFilterAbstract
    {
        private Configuration _Configuration;

        public MachineFilterKeyWord(Configuration aConfiguration)
        {
            _Configuration = aConfiguration;
        }

        //list: terms joined by the words "and" / "or" of the language, an "or" of "and"s
        public override bool filterPost(string body, string list)
        {
            // The separators are padded with spaces, so a term that merely contains the word is
            // not split. For example, "sand" stays whole while "salt and pepper" splits into two
            // terms.
            string and = " " + _Configuration.ApplicationResourceManager.GetString("process_machines_MachineFilterKeyWord_And").ToLower() + " ";
            string or = " " + _Configuration.ApplicationResourceManager.GetString("process_machines_MachineFilterKeyWord_Or").ToLower() + " ";
            string text = body.ToLower();

            string[] ors = list.Trim().ToLower().Split(new string[] { or }, StringSplitOptions.None);
            for (int i = 0; i < ors.Length; i++)
            {
                string[] ands = ors[i].Split(new string[] { and }, StringSplitOptions.None);
                bool found = true;
                // The loop stops at the first missing term. Example: list "oil and price or gas",
                // body "Gas prices rise". The first group fails on "oil", and the second finds
                // "gas", so the method returns true.
                for (int j = 0; j < ands.Length && found; j++)
                {
                    string term = ands[j].Trim();
                    // An empty term makes its group fail. An empty list therefore gives a single
                    // empty term, and the result is false.
                    found = term != "" && text.IndexOf(term) >= 0;
                }
                if (found)
                    return true;
            }
            return false;
        }
    }
}
