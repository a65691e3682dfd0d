/*
 * Builds and holds open the registry key chain for one user under the current user hive: SOFTWARE,
 * the CalbeviaKeyName key, InstantaNews, the user's key, and its Channels and Filters sub-keys.
 * Any missing level is created. A single static instance is shared by every wrapper. getInstance
 * records the user name only when it creates that instance, and Dispose drops it so the next
 * getInstance builds the chain again for the user passed then. getUsers opens and closes its own
 * handles to list the value names on the InstantaNews key.
 */
using Microsoft.Win32;

namespace com.calbevia.instantanews.core.data
{
    internal class RegKeys
    {
        private RegistryKey _CalbeviaKey;
        private RegistryKey _InstantaNewsKey;
        /// <summary>
        /// Key named by InstantaNewsKeyName, the parent of every per-user key.
        /// </summary>
        private RegistryKey _InstantaNewsMasterKey;
        private RegistryKey _InstantaNewsChannelsKey;
        private RegistryKey _InstantaNewsFiltersKey;
        /// <summary>
        /// Shared instance; it is null until the first getInstance and again after Dispose.
        /// </summary>
        private static RegKeys _MyInstance = null;
        /// <summary>
        /// Read by testKeys during construction, so it must be set before the constructor runs, as
        /// getInstance does.
        /// </summary>
        private static string _UserName = "";

        public RegistryKey InstantaNewsKey
        {
            get
            {
                return _InstantaNewsKey;
            }
        }

        public RegistryKey InstantaNewsMasterKey
        {
            get
            {
                return _InstantaNewsMasterKey;
            }
        }

        public RegistryKey InstantaNewsChannelsKey
        {
            get
            {
                return _InstantaNewsChannelsKey;
            }
        }

        public RegistryKey InstantaNewsFiltersKey
        {
            get
            {
                return _InstantaNewsFiltersKey;
            }
        }

        protected RegKeys()
        {
            // All key handles are opened here once per instance; the properties only return them.
            testKeys();
        }

        public static RegKeys getInstance(string currentuser)
        {
            if (_MyInstance == null)
            {
                // Assigned before construction because testKeys reads it. On later calls the
                // argument is ignored, so a different user name still gets the first user's keys.
                _UserName = currentuser;
                _MyInstance = new RegKeys();
                return _MyInstance;
            }
            else
                return _MyInstance;
        }

        public static string[] getUsers()
        {
            RegistryKey Software = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            RegistryKey CalbeviaKey = null;
            CalbeviaKey = Software.OpenSubKey(RegConstants.CalbeviaKeyName, true);
            if (CalbeviaKey == null)
            {
                // The handle from CreateSubKey is closed and the key reopened for writing, leaving
                // one handle that the method closes at the end.
                Software.CreateSubKey(RegConstants.CalbeviaKeyName).Close();
                CalbeviaKey = Software.OpenSubKey(RegConstants.CalbeviaKeyName, true);
            }

            RegistryKey MyInstantaNewsKey = null;
            MyInstantaNewsKey = CalbeviaKey.OpenSubKey(RegConstants.InstantaNewsKeyName, true);
            if (MyInstantaNewsKey == null)
            {
                CalbeviaKey.CreateSubKey(RegConstants.InstantaNewsKeyName).Close();
                MyInstantaNewsKey = CalbeviaKey.OpenSubKey(RegConstants.InstantaNewsKeyName, true);
            }
            // Lists the value names stored directly on the InstantaNews key, not its sub-keys.
            string[] aUsers = MyInstantaNewsKey.GetValueNames();
            MyInstantaNewsKey.Close();
            CalbeviaKey.Close();
            Software.Close();
            return aUsers;
        }

        private void testKeys()
        {
            RegistryKey Software = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);

            _CalbeviaKey = null;
            _CalbeviaKey = Software.OpenSubKey(RegConstants.CalbeviaKeyName, true);
            if (_CalbeviaKey == null)
            {
                // The handle returned by CreateSubKey is not kept; the key is reopened so the
                // field holds a writable handle.
                Software.CreateSubKey(RegConstants.CalbeviaKeyName);
                _CalbeviaKey = Software.OpenSubKey(RegConstants.CalbeviaKeyName, true);
            }

            _InstantaNewsMasterKey = null;
            _InstantaNewsMasterKey = _CalbeviaKey.OpenSubKey(RegConstants.InstantaNewsKeyName, true);
            if (_InstantaNewsMasterKey == null)
            {
                _CalbeviaKey.CreateSubKey(RegConstants.InstantaNewsKeyName);
                _InstantaNewsMasterKey = _CalbeviaKey.OpenSubKey(RegConstants.InstantaNewsKeyName, true);
            }

            _InstantaNewsKey = null;
            // The per-user key is named by the user name captured in getInstance.
            _InstantaNewsKey = _InstantaNewsMasterKey.OpenSubKey(_UserName, true);
            if (_InstantaNewsKey == null)
            {
                _InstantaNewsMasterKey.CreateSubKey(_UserName);
                _InstantaNewsKey = _InstantaNewsMasterKey.OpenSubKey(_UserName, true);
            }

            _InstantaNewsChannelsKey = null;
            _InstantaNewsChannelsKey = _InstantaNewsKey.OpenSubKey(RegConstants.InstantaNewsChannelsKeyName, true);
            if (_InstantaNewsChannelsKey == null)
            {
                _InstantaNewsKey.CreateSubKey(RegConstants.InstantaNewsChannelsKeyName);
                _InstantaNewsChannelsKey = _InstantaNewsKey.OpenSubKey(RegConstants.InstantaNewsChannelsKeyName, true);
            }

            _InstantaNewsFiltersKey = null;
            _InstantaNewsFiltersKey = _InstantaNewsKey.OpenSubKey(RegConstants.InstantaNewsFiltersKeyName, true);
            if (_InstantaNewsFiltersKey == null)
            {
                _InstantaNewsKey.CreateSubKey(RegConstants.InstantaNewsFiltersKeyName);
                _InstantaNewsFiltersKey = _InstantaNewsKey.OpenSubKey(RegConstants.InstantaNewsFiltersKeyName, true);
            }
        }

        public static void Dispose()
        {
            // Only clears the reference. The handles stay with the old object, and the next
            // getInstance creates a new instance with fresh handles.
            _MyInstance = null;
        }
    }
}
