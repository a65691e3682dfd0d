/*
 * Registers and removes a pair of Internet Explorer context-menu entries under the current user's
 * MenuExt key. testIEKey opens or creates the key oKeyName and a second key with the same name
 * plus a trailing space, and points their default values at two script files in aPath. deleteKeys
 * removes both trees. Both methods catch every exception and return normally, leaving whatever was
 * already written.
 */
using Microsoft.Win32;
using System;

namespace com.calbevia.instantanews.core.data
{
    public class RegIE
    {
        public RegIE() { }
        public void testIEKey(String aPath, String oKeyName)
        {
            try
            {
                // Each level is opened with write access because sub-keys are created beneath it.
                // A missing parent along this chain makes the next call throw, and the catch
                // absorbs it.
                RegistryKey Software = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
                RegistryKey MicrosoftKey = Software.OpenSubKey("Microsoft", true);
                RegistryKey InternetExplorer = MicrosoftKey.OpenSubKey("Internet Explorer", true);
                RegistryKey MenuExt = InternetExplorer.OpenSubKey("MenuExt", true);
                if (MenuExt == null)
                    MenuExt = InternetExplorer.CreateSubKey("MenuExt");
                RegistryKey MyKey = null;
                MyKey = MenuExt.OpenSubKey(oKeyName, true);
                if (MyKey == null)
                    MyKey = MenuExt.CreateSubKey(oKeyName);


                Byte[] mykeys = { 33, 0, 0 };
                MyKey.SetValue("Contexts", mykeys);
                MyKey.SetValue("", aPath + "\\InstantaNewsLink.vbs");

                MyKey.Close();
                MyKey = null;
                // The trailing space makes this a distinct sub-key name, so both entries can exist
                // side by side under MenuExt.
                MyKey = MenuExt.OpenSubKey(oKeyName + " ", true);
                if (MyKey == null)
                    MyKey = MenuExt.CreateSubKey(oKeyName + " ");

                // This entry's Contexts is written as an integer value, unlike the byte array
                // written for the first key.
                MyKey.SetValue("Contexts", 2);
                MyKey.SetValue("", aPath + "\\InstantaNewsImageLink.vbs");
                MyKey.Close();
                MenuExt.Close();
                InternetExplorer.Close();
                MicrosoftKey.Close();
                Software.Close();
            }
            catch(Exception ex)
            { }
        }

        public void deleteKeys(String oKeyName)
        {
            try
            {
                RegistryKey Software = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
                RegistryKey MicrosoftKey = Software.OpenSubKey("Microsoft", true);
                RegistryKey InternetExplorer = MicrosoftKey.OpenSubKey("Internet Explorer", true);
                RegistryKey MenuExt = InternetExplorer.OpenSubKey("MenuExt", true);
                // DeleteSubKeyTree throws when the key is absent. If the first entry is missing,
                // the second is not attempted and the keys opened above are not closed.
                MenuExt.DeleteSubKeyTree(oKeyName);
                MenuExt.DeleteSubKeyTree(oKeyName + " ");
                MenuExt.Close();
                InternetExplorer.Close();
                MicrosoftKey.Close();
                Software.Close();
            }
            catch (Exception ex)
            { }
        }
    }
}
