/*
 * Creates, deletes and lists filter sub-keys under the current user's filters key taken from
 * RegKeys.
 */
using System;
using Microsoft.Win32;

namespace com.calbevia.instantanews.core.data
{
    internal class RegFilters
    {
        private RegistryKey _InstantaNewsFiltersKey;

        public RegFilters(string currentuser)
        {
            _InstantaNewsFiltersKey = RegKeys.getInstance(currentuser).InstantaNewsFiltersKey;
        }

        public void createFilterKey(string aFilterName)
        {
            _InstantaNewsFiltersKey.CreateSubKey(aFilterName).Close();
        }

        public bool deleteFilterKey(string aFilterName)
        {
            try
            {
                // DeleteSubKeyTree is used because each filter key holds the nested channels
                // sub-key, which DeleteSubKey would refuse to remove. A missing name throws and
                // returns false.
                _InstantaNewsFiltersKey.DeleteSubKeyTree(aFilterName);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public string[] getFiltersNames()
        {
            return _InstantaNewsFiltersKey.GetSubKeyNames();
        }
    }
}
