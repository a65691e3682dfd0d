/*
 * Presents one channel as an object whose settings are copied from a RegChannel at construction
 * and then served from fields. Each setter writes to the registry through RegChannel only when the
 * new value differs from the cached one, then updates the cache. Cache and registry therefore stay
 * in step as long as the channel changes only through this instance. The hash list goes straight
 * to the registry on every access, and the password is held and stored in encrypted form and
 * decrypted on each read.
 */
using com.calbevia.instantanews.core.data;

namespace com.calbevia.instantanews.core.model
{
    public class Channel
    {
        /// <summary>
        /// Wrapper for this channel's registry sub-key, created in the constructor and used by
        /// every setter.
        /// </summary>
        private RegChannel _RegChannel;
        private string _Name;
        private string _FolderID;
        private string _SecLogin;
        private string _SecDomain;
        private string _SecPassword;
        private string _SecCredential;
        private string _FolderPath;
        private string _XmlUrl;
        private string _HtmlUrl;
        private string _Description;
        private bool _ErrorMessageIsActivated;
        private bool _Security;
        private bool _IsOnlyForFilter;
        /// <summary>
        /// Filter associations held only in this object; the constructor gives each channel a new
        /// FiltersAssociates, and nothing here reads or writes them to the registry.
        /// </summary>
        private FiltersAssociates _MyFilters;

        public string Name
        {
            get
            {
                return _Name;
            }
        }

        public string FolderID
        {
            get
            {
                return _FolderID;
            }
            set
            {
                // Equal values are skipped, so no registry write happens when nothing changed. The
                // registry is written before the cache, so an exception from SetValue leaves the
                // old cached value.
                if (_FolderID != value)
                {
                    _RegChannel.ChannelFolderID = value;
                    _FolderID = value;
                }
            }
        }

        public string SecLogin
        {
            get
            {
                return _SecLogin;
            }
            set
            {
                if (_SecLogin != value)
                {
                    _RegChannel.SecLogin = value;
                    _SecLogin = value;
                }
            }
        }

        public string SecDomain
        {
            get
            {
                return _SecDomain;
            }
            set
            {
                if (_SecDomain != value)
                {
                    _RegChannel.SecDomain = value;
                    _SecDomain = value;
                }
            }
        }

        public string SecPassword
        {
            get
            {
                // _SecPassword holds the encrypted text as loaded or set, so the clear text is
                // produced through DecryptSecPassword on every read.
                return DecryptSecPassword(_SecPassword, ""); 
            }
            set
            {
                // The incoming value is compared with the cached encrypted string. It is then
                // encrypted, and the result is stored both in the registry and in the cache.
                if (_SecPassword != value)
                {
                    // A new SymmCrypto with the Rijndael provider is created on each set;
                    // DecryptSecPassword builds one with the same provider to read the value back.
                    TorraRen.SymmCrypto oCrypter = new TorraRen.SymmCrypto(TorraRen.SymmCrypto.SymmProvEnum.Rijndael);
                    string secpassword = oCrypter.Encrypting(value, ""); 
                   
                    _RegChannel.SecPassword = secpassword;
                    _SecPassword = secpassword;
                }
            }
        }

        public string SecCredential
        {
            get
            {
                return _SecCredential;
            }
            set
            {
                if (_SecCredential != value)
                {
                    _RegChannel.SecCredential = value;
                    _SecCredential = value;
                }
            }
        }

        public string FolderPath
        {
            get
            {
                return _FolderPath;
            }
            set
            {
                if (_FolderPath != value)
                {
                    _RegChannel.ChannelFolderPath = value;
                    _FolderPath = value;
                }
            }
        }

        public string XmlUrl
        {
            get
            {
                return _XmlUrl;
            }
            set
            {
                if (_XmlUrl != value)
                {
                    _RegChannel.ChannelXmlUrl = value;
                    _XmlUrl = value;
                }
            }
        }

        public string HtmlUrl
        {
            get
            {
                return _HtmlUrl;
            }
            set
            {
                if (_HtmlUrl != value)
                {
                    _RegChannel.ChannelHtmlUrl = value;
                    _HtmlUrl = value;
                }
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                if (_Description != value)
                {
                    _RegChannel.ChannelDescription = value;
                    _Description = value;
                }
            }
        }

        public bool ErrorMessageIsActivated
        {
            get
            {
                return _ErrorMessageIsActivated;
            }
            set
            {
                if (_ErrorMessageIsActivated != value)
                {
                    _RegChannel.ChannelErrorMessageIsActivated = value;
                    _ErrorMessageIsActivated = value;
                }
            }
        }

        public bool Security
        {
            get
            {
                return _Security;
            }
            set
            {
                if (_Security != value)
                {
                    _RegChannel.Security = value;
                    _Security = value;
                }
            }
        }

        public string[] HashTable
        {
            get
            {
                // Not cached: each get reads the count and every entry from the registry, and each
                // set rewrites them, capped at ChannelHashTableMaxCount.
                return _RegChannel.ChannelHashTable;
            }
            set
            {
                _RegChannel.ChannelHashTable = value;
            }
        }

        public bool IsOnlyForFilter
        {
            get
            {
                return _IsOnlyForFilter;
            }
            set
            {
                if (_IsOnlyForFilter != value)
                {
                    _RegChannel.ChannelIsOnlyForFilter = value;
                    _IsOnlyForFilter = value;
                }
            }
        }

        public FiltersAssociates MyFilters
        {
            set
            {
                _MyFilters = value;
            }
            get
            {
                return _MyFilters;
            }
        }

        /// <summary>
        /// Internal, so channels are created only inside this assembly. The channel's sub-key must
        /// already exist (see RegChannels.createChannelKey). Each read below also writes defaults
        /// for missing values, so loading a new channel fills in its registry entries.
        /// </summary>
        internal Channel(string aChannelName, string currentuser)
        {
            _RegChannel = new RegChannel(aChannelName, currentuser);
            _Name = aChannelName;
            _FolderID = _RegChannel.ChannelFolderID;
            _FolderPath = _RegChannel.ChannelFolderPath;
            _XmlUrl = _RegChannel.ChannelXmlUrl;
            _HtmlUrl = _RegChannel.ChannelHtmlUrl;
            _Description = _RegChannel.ChannelDescription;
            _ErrorMessageIsActivated = _RegChannel.ChannelErrorMessageIsActivated;
            _SecLogin = _RegChannel.SecLogin;
            // Copies the stored encrypted text without decrypting it; the SecPassword getter
            // decrypts it when asked.
            _SecPassword = _RegChannel.SecPassword;
            _Security = _RegChannel.Security;
            _SecCredential = _RegChannel.SecCredential;
            _SecDomain = _RegChannel.SecDomain;
            _IsOnlyForFilter = _RegChannel.ChannelIsOnlyForFilter;
            _MyFilters = new FiltersAssociates();
        }

        /// <summary>
        /// Builds a SymmCrypto with the Rijndael provider and returns its Decrypting result for the
        /// given text and key. The SecPassword getter calls it with the cached encrypted value.
        /// </summary>
        public string DecryptSecPassword( string password, string key)
        { 
            TorraRen.SymmCrypto oCrypter = new TorraRen.SymmCrypto(TorraRen.SymmCrypto.SymmProvEnum.Rijndael);
            return oCrypter.Decrypting(password, key); 
        }
    }
}
