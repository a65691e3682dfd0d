/*
 * Loads, caches and saves per-user program settings. Start reads each value from a RegInstantaNews
 * store keyed by the current user, and most setters write the store and then the cached field. The
 * user id comes from Outlook's Deleted Items folder when an application object is given; otherwise
 * it is passed in directly. Start also works out the assembly folder, Outlook's major version and
 * a file-based resource manager, applies the saved UI language, then loads the Channels and
 * Filters singletons for that user. getInstance(object) reuses one instance, while
 * getInstance(string) always builds a new one.
 */
using System;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Threading;

using Microsoft.Win32;

using TorraRen;
using com.calbevia.instantanews.core.data;

using Outlook=Microsoft.Office.Interop.Outlook;

namespace com.calbevia.instantanews.core.model
{
	public class Configuration
	{
		const bool _DEBUG = false;
		
		/// <summary>
		/// Shared instance used by getInstance and cleared by Dispose.
		/// </summary>
		public static Configuration				_MyInstance;		//SIngleton pattern
		private RegInstantaNews					_RegInstantaNews;							// A classe RegInstantaNews é usada por esta classe na leitura e gravação
		private string							_CurrentUser;								// identificador do Profile corrente: baseado no identificador do Default Folder do Profile corrente
		private string							_Profile;
		private string							_ProxyLogin;								// Login cadastrado no Proxy
		private string							_ProxyAut;									// Se o proxy usa autenticação no Profile corrente ou não
		private bool							_ProxyCheck;
		private string							_ProxyPassword;								// Senha cadastrado
		private string							_ProxyDomain;								// Dominio cadastrado
		private string							_ProxyServer;								// Endereço Servidor do Proxy
		private string							_ProxyPort;

		public InstantaNewsVersions InstantaNewsVersion
		{
			get
			{
				return _InstantaNewsVersion;
			}
		}
		public string CurrentUser				//identificador do Profile corrente: baseado no identificador do Default Folder do Profile corrente
		{
			get
			{
				return _CurrentUser;
			}
		}
		public string Profile
		{
			get
			{
				return _Profile;
			}
			set
			{
				_RegInstantaNews.Profile=value;
				_Profile=value;
			}
		}
		public string ProxyLogin				// Login cadastrado no Proxy
		{
			get
			{
				return _ProxyLogin;
			}
			set
			{
				_RegInstantaNews.InstantaNewsProxyLogin = value;
				_ProxyLogin = value;
			}
		}
		public string ProxyAut						// Se o proxy usa autenticação no Profile corrente ou não
		{
			get
			{
				return _ProxyAut;
			}
			set
			{
				_RegInstantaNews.InstantaNewsProxyAut = value;
				_ProxyAut = value;
			}
		}
		public bool ProxyCheck
		{
			get
			{
				return _ProxyCheck;
			}
			set
			{
				_RegInstantaNews.ProxyCheck=value;
				_ProxyCheck=value;
			}
		}
		/// <summary>
		/// Write-only. The value is encrypted with Rijndael through SymmCrypto, and the Base64
		/// cipher text, not the plain text, is stored and cached.
		/// </summary>
		public string ProxyPassword					// Senha cadastrado
		{
			set
			{
				SymmCrypto MyPidCrypto = new SymmCrypto(SymmCrypto.SymmProvEnum.Rijndael);
				string CipherText = MyPidCrypto.Encrypting(value,"");
				_RegInstantaNews.InstantaNewsProxyPassword = CipherText;
				_ProxyPassword = CipherText;
			}
		}
		/// <summary>
		/// Decrypts the cached cipher text with the given key. SymmCrypto.Decrypting returns an
		/// empty string when decoding or decryption throws, so a failure shows up as that rather
		/// than as an exception.
		/// </summary>
		public string DecryptingProxyPassword(string key)
		{
			SymmCrypto MyPidCrypto = new SymmCrypto(SymmCrypto.SymmProvEnum.Rijndael);
			return MyPidCrypto.Decrypting(_ProxyPassword,key);
		}
		public string ProxyDomain					// Dominio cadastrado
		{
			get
			{
				return _ProxyDomain;
			}
			set
			{
				_RegInstantaNews.InstantaNewsProxyDomain = value;
				_ProxyDomain = value;
			}
		}
		public string ProxyServer					// Endereço Servidor do Proxy
		{
			get
			{
				return _ProxyServer;
			}
			set
			{
				_RegInstantaNews.InstantaNewsProxyServer = value ;
				_ProxyServer = value;
			}
		}
		public string ProxyPort
		{
			get
			{
				return _ProxyPort;
			}
			set
			{
				_RegInstantaNews.InstantaNewsProxyPort = value;
				_ProxyPort = value;
			}
		}
		public string InstantaNewsVersionId	
		{
			get
			{
				Assembly myAssembly = Assembly.GetExecutingAssembly(); 
				string retorno = "";
				// Evaluation (0) gives the prefix "Std " and Profissional gives "Pro ". The
				// four-part assembly version is then appended, as in "Pro " followed by that
				// version.
				if((int) this.InstantaNewsVersion == 0) 
					retorno += "Std ";
				else
					if(this.InstantaNewsVersion == InstantaNewsVersions.Profissional) 
							retorno += "Pro ";
				retorno	+=	myAssembly.GetName().Version.ToString();
				return retorno;
			}
		}
		public int EvaluationChannels
		{
			get
			{
				return _EvaluationChannels;
			}
		}
		public int EvaluationFilters	
		{
			get
			{
				return _EvaluationFilters;
			}
		}

		public Outlook.Application OutlookApplication
		{
			get
			{
				return _OutlookApplication;
			}
		}
		public ResourceManager ApplicationResourceManager
		{
			get
			{
				try
				{
					// Probes the manager with a known key. If the lookup throws, the manager is
					// recreated from the "MyStrings" resource files in the application folder, and
					// the current language is reapplied through the ApplicationLanguage setter.
					_ApplicationResourceManager.GetString("process_machines_MachineFilterKeyWord_And");
					return _ApplicationResourceManager;
				}
				catch
				{
					_ApplicationResourceManager = null;
					_ApplicationResourceManager = System.Resources.ResourceManager.CreateFileBasedResourceManager("MyStrings",_ApplicationPath,null);
					ApplicationLanguage = _ApplicationLanguage;
					return _ApplicationResourceManager;
				}
			}
		}

		public string ApplicationPath
		{
			get
			{
				return _ApplicationPath;
			}
		}
		public Languages ApplicationLanguage
		{
			get
			{
				return _ApplicationLanguage;
			}
			// Setting the language does more than store it. In the Profissional edition, RegIE
			// deleteKeys runs before the change and testIEKey runs after it, both with a resource
			// string. The setter also sets the thread UI culture and stores the enum's number,
			// e.g. de_DE stores 2. Any other value stores 0.
			set
			{
					RegIE aRegIE = null;
					if(_InstantaNewsVersion == InstantaNewsVersions.Profissional)
					{
						aRegIE = new RegIE();
						aRegIE.deleteKeys(ApplicationResourceManager.GetString("core_model_ie_key"));
					}
				_ApplicationLanguage=value;
				string languageString;
				int languageNumber=0;
				switch(_ApplicationLanguage)
				{
					case Languages.en_US:
						languageString		= "en-US";
						languageNumber				= 0;
						break;
					case Languages.pt_BR:
						languageString				= "pt-BR";
						languageNumber				= 1;
						break;
					case Languages.de_DE:
						languageString				= "de-DE";
						languageNumber				= 2;
						break;
					default:
						languageString				= "";
						languageNumber				= 0;
						break;
				}
				// Only the current thread's UI culture changes.
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageString);
				_RegInstantaNews.ApplicationLanguage = languageNumber;
					if(_InstantaNewsVersion == InstantaNewsVersions.Profissional)
						aRegIE.testIEKey(ApplicationPath,ApplicationResourceManager.GetString("core_model_ie_key"));
			}
		}
		public OutlookVersions OutlookApplicationVersion
		{
			get
			{
				return _OutlookApplicationVersion;
			}
		}
		public int AutoCheckTimeInterval
		{
			get
			{
				return _AutoCheckTimeInterval;
			}
			set
			{
				// Unchanged values skip the store write; the two AutoCheck flags below follow the
				// same rule.
				if(_AutoCheckTimeInterval != value)
				{
					_RegInstantaNews.AutoCheckTimeInterval = value;
					_AutoCheckTimeInterval=value;
				}
			}
		}

		public bool AutoCheckIsActivated
		{
			get
			{
				return _AutoCheckIsActivated;
			}
			set
			{
				if(_AutoCheckIsActivated != value)
				{
					_RegInstantaNews.AutoCheckIsActivated = value;
					_AutoCheckIsActivated = value;
				}
			}
		}

		public bool AutoCheckFormStatusIsActivated
		{
			get
			{
				return _AutoCheckFormStatusIsActivated;
			}
			set
			{
				if(_AutoCheckFormStatusIsActivated != value)
				{
					_RegInstantaNews.AutoCheckFormStatusIsActivated = value;
					_AutoCheckFormStatusIsActivated = value;
				}
			}
		}
		public string InstantaNewsFolderID
		{
			get
			{
				return _InstantaNewsFolderID;
			}
			set
			{
				// No change check here: every set writes the store, after updating the field.
				_InstantaNewsFolderID = value;
				_RegInstantaNews.InstantaNewsFolderID = _InstantaNewsFolderID;
			}
		}
		public string InstantaNewsFolderPath
		{
			get
			{
				return _InstantaNewsFolderPath;
			}
			set
			{
				_InstantaNewsFolderPath = value;
				_RegInstantaNews.InstantaNewsFolderPath = _InstantaNewsFolderPath;
			}
		}

		/// <summary>
		/// Field defaults. EvaluationChannels returns 5 and EvaluationFilters returns 2, and the
		/// edition starts as Evaluation.
		/// </summary>
		private InstantaNewsVersions						_InstantaNewsVersion	= InstantaNewsVersions.Evaluation;
		private int									_EvaluationChannels		= 5;
		private int									_EvaluationFilters		= 2;
		private Outlook.Application					_OutlookApplication;	
		private ResourceManager						_ApplicationResourceManager;
		private string								_ApplicationPath;
		private Languages							_ApplicationLanguage;
		private OutlookVersions						_OutlookApplicationVersion;
		private int									_AutoCheckTimeInterval;
		private bool								_AutoCheckIsActivated;
		private bool								_AutoCheckFormStatusIsActivated;
		private string								_InstantaNewsFolderID;
		private string								_InstantaNewsFolderPath;
		/// <summary>
		/// Protected constructors, so instances come from getInstance.
		/// </summary>
		protected Configuration(object applicationObject)
		{
			Start(applicationObject);
		}
		/// <summary>
		/// With no Outlook object, _CurrentUser must be set before Start, because Start opens the
		/// store for that user.
		/// </summary>
		protected Configuration(string currentuser)
		{
			_CurrentUser = currentuser;
			Start(null);
		}
		protected void Start(object applicationObject)
		{
			if(applicationObject != null)
			{
				_OutlookApplication = (Outlook.Application) applicationObject;
				// The user id is the Deleted Items EntryID followed by the first 20 characters of
				// its StoreID, which needs a StoreID at least 20 characters long.
				_CurrentUser = _OutlookApplication.GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderDeletedItems).EntryID + _OutlookApplication.GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderDeletedItems).StoreID.Substring(0,20);
			}
			_RegInstantaNews  = new RegInstantaNews(_CurrentUser);

			_AutoCheckTimeInterval = _RegInstantaNews.AutoCheckTimeInterval;
			_AutoCheckIsActivated = _RegInstantaNews.AutoCheckIsActivated;
			_AutoCheckFormStatusIsActivated = _RegInstantaNews.AutoCheckFormStatusIsActivated;
			_InstantaNewsFolderID = _RegInstantaNews.InstantaNewsFolderID;
			_InstantaNewsFolderPath = _RegInstantaNews.InstantaNewsFolderPath;
			_Profile		=	_RegInstantaNews.Profile;
			_ProxyCheck		=	_RegInstantaNews.ProxyCheck;
			_ProxyAut		=	_RegInstantaNews.InstantaNewsProxyAut;

			string assembly = Assembly.GetAssembly(this.GetType()).Location;
			
			_ApplicationPath = "";
			// Scans backwards for the last backslash and keeps everything up to and including it,
			// e.g. C:\App\core.dll gives C:\App\. The loop stops before index 0, so a path with no
			// backslash leaves ApplicationPath at its initial value.
			for(int i = assembly.Length-1 ; i != 0 ; i--)
			{
				if(assembly.Substring(i,1).CompareTo("\\") == 0 )
				{
					_ApplicationPath = assembly.Substring(0,i+1);
					break;
				}
			}

			if(applicationObject != null) 
			{
				string versionOutlook = OutlookApplication.Version;
				string versionOutlookMajor = "";
				// Keeps the characters before the first dot of Outlook's version string. A string
				// starting "10." gives 10, which casts to Outlook_XP.
				for(int i = 0 ; i < versionOutlook.Length ; i++)
				{
					if(versionOutlook.Substring(i,1).CompareTo(".") == 0)
					{
						break;
					}
					versionOutlookMajor += versionOutlook.Substring(i,1);
				}

				_OutlookApplicationVersion = (OutlookVersions) Int32.Parse(versionOutlookMajor);
			}
			// The resource manager must exist before ApplicationLanguage is assigned on the next
			// line, because that setter may read strings from it.
			_ApplicationResourceManager = System.Resources.ResourceManager.CreateFileBasedResourceManager("MyStrings",_ApplicationPath,null);
			ApplicationLanguage  = (Languages)_RegInstantaNews.ApplicationLanguage;
			_ProxyLogin		=	_RegInstantaNews.InstantaNewsProxyLogin;
			_ProxyPassword	=	_RegInstantaNews.InstantaNewsProxyPassword;
			_ProxyServer	=	_RegInstantaNews.InstantaNewsProxyServer;
			_ProxyPort		=	_RegInstantaNews.InstantaNewsProxyPort;
			_ProxyDomain	=	_RegInstantaNews.InstantaNewsProxyDomain;
			// Channels are loaded before filters because each Filter constructor looks up its
			// channel names in the Channels singleton and deletes any name it does not find.
			Channels.getInstance(_CurrentUser);	
			Filters.getInstance(_CurrentUser);		
		}



		/// <summary>
		/// Clears this instance and the Channels and Filters singletons, so the next getInstance
		/// reloads everything.
		/// </summary>
		public static void Dispose()
		{
			_MyInstance = null;
			Channels.Dispose();
			Filters.Dispose();
		}
		public static Configuration getInstance(object applicationObject)
		{
			if(_MyInstance  == null)
			{
				_MyInstance = new Configuration(applicationObject);
				return _MyInstance;
			}
			else
			 return _MyInstance;
		}
		/// <summary>
		/// Always replaces the shared instance with a new one for the given user. No Outlook object
		/// is set, so OutlookApplication stays null and the Outlook version keeps its default.
		/// </summary>
		public static Configuration getInstance(string currentuser)
		{
			_MyInstance = new Configuration(currentuser);
			return _MyInstance;
		}
	}
}
