/*
 * Holds the registry key names, value names and default settings shared by the registry wrappers.
 * Each string here is the literal name under which a setting is stored, so changing one leaves
 * previously stored values behind under the old name.
 */
using Microsoft.Win32;

namespace com.calbevia.instantanews.core.data
{
    internal class RegConstants
    {
        //Channels
        public const int ChannelHashTableMaxCount = 10000;

        public const string ChannelSecLoginName = "ChannelSecLogin";
        public const string ChannelSecPasswordName = "ChannelSecPassword";
        public const string ChannelSecDomainName = "ChannelSecDomain";
        public const string ChannelSecCredentialName = "ChannelSecCredential";
        public const string ChannelSecurityName = "ChannelSecurity";

        public const string ChannelFolderIDName = "ChannelFolderID";
        public const string ChannelFolderPathName = "ChannelFolderPath";
        public const string ChannelXmlUrlName = "ChannelXmlUrl";
        public const string ChannelHtmlUrlName = "ChannelHtmlUrl";
        public const string ChannelDescriptionName = "ChannelDescription";
        public const string ChannelErrorMessageIsActivatedName = "ChannelErrorMessageIsActivated";
        /// <summary>
        /// Prefix only: RegChannel appends a zero-based index to it to form each entry's value
        /// name.
        /// </summary>
        public const string ChannelHashTableName = "ChannelHashTable";
        public const string ChannelIsOnlyForFilterName = "ChannelIsOnlyForFilter";
        /// <summary>
        /// Name of the value that holds how many indexed hash entries are valid.
        /// </summary>
        public const string ChannelHashTableCountName = "ChannelHashTableCount";
        public const bool ChannelErrorMessageIsActivatedDefault = true;
        public const bool ChannelIsOnlyForFilterDefault = false;
        public const bool ChannelSecurityDefault = false;
        public const int ChannelHashTableCountDefault = 0;

        /// <summary>
        /// Name of the sub-key that RegFilter creates inside each filter key to list its channels.
        /// It is the same text as InstantaNewsChannelsKeyName, but the two are used at different
        /// levels of the tree.
        /// </summary>
        public const string MyChannelsKeyName = "Channels";

        //Filters
        public const string FilterFolderPathName = "FilterFolderPath";
        public const string FilterFolderIDName = "FilterFolderID";
        public const string FilterExpresionName = "FilterExpresion";
        public const string FilterIsBasicExpresionName = "FilterIsBasicExpresion";
        public const bool FilterIsBasicExpresionDefault = true;

        //InstantaNews
        public const int AutoCheckTimeIntervalDefault = 15; //en Minutos

        public const bool AutoCheckIsActivatedDefault = true;
        public const bool AutoCheckFormStatusIsActivatedDefault = false;
        public const int ApplicationLanguageDefault = 1;
        public const bool ProxyCheckDefault = false; 

        public const string AutoCheckTimeIntervalValue = "AutoCheckTimeInterval";
        public const string AutoCheckIsActivated = "AutoCheckIsActivated";
        public const string AutoCheckFormStatusIsActivated = "AutoCheckFormStatusIsActiveted";
        public const string ApplicationLanguage = "ApplicationLanguage";
        public const string InstantaNewsFolderIDName = "InstantaNewsFolderID";
        public const string InstantaNewsFolderPathName = "InstantaNewsFolderPath";
        public const string InstantaNewsProfileName = "InstantaNewsProfile";
        public const string InstantaNewsProxyLoginName = "InstantaNewsProxyLogin";
        public const string InstantaNewsProxyPasswordName = "InstantaNewsProxyPassword";
        public const string InstantaNewsProxyDomainName = "InstantaNewsProxyDomain";
        public const string InstantaNewsProxyServerName = "InstantaNewsProxyServer";
        public const string InstantaNewsProxyPortName = "InstantaNewsProxyPort";
        public const string InstantaNewsProxyCheckName = "InstantaNewsProxyCheck";
        /// <summary>
        /// RegInstantaNews.ProxyCheck reads and writes its flag under this name.
        /// </summary>
        public const string InstantaNewsProxyName = "InstantaNewsProxy";
        public const string InstantaNewsProxyAutName = "InstantaNewsProxyAut";

        //Keys
        public const string CalbeviaKeyName = "Calbevia";

        /// <summary>
        /// Together with CalbeviaKeyName, these give the path SOFTWARE, then CalbeviaKeyName,
        /// InstantaNews, the user, and then Channels and Filters, which RegKeys builds under the
        /// current user hive.
        /// </summary>
        public const string InstantaNewsKeyName = "InstantaNews";
        public const string InstantaNewsChannelsKeyName = "Channels";
        public const string InstantaNewsFiltersKeyName = "Filters";

        /// <summary>
        /// Value name of a flag stored directly on the channels key, not on any single channel.
        /// </summary>
        public const string ReloadChannels = "ReloadChannels";
        public const bool ReloadChannelsDefault = false;

        /// <summary>
        /// The protected constructor keeps the class from being created outside derived classes,
        /// and every member is a constant reached through the type.
        /// </summary>
        protected RegConstants()
        { }
    }
}
