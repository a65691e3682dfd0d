/*
 * Reads and writes the settings of one news channel as named values on that channel's own registry
 * sub-key, which is opened for writing under the current user's channels key from the shared
 * RegKeys instance. Every getter reads its value from the registry on each call. When the value is
 * absent, the getter first writes a default (an empty string, 0 or the matching RegConstants
 * default) and returns it, so a plain read can create values. Flags are stored as integers where
 * only 1 means true. The hash list is spread over numbered values, and a separate count value
 * bounds which of them are read.
 */
using Microsoft.Win32;

namespace com.calbevia.instantanews.core.data
{
    internal class RegChannel
    {
        /// <summary>
        /// Writable handle on this channel's sub-key, and every property goes through it. If the
        /// sub-key did not exist when the constructor ran, this is null and each property throws.
        /// </summary>
        private RegistryKey _MyKey;
        /// <summary>
        /// Name passed to the constructor; it is also the sub-key name and is never read back from
        /// the registry.
        /// </summary>
        private string _ChannelName;

        public string ChannelName
        {
            get
            {
                return _ChannelName;
            }
        }

        public string ChannelFolderPath
        {
            get
            {
                // GetValue returns null when the value is missing. In that case the getter stores
                // an empty string, so the value exists from then on. Later reads return whatever
                // was stored, converted with ToString.
                object oChannelFolderPath = _MyKey.GetValue(RegConstants.ChannelFolderPathName);
                if (oChannelFolderPath == null)
                {
                    _MyKey.SetValue(RegConstants.ChannelFolderPathName, "");
                    return "";
                }
                else
                {
                    return oChannelFolderPath.ToString();
                }
            }
            set
            {
                _MyKey.SetValue(RegConstants.ChannelFolderPathName, value);
            }
        }

        /// <summary>
        /// Login text for the channel, stored and returned as given, with the same missing-value
        /// rule as ChannelFolderPath.
        /// </summary>
        public string SecLogin
        {
            get
            {
                object oSecLogin = _MyKey.GetValue(RegConstants.ChannelSecLoginName);
                if (oSecLogin == null)
                {
                    _MyKey.SetValue(RegConstants.ChannelSecLoginName, "");
                    return "";
                }
                else
                {
                    return oSecLogin.ToString();
                }
            }
            set
            {
                _MyKey.SetValue(RegConstants.ChannelSecLoginName, value);
            }
        }

        /// <summary>
        /// Domain text; an absent value is created empty on first read.
        /// </summary>
        public string SecDomain
        {
            get
            {
                object oSecDomain = _MyKey.GetValue(RegConstants.ChannelSecDomainName);
                if (oSecDomain == null)
                {
                    _MyKey.SetValue(RegConstants.ChannelSecDomainName, "");
                    return "";
                }
                else
                {
                    return oSecDomain.ToString();
                }
            }
            set
            {
                _MyKey.SetValue(RegConstants.ChannelSecDomainName, value);
            }
        }

        /// <summary>
        /// Holds whatever string the caller stores. Channel writes an already encrypted form here
        /// and decrypts it itself, so this class does no conversion.
        /// </summary>
        public string SecPassword
        {
            get
            {
                object oSecPassword = _MyKey.GetValue(RegConstants.ChannelSecPasswordName);
                if (oSecPassword == null)
                {
                    _MyKey.SetValue(RegConstants.ChannelSecPasswordName, "");
                    return "";
                }
                else
                {
                    return oSecPassword.ToString();
                }
            }
            set
            {
                _MyKey.SetValue(RegConstants.ChannelSecPasswordName, value);
            }
        }

        /// <summary>
        /// Credential text, handled like the other string settings: read on each call, with an
        /// empty string written and returned when absent.
        /// </summary>
        public string SecCredential
        {
            get
            {
                object oSecCredential = _MyKey.GetValue(RegConstants.ChannelSecCredentialName);
                if (oSecCredential == null)
                {
                    _MyKey.SetValue(RegConstants.ChannelSecCredentialName, "");
                    return "";
                }
                else
                {
                    return oSecCredential.ToString();
                }
            }
            set
            {
                _MyKey.SetValue(RegConstants.ChannelSecCredentialName, value);
            }
        }

        public bool Security
        {
            get
            {
                object oChannelSecurity = _MyKey.GetValue(RegConstants.ChannelSecurityName);
                if (oChannelSecurity == null)
                {
                    // A missing flag is stored as 0, and the getter returns ChannelSecurityDefault
                    // rather than reading back what it just wrote.
                    int iChannelSecurity = 0;
                    _MyKey.SetValue(RegConstants.ChannelSecurityName, iChannelSecurity);
                    return RegConstants.ChannelSecurityDefault;
                }
                else
                {
                    // The value goes through text, so both an integer and a numeric string parse.
                    // Only 1 yields true; any other number (0, 2, -1) yields false, and
                    // non-numeric text makes int.Parse throw FormatException.
                    if (int.Parse(oChannelSecurity.ToString()) == 1)
                        return true;
                    else
                        return false;
                }
            }
            set
            {
                // Writes 1 or 0 as an integer value, the form the getter compares against 1.
                if (value)
                {
                    _MyKey.SetValue(RegConstants.ChannelSecurityName, 1);
                }
                else
                {
                    _MyKey.SetValue(RegConstants.ChannelSecurityName, 0);
                }
            }
        }

        /// <summary>
        /// Folder identifier text; an absent value is created empty on first read.
        /// </summary>
        public string ChannelFolderID
        {
            get
            {
                object oChannelFolderID = _MyKey.GetValue(RegConstants.ChannelFolderIDName);
                if (oChannelFolderID == null)
                {
                    _MyKey.SetValue(RegConstants.ChannelFolderIDName, "");
                    return "";
                }
                else
                {
                    return oChannelFolderID.ToString();
                }
            }
            set
            {
                _MyKey.SetValue(RegConstants.ChannelFolderIDName, value);
            }
        }

        /// <summary>
        /// The URL strings here and in ChannelHtmlUrl are stored exactly as given, and an absent
        /// one reads back as empty.
        /// </summary>
        public string ChannelXmlUrl
        {
            get
            {
                object oChannelXmlUrl = _MyKey.GetValue(RegConstants.ChannelXmlUrlName);
                if (oChannelXmlUrl == null)
                {
                    _MyKey.SetValue(RegConstants.ChannelXmlUrlName, "");
                    return "";
                }
                else
                {
                    return oChannelXmlUrl.ToString();
                }
            }
            set
            {
                _MyKey.SetValue(RegConstants.ChannelXmlUrlName, value);
            }
        }

        public string ChannelHtmlUrl
        {
            get
            {
                object oChannelHtmlUrl = _MyKey.GetValue(RegConstants.ChannelHtmlUrlName);
                if (oChannelHtmlUrl == null)
                {
                    _MyKey.SetValue(RegConstants.ChannelHtmlUrlName, "");
                    return "";
                }
                else
                {
                    return oChannelHtmlUrl.ToString();
                }
            }
            set
            {
                _MyKey.SetValue(RegConstants.ChannelHtmlUrlName, value);
            }
        }

        /// <summary>
        /// Free description text with the same live-read and empty-default rule.
        /// </summary>
        public string ChannelDescription
        {
            get
            {
                object oChannelDescription = _MyKey.GetValue(RegConstants.ChannelDescriptionName);
                if (oChannelDescription == null)
                {
                    _MyKey.SetValue(RegConstants.ChannelDescriptionName, "");
                    return "";
                }
                else
                {
                    return oChannelDescription.ToString();
                }
            }
            set
            {
                _MyKey.SetValue(RegConstants.ChannelDescriptionName, value);
            }
        }

        public bool ChannelErrorMessageIsActivated
        {
            get
            {
                object oChannelErrorMessageIsActivated = _MyKey.GetValue(RegConstants.ChannelErrorMessageIsActivatedName);
                if (oChannelErrorMessageIsActivated == null)
                {
                    // Unlike Security, the stored fallback is derived from the default constant.
                    // With the default true, a first read writes 1 and returns true.
                    int iChannelErrorMessageIsActivated = RegConstants.ChannelErrorMessageIsActivatedDefault ? 1 : 0;
                    _MyKey.SetValue(RegConstants.ChannelErrorMessageIsActivatedName, iChannelErrorMessageIsActivated);
                    return RegConstants.ChannelErrorMessageIsActivatedDefault;
                }
                else
                {
                    if (int.Parse(oChannelErrorMessageIsActivated.ToString()) == 1)
                        return true;
                    else
                        return false;
                }
            }
            set
            {
                if (value)
                {
                    _MyKey.SetValue(RegConstants.ChannelErrorMessageIsActivatedName, 1);
                }
                else
                {
                    _MyKey.SetValue(RegConstants.ChannelErrorMessageIsActivatedName, 0);
                }
            }
        }

        /// <summary>
        /// Private, so callers see only the array length of ChannelHashTable. The count decides
        /// which numbered values are read, so entries past it are ignored even while they stay
        /// stored.
        /// </summary>
        private int ChannelHashTableCount
        {
            get
            {
                object oChannelHashTableCount = _MyKey.GetValue(RegConstants.ChannelHashTableCountName);
                if (oChannelHashTableCount == null)
                {
                    _MyKey.SetValue(RegConstants.ChannelHashTableCountName, RegConstants.ChannelHashTableCountDefault);
                    return RegConstants.ChannelHashTableCountDefault;
                }
                else
                {
                    // A count stored as non-numeric text makes int.Parse throw here, and so also
                    // on every ChannelHashTable read.
                    return int.Parse(oChannelHashTableCount.ToString());
                }
            }
            set
            {
                _MyKey.SetValue(RegConstants.ChannelHashTableCountName, value);
            }
        }

        public string[] ChannelHashTable
        {
            get
            {
                // The count is read from the registry here and read again on each loop test.
                string[] sValue = new string[this.ChannelHashTableCount];
                for (int i = 0; i < this.ChannelHashTableCount; i++)
                {
                    // Entries are named by appending the index to ChannelHashTableName, so a count
                    // of 3 reads ChannelHashTable0, ChannelHashTable1 and ChannelHashTable2. A
                    // missing entry is created empty and returned as an empty string.
                    object oChannelHashTable = _MyKey.GetValue(RegConstants.ChannelHashTableName + i.ToString());
                    if (oChannelHashTable == null)
                    {
                        _MyKey.SetValue(RegConstants.ChannelHashTableName + i.ToString(), "");
                        sValue[i] = "";
                    }
                    else
                    {
                        sValue[i] = oChannelHashTable.ToString();
                    }
                }
                return sValue;
            }
            set
            {
                // A null array only resets the count to 0; the numbered values stay in the
                // registry but are no longer read.
                if (value == null)
                {
                    this.ChannelHashTableCount = 0;
                }
                else
                {
                    //null the old hash values
                    this.ChannelHashTableCount = 0;

                    string[] sValue = value;
                    int max = 0;

                    // Caps the stored list at ChannelHashTableMaxCount: 12 items store 12 entries,
                    // and 15000 items store only the first 10000.
                    if (sValue.Length < RegConstants.ChannelHashTableMaxCount)
                        max = sValue.Length;
                    else
                        max = RegConstants.ChannelHashTableMaxCount;

                    // The count is written before the entries, so the getter's bound already
                    // covers indexes 0 to max-1. Values at or above max from a longer earlier list
                    // stay in place but fall outside the bound.
                    this.ChannelHashTableCount = max;

                    for (int i = 0; i < max; i++)
                    {
                        // Each write overwrites the same numbered value name, so a new list reuses
                        // the lower indexes of any earlier one.
                        _MyKey.SetValue(RegConstants.ChannelHashTableName + i.ToString(), sValue[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Same integer encoding as ChannelErrorMessageIsActivated. With the default false, a first
        /// read writes 0 and returns false.
        /// </summary>
        public bool ChannelIsOnlyForFilter
        {
            get
            {
                object oChannelIsOnlyForFilter = _MyKey.GetValue(RegConstants.ChannelIsOnlyForFilterName);
                if (oChannelIsOnlyForFilter == null)
                {
                    int ichannelIsOnlyForFilter = RegConstants.ChannelIsOnlyForFilterDefault ? 1 : 0;
                    _MyKey.SetValue(RegConstants.ChannelIsOnlyForFilterName, ichannelIsOnlyForFilter);
                    return RegConstants.ChannelIsOnlyForFilterDefault;
                }
                else
                {
                    if (int.Parse(oChannelIsOnlyForFilter.ToString()) == 1)
                        return true;
                    else
                        return false;
                }
            }
            set
            {
                if (value)
                {
                    _MyKey.SetValue(RegConstants.ChannelIsOnlyForFilterName, 1);
                }
                else
                {
                    _MyKey.SetValue(RegConstants.ChannelIsOnlyForFilterName, 0);
                }
            }
        }

        /// <summary>
        /// Opens the existing sub-key named aChannelName beneath the channels key. OpenSubKey
        /// returns null instead of creating an absent key, so RegChannels.createChannelKey must run
        /// first for a new channel. currentuser only matters if RegKeys has not been created yet,
        /// because getInstance keeps the first user's keys.
        /// </summary>
        public RegChannel(string aChannelName, string currentuser)
        {
            _ChannelName = aChannelName;
            RegistryKey MyChannelsKey = RegKeys.getInstance(currentuser).InstantaNewsChannelsKey;
            _MyKey = MyChannelsKey.OpenSubKey(aChannelName, true);
        }
    }
}
