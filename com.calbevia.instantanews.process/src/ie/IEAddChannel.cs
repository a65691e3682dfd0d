/*
 * Subscribes a feed URL for one user profile. It picks the profile from the registry, loads that
 * profile's configuration, enforces the evaluation channel limit, reads the feed's title to name
 * the channel and adds the channel under a unique name. The profile is chosen automatically when
 * the registry holds a single profile subkey, and through a selection form otherwise. User-facing
 * texts are Portuguese when language is exactly "pt-br" and English for any other value, and any
 * exception from the outer block is shown in a message box.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;

using com.calbevia.instantanews.core.model;
using com.calbevia.instantanews.process.winform;

namespace com.calbevia.instantanews.process.ie
{
    /// <summary>
    /// Pairs a profile's display name with the registry subkey name that identifies it, for use by
    /// the selection form.
    /// </summary>
    class UserProfile
    {
        private string _name;
        private string _id;

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
    }

    public class IEAddChannel
    {
        public IEAddChannel()
        { 

        }
        public void executeIEAddChannel(string aUrl, string language)
        {
            try
            {
                
                RegistryKey myHKCU = Registry.CurrentUser;
                // Each key is opened writable; if any of these subkeys is missing, OpenSubKey
                // returns null and the next call throws, which ends in the outer catch.
                RegistryKey software = myHKCU.OpenSubKey("SOFTWARE", true);
                RegistryKey calbevia = software.OpenSubKey("Calbevia", true);
                RegistryKey instanta = calbevia.OpenSubKey("InstantaNews", true);

                string profile = "";

                int instancesCount = instanta.SubKeyCount;

                if (instancesCount == 1)//if there is only one Registry Key name - Only one User
                    profile = instanta.GetSubKeyNames()[0];//First element is always that User Key
                else
                {
                    ArrayList profiles = new ArrayList(); 

                    for (int j = 0; j < instancesCount; j++)
                    {
                        UserProfile up = new UserProfile();
                        // The display name is read from a string value stored in each profile
                        // subkey, while the subkey name itself becomes the id.
                        RegistryKey profileKey = instanta.OpenSubKey(instanta.GetSubKeyNames()[j], true);
                        up.name = profileKey.GetValue("InstantaNewsProfile").ToString();
                        profileKey.Close();
                        up.id = instanta.GetSubKeyNames()[j];
                        profiles.Add(up);
                    }


                    frmIE frmIE = new frmIE(profiles, language);

                    // Closing the form with Abort cancels the subscription; otherwise the profile
                    // picked in the form is used.
                    if (frmIE.ShowDialog() == DialogResult.Abort) return;

                    profile = frmIE.Profile;
                }
                instanta.Close();
                calbevia.Close();
                software.Close();

                Configuration.Dispose();
                Configuration currentConf = Configuration.getInstance(profile);

                //Channel subscription when using "evaluation version" must be restricted
                if (currentConf.InstantaNewsVersion == InstantaNewsVersions.Evaluation)
                   if (currentConf.EvaluationChannels <= Channels.getInstance(profile).Count)
                   {
                      if (language == "pt-br")
                           System.Windows.Forms.MessageBox.Show("Essa versão não permite a adição de mais canais.");
                      else
                            MessageBox.Show("This version does not allow the addition of more channels.");
                      return;
                   }

                String name = "";

                com.calbevia.instantanews.parser.rss.RssChannel rssChannel;

                try
                {
                    // A feed without a title gets a placeholder name; a feed that fails to parse
                    // can still be added under the same placeholder if the user answers Yes.
                    rssChannel = parser.rss.RssParserFactory.getParser(currentConf).parse(aUrl);

                    if (rssChannel.getTitle() == parser.rss.RssConstants.RSS_PARSERERROR_NO_TITLE)
                        if (language == "pt-br")
                            name = "Esse canal não tem nome.";
                        else
                            name = "This channel doesn't have a name.";
                    else
                        name = rssChannel.getTitle();
                }
                catch
                {
                    DialogResult res = DialogResult.No;
                    if (language == "pt-br")
                        res = MessageBox.Show("Ao realizar o teste no Canal este foi detectado como inválido. " +
                                    "Deseja adicioná-lo mesmo assim? " +
                                    aUrl, "InstantaNews", MessageBoxButtons.YesNo);
                    else
                        res = MessageBox.Show("This channel is invalid. Do you want to subscribe it anyway? " +
                                    aUrl, "InstantaNews", MessageBoxButtons.YesNo);

                    if (res != DialogResult.Yes)
                        return;
                    else
                        if (language == "pt-br")
                            name = "Esse canal não tem nome.";
                        else
                            name = "This channel doesn't have a name.";
                }

                bool added = false;
                int i = 0;

                // Tries the plain name first, then 'name (1)', 'name (2)' and so on, and keeps the
                // first one for which AddChannelWinForm returns a non-null result.
                while (!added) {
                    String auxName;
                    if (i == 0) 
                        auxName = name;
                    else 
                        auxName = name + " (" + i.ToString() + ")";

                    if (Channels.getInstance(profile).AddChannelWinForm(auxName, aUrl, "", auxName, false, false, "", "", "", "") == null)
                        i++;
                    else
                    {
                        name = auxName;
                        added = true;
                    }
                }

                // Aciona a flag de recarregamento para atualizar em todos os processos.
                Channels.getInstance(profile).ReloadChannel = true;

                if (language == "pt-br")
                    System.Windows.Forms.MessageBox.Show("O seguinte Canal foi adicionado com sucesso: " + name);
                else
                    System.Windows.Forms.MessageBox.Show("The following channel has been retrieved:  " + name);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
    }
}
