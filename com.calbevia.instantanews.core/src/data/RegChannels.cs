/*
 * Manages the set of channel sub-keys under the current user's channels key from RegKeys: it
 * creates, deletes and lists them by name. It also keeps a reload flag stored as an integer value
 * on that same key.
 */
using System;
using Microsoft.Win32;

namespace com.calbevia.instantanews.core.data
{
    internal class RegChannels
    {
        private RegistryKey _InstantaNewsChannelsKey;

        public bool ReloadChannels
        {
            get
            {
                object oReloadChannels = _InstantaNewsChannelsKey.GetValue(RegConstants.ReloadChannels);
                if (oReloadChannels == null)
                {
                    // A missing flag is written from ReloadChannelsDefault as 1 or 0, and that
                    // default is returned. Otherwise only a stored 1 reads as true.
                    int iReloadChannels = RegConstants.ReloadChannelsDefault ? 1 : 0;
                    _InstantaNewsChannelsKey.SetValue(RegConstants.ReloadChannels, iReloadChannels);
                    return RegConstants.ReloadChannelsDefault;
                }
                else
                {
                    if (int.Parse(oReloadChannels.ToString()) == 1)
                        return true;
                    else
                        return false;
                }
            }
            set
            {
                if (value)
                {
                    _InstantaNewsChannelsKey.SetValue(RegConstants.ReloadChannels, 1);
                }
                else
                {
                    _InstantaNewsChannelsKey.SetValue(RegConstants.ReloadChannels, 0);
                }
            }
        }

        public RegChannels(string currentuser)
        {
            _InstantaNewsChannelsKey = RegKeys.getInstance(currentuser).InstantaNewsChannelsKey;
        }

        public void createChannelKey(string aChannelName)
        {
            // CreateSubKey opens the key if it already exists, so a duplicate name leaves the
            // existing channel as it is. The returned handle is closed at once because RegChannel
            // opens its own.
            _InstantaNewsChannelsKey.CreateSubKey(aChannelName).Close();
        }

        public bool deleteChannelKey(string aChannelName)
        {
            try
            {
                // DeleteSubKey throws if the name is missing or the key has sub-keys, and either
                // failure is reported as false.
                _InstantaNewsChannelsKey.DeleteSubKey(aChannelName);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public string[] getChannelsNames()
        {
            // Returns the sub-key names, each usable as a RegChannel channel name.
            return _InstantaNewsChannelsKey.GetSubKeyNames();
        }
    }
}
