/*
 * Keeps one shared in-memory list of Channel objects, built from the names RegChannels returns for
 * a user, and mirrors each add or remove into that RegChannels store before changing the list.
 * getInstance hands out the shared instance and rebuilds it when the store's ReloadChannels flag
 * is set; Dispose clears it so the next getInstance builds anew. Removing a channel also detaches
 * it from every Filter in its MyFilters. The WinForm methods combine lookup, add, property copy
 * and filter re-linking for editing dialogs, and return null when a name is already taken.
 */
using System.Collections;
using com.calbevia.instantanews.core.data;
using Microsoft.Win32;
namespace com.calbevia.instantanews.core.model
{
	public class Channels
	{
		/// <summary>
		/// Holds Channel objects in load and add order; the indexes returned by Add and Find point
		/// into this list.
		/// </summary>
		private ArrayList _Channels;

		/// <summary>
		/// Static, so the ReloadChannel property and the name-based Add and Remove use the store
		/// built by the last constructor or reload, shared by every caller of getInstance.
		/// </summary>
		private static RegChannels _RegChannels;
		/// <summary>
		/// Last user passed to getInstance; Add(string) builds new Channel objects for this user.
		/// </summary>
		private static string _currentuser;
		private static Channels _MyInstance = null;
		
		/// <summary>
		/// Protected, so instances come from getInstance. Each stored name becomes a Channel.
		/// _RegChannels is assigned only after the loop, which works because Add(Channel) does not
		/// touch the store.
		/// </summary>
		protected Channels(string currentuser)
		{
			_Channels = new ArrayList();
			RegChannels aRegChannels = new RegChannels(currentuser);
			string[] aChannelsNames = aRegChannels.getChannelsNames();
			foreach (string ChannelsName in aChannelsNames)
			{
				Add(new Channel(ChannelsName,currentuser));
			}
			_RegChannels = aRegChannels;
		}
		public static void Dispose()
		{
			_MyInstance = null;
			RegKeys.Dispose();
		}

		public static Channels getInstance(string currentuser)
		{
			// The user is recorded even when an existing instance is returned; that instance is
			// not rebuilt for a different user unless ReloadChannels is set.
			_currentuser = currentuser;
			if (_MyInstance != null)
			{
				// When the reload flag is raised, the store is recreated, the flag is cleared and
				// a fresh list is loaded. Callers still holding the previous instance keep its old
				// list.
				if (_RegChannels.ReloadChannels)
				{
					_MyInstance = null;
					_RegChannels = new RegChannels(currentuser);
					_RegChannels.ReloadChannels = false;
					_MyInstance = new Channels(currentuser);
				}
				return _MyInstance;
			}
			else
			{
				_MyInstance = new Channels(currentuser);
				return _MyInstance;
			}
		}

		public int Add(Channel aChannel)
		{
			return _Channels.Add(aChannel);
		}
		public int Add(string aName)
		{
			// The duplicate check is case-insensitive and runs against the store's names, not the
			// in-memory list. For example, an existing "News" makes Add("news") return -1 without
			// creating anything.
			string[] ChannelsNames = _RegChannels.getChannelsNames();
			int i;
			for(i = 0 ; i < ChannelsNames.Length ; i++)
			{
				if(string.Compare(aName, ChannelsNames[i], true) == 0)
				{
					return -1;
				}
			}

			// The store key is created first, then the Channel object is built for the name and
			// current user. The return value is the new list index.
			_RegChannels.createChannelKey(aName);

			Channel aChannel = new Channel(aName,_currentuser);
			return _Channels.Add(aChannel);
		}

		public Channel this[int aIndex]
		{
			get
			{
				// An out-of-range index gives null instead of an exception; the setter ignores
				// such an index without error.
				if(aIndex < 0 || aIndex > _Channels.Count - 1) return null;
				return (Channel) _Channels[aIndex];
			}
			set
			{
				if(aIndex < 0 || aIndex > _Channels.Count - 1) return ;
				_Channels[aIndex] = value;
			}
		}
		public Channel this[string aName]
		{
			get
			{
				for(int i = 0; i < _Channels.Count ; i++)
				{
					Channel aChannel = (Channel)_Channels[i];
					// Case-insensitive comparison; the first match wins.
					if(string.Compare(aChannel.Name, aName, true) == 0) return aChannel;
				}
				return null;
			}
		}

		public int Count
		{
			get
			{
				return _Channels.Count;
			}
		}
		public bool ReloadChannel
		{
			get
			{
				return _RegChannels.ReloadChannels;
			}
			set
			{
				_RegChannels.ReloadChannels = value;
			}
		}

		public int Find(string aName)
		{
			for(int i = 0 ; i < _Channels.Count ; i++)
			{
				if(string.Compare(this[i].Name, aName, true) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		public void Remove(Channel aChannel)
		{
			// The filter links and the list change only when the store reports the key as deleted;
			// false leaves everything as it was.
			if(_RegChannels.deleteChannelKey(aChannel.Name))
			{
				// Removendo-me dos Filters.
				for(int i = aChannel.MyFilters.Count - 1; i >= 0 ; i--)
				{
					// The loop runs backwards because a successful RemoveChannelAssociate also
					// removes the filter from aChannel.MyFilters, shrinking the collection being
					// walked.
					aChannel.MyFilters[i].RemoveChannelAssociate(aChannel);
				}

				_Channels.Remove(aChannel);
			}
		}

		public void RemoveAt(int aIndex)
		{
			// aIndex must be in range, since the indexer returns null otherwise.
			Channel aChannel = this[aIndex];
			if(_RegChannels.deleteChannelKey(aChannel.Name))
			{
				// Removendo-me dos Filters.
				for(int i = this[aIndex].MyFilters.Count - 1 ; i >= 0 ; i--)
				{
					aChannel.MyFilters[i].RemoveChannelAssociate(aChannel);
				}

				_Channels.RemoveAt(aIndex);
			}
		}

		public void Remove(string aName)
		{
			if(_RegChannels.deleteChannelKey(aName))
			{
				// The lookup runs after the store key is deleted, but it searches the in-memory
				// list, so the channel is still found there.
				Channel aChannel = this[aName];
				// Removendo-me dos Filters.
				
				for(int i = aChannel.MyFilters.Count - 1 ; i >= 0 ; i--)
				{
					aChannel.MyFilters[i].RemoveChannelAssociate(aChannel);
				}

				_Channels.Remove(aChannel);
			}
		}

		public string[] getChannelsNames()
		{
			return _RegChannels.getChannelsNames();
		}

		#region WinForm
		/// <summary>
		/// Returns null if the name already exists in the list (Find) or in the store (Add).
		/// Otherwise the new channel gets every passed field, and its HashTable is set to null.
		/// </summary>
		public Channel AddChannelWinForm(	string aName,		string aXmlUrl,	 string aFolderID,	string aFolderPath,	bool aIsOnlyForFilter,
											bool security,		string login,	 string password,	string domain,		string credential)
		{
			int index = Find(aName);
			if(index < 0)
			{
				index = Add(aName);
				if(index < 0)
				{
					return null;
				}
				else
				{
					this[index].XmlUrl			= aXmlUrl;
					this[index].FolderID		= aFolderID;
					this[index].FolderPath		= aFolderPath;
					this[index].IsOnlyForFilter	= aIsOnlyForFilter;
					this[index].Security		= security;
					this[index].SecLogin		= login;
					this[index].SecPassword		= password;
					this[index].SecDomain		= domain;
					this[index].SecCredential		= credential;
					this[index].HashTable		= null;
					return this[index];
				}
			}
			else
				return null;
		}
		/// <summary>
		/// When the name is unchanged (an exact, case-sensitive ==), the channel is edited in place
		/// and HashTable is cleared only on request. A new name builds a new channel, moves each
		/// filter link to it, copies the settings and the HashTable (unless cleaning is requested),
		/// then removes the old channel. Returns null if the new name is taken.
		/// </summary>
		public Channel ChangeChannelWinForm(	string aName,		string aXmlUrl,	 string aFolderID,		string aFolderPath,	bool aIsOnlyForFilter,
													bool aCleanHashTable,	Channel aChannelOld, bool security,			string login,		string password,
													string domain,			string credential)
		{
			if(aName == aChannelOld.Name) {
				aChannelOld.XmlUrl			= aXmlUrl;
				aChannelOld.FolderID		= aFolderID;
				aChannelOld.FolderPath		= aFolderPath;
				aChannelOld.IsOnlyForFilter	= aIsOnlyForFilter;
				aChannelOld.Security		= security;
				aChannelOld.SecLogin		= login;
				aChannelOld.SecPassword		= password;
				aChannelOld.SecDomain		= domain;
				aChannelOld.SecCredential	= credential;
				if(aCleanHashTable) aChannelOld.HashTable = null;
				return aChannelOld;
			}
			else
			{
				int index = Find(aName);
				if(index < 0)
				{
					index = Add(aName);
					
					if(index < 0)
					{
						return null;
					}
					else
					{
						Filter aFilter;
						// The loop runs backwards because RemoveChannelAssociate drops each filter
						// from aChannelOld.MyFilters. Each filter is linked to the new channel
						// before it is unlinked from the old one.
						for(int i = aChannelOld.MyFilters.Count - 1 ; i >= 0 ; i--)
						{
							aFilter = aChannelOld.MyFilters[i];
							aFilter.AddChannelAssociate(this[index]);
							aFilter.RemoveChannelAssociate(aChannelOld);
						}

						this[index].XmlUrl			= aXmlUrl;
						this[index].FolderID		= aFolderID;
						this[index].FolderPath		= aFolderPath;
						this[index].IsOnlyForFilter	= aIsOnlyForFilter;
						this[index].Security		= security;
						this[index].SecLogin		= login;
						this[index].SecPassword		= password;
						this[index].SecDomain		= domain;
						this[index].SecCredential	= credential;
						if(aCleanHashTable) this[index].HashTable	= null;
						else this[index].HashTable = aChannelOld.HashTable;
						// The reference is taken before Remove. Removing the old channel, which
						// sits earlier in the list, shifts the appended new channel down by one,
						// so index would no longer point at it.
						Channel temp=this[index];
						Remove(aChannelOld);
						return temp;
					}
				}
				else
					return null;
			}
		}
		/// <summary>
		/// Detaches the channel from its filters here. Remove then deletes its store key and list
		/// entry and runs the same detach loop over any links that remain.
		/// </summary>
		public void RemoveChannelWinForm(Channel aChannel)
		{
			// Removendo-me dos Filters.
			for(int i = aChannel.MyFilters.Count - 1; i >= 0 ; i--)
			{
				aChannel.MyFilters[i].RemoveChannelAssociate(aChannel);
			}

			// Removendo a Chave no Registro do Windows
			Remove(aChannel);
		}
		#endregion
	}
}
