/*
 * Wraps one filter's registry sub-key. Its folder, expression and basic-expression flag are named
 * values read on each call, with an empty or default value written when absent. The channels
 * attached to the filter are kept as value names with empty data on a nested sub-key. The
 * constructor opens the filter key and makes sure the nested key exists, so addChannel,
 * removeChannel and getChannels can use it afterwards.
 */
using System;
using Microsoft.Win32;

namespace com.calbevia.instantanews.core.data
{
    internal class RegFilter
    {
        private RegistryKey _MyKey;
        /// <summary>
        /// Nested sub-key named by MyChannelsKeyName. Each membership is a value whose name is the
        /// channel name and whose data is an empty string.
        /// </summary>
        private RegistryKey _MyChannelsKey;
        private string _FilterName;

        public string FilterName
        {
            get
            {
                return _FilterName;
            }
        }

        public string FilterFolderPath
        {
            get
            {
                object oFilterFolderPath = _MyKey.GetValue(RegConstants.FilterFolderPathName);
                // Same missing-value rule as the channel settings: an absent value is written
                // empty and returned empty.
                if (oFilterFolderPath == null)
                {
                    _MyKey.SetValue(RegConstants.FilterFolderPathName, "");
                    return "";
                }
                else
                {
                    return oFilterFolderPath.ToString();
                }
            }
            set
            {
                _MyKey.SetValue(RegConstants.FilterFolderPathName, value);
            }
        }

        public string FilterFolderID
        {
            get
            {
                object oFilterFolderID = _MyKey.GetValue(RegConstants.FilterFolderIDName);
                if (oFilterFolderID == null)
                {
                    _MyKey.SetValue(RegConstants.FilterFolderIDName, "");
                    return "";
                }
                else
                {
                    return oFilterFolderID.ToString();
                }
            }
            set
            {
                _MyKey.SetValue(RegConstants.FilterFolderIDName, value);
            }
        }

        /// <summary>
        /// Expression text stored unchanged; this class does not interpret it.
        /// </summary>
        public string FilterExpresion
        {
            get
            {
                object oFilterExpresion = _MyKey.GetValue(RegConstants.FilterExpresionName);
                if (oFilterExpresion == null)
                {
                    _MyKey.SetValue(RegConstants.FilterExpresionName, "");
                    return "";
                }
                else
                {
                    return oFilterExpresion.ToString();
                }
            }
            set
            {
                _MyKey.SetValue(RegConstants.FilterExpresionName, value);
            }
        }

        public bool FilterIsBasicExpresion
        {
            get
            {
                object oFilterIsBasicExpresion = _MyKey.GetValue(RegConstants.FilterIsBasicExpresionName);
                if (oFilterIsBasicExpresion == null)
                {
                    // A missing flag is written from FilterIsBasicExpresionDefault, so with the
                    // default true a first read stores 1 and returns true. After that, only a
                    // stored 1 reads true.
                    int iFilterIsBasicExpresion = RegConstants.FilterIsBasicExpresionDefault ? 1 : 0;
                    _MyKey.SetValue(RegConstants.FilterIsBasicExpresionName, iFilterIsBasicExpresion);
                    return RegConstants.FilterIsBasicExpresionDefault;
                }
                else
                {
                    if (int.Parse(oFilterIsBasicExpresion.ToString()) == 1)
                        return true;
                    else
                        return false;
                }
            }
            set
            {
                if (value)
                    _MyKey.SetValue(RegConstants.FilterIsBasicExpresionName, 1);
                else
                    _MyKey.SetValue(RegConstants.FilterIsBasicExpresionName, 0);
            }
        }

        public RegFilter(string aFilterName, string currentuser)
        {
            _FilterName = aFilterName;
            RegistryKey MyFiltersKey = RegKeys.getInstance(currentuser).InstantaNewsFiltersKey;
            // OpenSubKey returns null for a filter name never created with
            // RegFilters.createFilterKey, and the next line then throws NullReferenceException.
            _MyKey = MyFiltersKey.OpenSubKey(aFilterName, true);
            _MyChannelsKey = _MyKey.OpenSubKey(RegConstants.MyChannelsKeyName, true);
            if (_MyChannelsKey == null)
            {
                // The handle from CreateSubKey is closed and the key reopened for writing, so
                // _MyChannelsKey ends up as a writable handle in both branches.
                _MyKey.CreateSubKey(RegConstants.MyChannelsKeyName).Close();
                _MyChannelsKey = _MyKey.OpenSubKey(RegConstants.MyChannelsKeyName, true);
            }
        }

        public bool addChannel(string aChannelName)
        {
            // Membership is tested by value name, so adding a channel already listed returns false
            // and leaves the list unchanged.
            if (_MyChannelsKey.GetValue(aChannelName) != null)
            {
                return false;
            }
            else
            {
                _MyChannelsKey.SetValue(aChannelName, "");
                return true;
            }
        }

        public bool removeChannel(string aChannelName)
        {
            try
            {
                // DeleteValue throws ArgumentException when the name is not present, and that case
                // is reported as false.
                _MyChannelsKey.DeleteValue(aChannelName);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the channels.
        /// </summary>
        public string[] getChannels()
        {
            // Returns the stored value names, one per attached channel, in whatever order the
            // registry reports them.
            return _MyChannelsKey.GetValueNames();
        }
    }
}
