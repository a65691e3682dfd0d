/*
 * Reads and writes the per-user application settings as named values directly on the user's key
 * from RegKeys: check interval, auto-check flags, language, folder, profile and proxy details.
 * Each getter reads the registry on every call. When the value is missing, it writes the
 * RegConstants default or an empty string before returning it, so the first read of a setting
 * creates it. Flags are stored as integers where only 1 means true, and numbers are parsed back
 * from the stored value's text.
 */
using Microsoft.Win32;

namespace com.calbevia.instantanews.core.data
{
    internal class RegInstantaNews
    {
        /// <summary>
        /// Per-user key, shared through the RegKeys singleton with every other wrapper in the
        /// process; it is never closed here.
        /// </summary>
        private RegistryKey _InstantaNewsKey;

        public int AutoCheckTimeInterval
        {
            get
            {
                object oAutoCheckTimeInterval = _InstantaNewsKey.GetValue(RegConstants.AutoCheckTimeIntervalValue);
                if (oAutoCheckTimeInterval == null)
                {
                    // A first read stores AutoCheckTimeIntervalDefault (15) as an integer value
                    // and returns it. No range check is applied on read or write, so 0 or a
                    // negative number is stored and returned as given.
                    _InstantaNewsKey.SetValue(RegConstants.AutoCheckTimeIntervalValue, RegConstants.AutoCheckTimeIntervalDefault);
                    return RegConstants.AutoCheckTimeIntervalDefault;
                }
                else
                {
                    // int.Parse accepts a stored integer or numeric text; anything else throws
                    // FormatException to the caller.
                    return int.Parse(oAutoCheckTimeInterval.ToString());
                }
            }
            set
            {
                _InstantaNewsKey.SetValue(RegConstants.AutoCheckTimeIntervalValue, value);
            }
        }

        public bool AutoCheckIsActivated
        {
            get
            {
                object oAutoCheckIsActivated = _InstantaNewsKey.GetValue(RegConstants.AutoCheckIsActivated);
                if (oAutoCheckIsActivated == null)
                {
                    // AutoCheckIsActivatedDefault is true, so a first read stores 1 and returns
                    // true.
                    int iAutoCheckIsActivated = RegConstants.AutoCheckIsActivatedDefault ? 1 : 0;
                    _InstantaNewsKey.SetValue(RegConstants.AutoCheckIsActivated, iAutoCheckIsActivated);
                    return RegConstants.AutoCheckIsActivatedDefault;
                }
                else
                {
                    // Only exactly 1 counts as enabled; 0 or any other integer is false.
                    if (int.Parse(oAutoCheckIsActivated.ToString()) == 1)
                        return true;
                    else
                        return false;
                }
            }
            set
            {
                if (value)
                {
                    _InstantaNewsKey.SetValue(RegConstants.AutoCheckIsActivated, 1);
                }
                else
                {
                    _InstantaNewsKey.SetValue(RegConstants.AutoCheckIsActivated, 0);
                }
            }
        }

        public bool ProxyCheck
        {
            get
            {
                // Stored under InstantaNewsProxyName. Because ProxyCheckDefault is false, a first
                // read writes 0 and returns false.
                object oProxyCheck = _InstantaNewsKey.GetValue(RegConstants.InstantaNewsProxyName);
                if (oProxyCheck == null)
                {
                    int iProxyCheck = RegConstants.ProxyCheckDefault ? 1 : 0;
                    _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProxyName, iProxyCheck);
                    return RegConstants.ProxyCheckDefault;
                }
                else
                {
                    if (int.Parse(oProxyCheck.ToString()) == 1)
                        return true;
                    else
                        return false;
                }
            }
            set
            {
                if (value)
                {
                    _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProxyName, 1);
                }
                else
                {
                    _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProxyName, 0);
                }
            }
        }



        public bool AutoCheckFormStatusIsActivated
        {
            get
            {
                object oAutoCheckFormStatusIsActivated = _InstantaNewsKey.GetValue(RegConstants.AutoCheckFormStatusIsActivated);
                if (oAutoCheckFormStatusIsActivated == null)
                {
                    // AutoCheckFormStatusIsActivatedDefault is false, so a first read stores 0 and
                    // returns false.
                    int iAutoCheckFormStatusIsActivated = RegConstants.AutoCheckFormStatusIsActivatedDefault ? 1 : 0;
                    _InstantaNewsKey.SetValue(RegConstants.AutoCheckFormStatusIsActivated, iAutoCheckFormStatusIsActivated);
                    return RegConstants.AutoCheckFormStatusIsActivatedDefault;
                }
                else
                {
                    if (int.Parse(oAutoCheckFormStatusIsActivated.ToString()) == 1)
                        return true;
                    else
                        return false;
                }
            }
            set
            {
                if (value)
                {
                    _InstantaNewsKey.SetValue(RegConstants.AutoCheckFormStatusIsActivated, 1);
                }
                else
                {
                    _InstantaNewsKey.SetValue(RegConstants.AutoCheckFormStatusIsActivated, 0);
                }
            }
        }

        /// <summary>
        /// Integer code with no mapping in this class. A first read stores
        /// ApplicationLanguageDefault, and the setter stores any integer without a check.
        /// </summary>
        public int ApplicationLanguage
        {
            get
            {
                object oApplicationLanguage = _InstantaNewsKey.GetValue(RegConstants.ApplicationLanguage);
                if (oApplicationLanguage == null)
                {
                    _InstantaNewsKey.SetValue(RegConstants.ApplicationLanguage, RegConstants.ApplicationLanguageDefault);
                    return RegConstants.ApplicationLanguageDefault;
                }
                else
                {
                    // Parsed like the interval, so non-numeric data throws FormatException.
                    return int.Parse(oApplicationLanguage.ToString());
                }
            }
            set
            {
                _InstantaNewsKey.SetValue(RegConstants.ApplicationLanguage, value);
            }
        }


        /// <summary>
        /// The string settings from here on share one rule: an absent value is written as an empty
        /// string and returned. A present value is returned through ToString, so a value stored
        /// with another registry type comes back as that type's text.
        /// </summary>
        public string InstantaNewsFolderID
        {
            get
            {
                object oInstantaNewsFolderID = _InstantaNewsKey.GetValue(RegConstants.InstantaNewsFolderIDName);
                if (oInstantaNewsFolderID == null)
                {
                    _InstantaNewsKey.SetValue(RegConstants.InstantaNewsFolderIDName, "");
                    return "";
                }
                else
                {
                    return oInstantaNewsFolderID.ToString();
                }
            }
            set
            {
                _InstantaNewsKey.SetValue(RegConstants.InstantaNewsFolderIDName, value);
            }
        }

        /// <summary>
        /// Proxy settings are stored as separate values, each read and defaulted on its own.
        /// </summary>
        public string InstantaNewsProxyAut
        {
            get
            {
                object oInstantaNewsProxyAut = _InstantaNewsKey.GetValue(RegConstants.InstantaNewsProxyAutName);
                if (oInstantaNewsProxyAut == null)
                {
                    _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProxyAutName, "");
                    return "";
                }
                else
                {
                    return oInstantaNewsProxyAut.ToString();
                }
            }
            set
            {
                _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProxyAutName, value);
            }
        }

        public string InstantaNewsProxyLogin
        {
            get
            {
                object oInstantaNewsProxyLogin = _InstantaNewsKey.GetValue(RegConstants.InstantaNewsProxyLoginName);
                if (oInstantaNewsProxyLogin == null)
                {
                    _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProxyLoginName, "");
                    return "";
                }
                else
                {
                    return oInstantaNewsProxyLogin.ToString();
                }
            }
            set
            {
                _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProxyLoginName, value);
            }
        }

        /// <summary>
        /// Returned exactly as stored, with no conversion in this class.
        /// </summary>
        public string InstantaNewsProxyPassword
        {
            get
            {
                object oInstantaNewsProxyPassword = _InstantaNewsKey.GetValue(RegConstants.InstantaNewsProxyPasswordName);
                if (oInstantaNewsProxyPassword == null)
                {
                    _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProxyPasswordName, "");
                    return "";
                }
                else
                {
                    return oInstantaNewsProxyPassword.ToString();
                }
            }
            set
            {
                _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProxyPasswordName, value);
            }
        }

        public string InstantaNewsProxyDomain
        {
            get
            {
                object oInstantaNewsProxyDomain = _InstantaNewsKey.GetValue(RegConstants.InstantaNewsProxyDomainName);
                if (oInstantaNewsProxyDomain == null)
                {
                    _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProxyDomainName, "");
                    return "";
                }
                else
                {
                    return oInstantaNewsProxyDomain.ToString();
                }
            }
            set
            {
                _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProxyDomainName, value);
            }
        }

        public string InstantaNewsProxyServer
        {
            get
            {
                object oInstantaNewsProxyServer = _InstantaNewsKey.GetValue(RegConstants.InstantaNewsProxyServerName);
                if (oInstantaNewsProxyServer == null)
                {
                    _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProxyServerName, "");
                    return "";
                }
                else
                {
                    return oInstantaNewsProxyServer.ToString();
                }
            }
            set
            {
                _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProxyServerName, value);
            }
        }
                
        /// <summary>
        /// The port is kept as a string, so an empty or non-numeric entry is returned as it is and
        /// any conversion is left to the caller.
        /// </summary>
        public string InstantaNewsProxyPort
        {
            get
            {
                object oInstantaNewsProxyPort = _InstantaNewsKey.GetValue(RegConstants.InstantaNewsProxyPortName);
                if (oInstantaNewsProxyPort == null)
                {
                    _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProxyPortName, "");
                    return "";
                }
                else
                {
                    return oInstantaNewsProxyPort.ToString();
                }
            }
            set
            {
                _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProxyPortName, value);
            }
        }

        /// <summary>
        /// Exposed as Profile, although the stored value name is the one in
        /// InstantaNewsProfileName.
        /// </summary>
        public string Profile
        {
            get
            {
                object oInstantaNewsProfile = _InstantaNewsKey.GetValue(RegConstants.InstantaNewsProfileName);
                if (oInstantaNewsProfile == null)
                {
                    _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProfileName, "");
                    return "";
                }
                else
                {
                    return oInstantaNewsProfile.ToString();
                }
            }
            set
            {
                _InstantaNewsKey.SetValue(RegConstants.InstantaNewsProfileName, value);
            }
        }

        public string InstantaNewsFolderPath
        {
            get
            {
                object oInstantaNewsFolderPath = _InstantaNewsKey.GetValue(RegConstants.InstantaNewsFolderPathName);
                if (oInstantaNewsFolderPath == null)
                {
                    _InstantaNewsKey.SetValue(RegConstants.InstantaNewsFolderPathName, "");
                    return "";
                }
                else
                {
                    return oInstantaNewsFolderPath.ToString();
                }
            }
            set
            {
                _InstantaNewsKey.SetValue(RegConstants.InstantaNewsFolderPathName, value);
            }
        }
        
        /// <summary>
        /// Only the first RegKeys.getInstance call uses currentuser; later calls return the
        /// existing singleton. This wrapper therefore targets the user fixed when that instance was
        /// created.
        /// </summary>
        public RegInstantaNews(string currentuser)
        {
            _InstantaNewsKey = RegKeys.getInstance(currentuser).InstantaNewsKey;
        }
    }
}
