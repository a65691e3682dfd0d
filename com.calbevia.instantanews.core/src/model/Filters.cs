/*
 * Keeps the shared in-memory list of Filter objects for a user, loaded from the RegFilters names,
 * and mirrors adds and removes into that store. Unlike Channels, getInstance never reloads: once
 * built, the same instance is returned for any user until Dispose clears it. Removing a filter
 * deletes its store key first, then unlinks it from each associated channel's MyFilters and drops
 * it from the list. The WinForm methods set fields and channel links for editing dialogs, and
 * return null when a name is taken.
 */
using System.Collections;
using com.calbevia.instantanews.core.data;

namespace com.calbevia.instantanews.core.model
{
	public class Filters
	{
		private ArrayList									_Filters;
		/// <summary>
		/// Assigned only after the constructor's loading loop; Add(Filter) does not use it.
		/// </summary>
		private  RegFilters							_RegFilters;
		private static Filters						_MyInstance = null;
		private static string							_currentuser;

		protected Filters(string currentuser)
		{
			_Filters = new ArrayList();

			RegFilters aRegFilters = new RegFilters(currentuser);
			string[] aFiltersNames = aRegFilters.getFiltersNames();
			foreach (string FiltersName in aFiltersNames)
			{
				Add(new Filter(FiltersName, currentuser));
			}
			_RegFilters = aRegFilters;

		}

		public static void Dispose()
		{
			_MyInstance = null;
			RegKeys.Dispose();
		}

		public static Filters getInstance(string currentuser)
		{
			// The user is stored for later Add and WinForm calls, even when an existing instance,
			// possibly built for another user, is returned.
			_currentuser = currentuser;
			if(_MyInstance != null)
			{
				return _MyInstance;
			}
			else
			{
				_MyInstance = new  Filters(currentuser);
				return _MyInstance;
			}
		}

		

		public int Add(Filter aFilter)
		{
			return _Filters.Add(aFilter);
		}
		public int Add(string aName)
		{
			// The duplicate check is case-insensitive and runs against the store; -1 means the
			// name exists and nothing was created.
			string[] FiltersNames = _RegFilters.getFiltersNames();
			int i;
			for(i = 0 ; i < FiltersNames.Length ; i++)
			{
				if(string.Compare(aName, FiltersNames[i], true) == 0)
				{
					return -1;
				}
			}

			_RegFilters.createFilterKey(aName);

			Filter aFilter = new Filter(aName,_currentuser);
			return _Filters.Add(aFilter);
		}
		public void Remove(Filter aFilter)
		{
			if(_RegFilters.deleteFilterKey(aFilter.Name))
			{
				// Only each channel's MyFilters is edited here; the filter's own _MyChannels is
				// left as it is.
				for(int i = 0 ; i < aFilter.CountChannelsAssociate() ; i++)
				{
					aFilter.GetChannelAssociateAt(i).MyFilters.Remove(aFilter);
				}
				_Filters.Remove(aFilter);
			}
		}
		public void RemoveAt(int aIndex)
		{
			Filter aFilter = this[aIndex];
			if(_RegFilters.deleteFilterKey(aFilter.Name))
			{
				for(int i = 0 ; i < aFilter.CountChannelsAssociate() ; i++)
				{
					aFilter.GetChannelAssociateAt(i).MyFilters.Remove(aFilter);
				}
				_Filters.RemoveAt(aIndex);
			}
		}
		public void Remove(string aName)
		{
			// Case-insensitive lookup, done before the key is deleted; a missing name gives null.
			Filter aFilter = this[aName];
			if(_RegFilters.deleteFilterKey(aName))
			{
				for(int i = 0; i < aFilter.CountChannelsAssociate() ; i ++)
				{
					aFilter.GetChannelAssociateAt(i).MyFilters.Remove(aFilter);
				}
				_Filters.Remove(aFilter);
			}
		}

		public Filter this[int aIndex]
		{
			get
			{
				if(aIndex < 0 || aIndex > _Filters.Count - 1) return null;
				return (Filter) _Filters[aIndex];
			}
			set
			{
				if(aIndex < 0 || aIndex > _Filters.Count - 1) return ;
				_Filters[aIndex] = value;
			}
		}
		public Filter this[string aName]
		{
			get
			{
				for(int i = 0; i < _Filters.Count ; i++)
				{
					Filter aFilter = _Filters[i] as Filter;
					if(string.Compare(aFilter.Name, aName, true) == 0) return aFilter;
				}
				return null;
			}
		}

		public int Count
		{
			get
			{
				return _Filters.Count;
			}
		}

		public int Find(string aName)
		{
			for(int i = 0; i < _Filters.Count ; i ++)
			{
				if(string.Compare(this[i].Name, aName, true) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		#region WinForm
		/// <summary>
		/// Returns null if the name exists in the list or the store. Otherwise it sets the fields,
		/// looks each name up in Channels, and links each channel only if it is not already linked.
		/// </summary>
		public Filter AddFilterWinForm(	string aName,		string aExpresion,	string aFolderID,	string aFolderPath,
												bool aIsBasicExpresion,System.Collections.ArrayList aChannelsAssociatesNames)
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
					this[index].Expresion			= aExpresion;
					this[index].FolderID			= aFolderID;
					this[index].FolderPath			= aFolderPath;
					this[index].IsBasicExpresion	= aIsBasicExpresion;
					Channels aChannels = Channels.getInstance(_currentuser);
					Channel aChannel;
					for(int i = 0 ; i < aChannelsAssociatesNames.Count ; i++)
					{
						aChannel = aChannels[aChannelsAssociatesNames[i].ToString()];
						if(!this[index].ContainsThisChannelAssociate(aChannel))
							this[index].AddChannelAssociate(aChannel);
					}
					return this[index];
				}
			}
			else
				return null;
		}
		public Filter ChangeFilterWinForm(	string aName,						string aExpresion,						string aFolderID,		string aFolderPath,
												bool aIsBasicExpresion,	System.Collections.ArrayList aChannelsAssociatesNames,	System.Collections.ArrayList aChannelsNotAssociatesNames,
												Filter aFilterOld)
		{
			// An unchanged name (a case-sensitive ==) edits the filter in place: listed associated
			// channels are linked if missing, and not-associated ones are unlinked if present. A
			// new name builds a new filter, strips every link from the old one, links only
			// aChannelsAssociatesNames, and removes the old filter. Returns null if the new name
			// is taken.
			if(aName == aFilterOld.Name)
			{
				aFilterOld.Expresion		= aExpresion;
				aFilterOld.FolderID			= aFolderID;
				aFilterOld.FolderPath		= aFolderPath;
				aFilterOld.IsBasicExpresion	= aIsBasicExpresion;
				Channels aChannels = Channels.getInstance(_currentuser);
				Channel aChannel;
				for(int i = 0 ; i < aChannelsAssociatesNames.Count ; i++)
				{
					aChannel = aChannels[aChannelsAssociatesNames[i].ToString()];
					if(!aFilterOld.ContainsThisChannelAssociate(aChannel))
						aFilterOld.AddChannelAssociate(aChannel);
				}
				for(int i = 0 ; i < aChannelsNotAssociatesNames.Count ; i++)
				{
					aChannel = aChannels[aChannelsNotAssociatesNames[i].ToString()];
					if(aFilterOld.ContainsThisChannelAssociate(aChannel))
						aFilterOld.RemoveChannelAssociate(aChannel);
				}
				return aFilterOld;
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
						Filter aFilter = this[index];
						aFilter.Expresion		= aExpresion;
						aFilter.FolderID		= aFolderID;
						aFilter.FolderPath		= aFolderPath;
						aFilter.IsBasicExpresion= aIsBasicExpresion;
						// The loop runs backwards because each successful RemoveChannelAssociate
						// shrinks the old filter's _MyChannels.
						for(int i = aFilterOld.CountChannelsAssociate() - 1 ; i >= 0 ; i--)
						{
							aFilterOld.RemoveChannelAssociate(aFilterOld.GetChannelAssociateAt(i));
						}
						Channels aChannels = Channels.getInstance(_currentuser);
						Channel aChannel   = null;
						for(int i = 0 ; i < aChannelsAssociatesNames.Count ; i++)
						{
							aChannel = aChannels[aChannelsAssociatesNames[i].ToString()];
							if(!aFilter.ContainsThisChannelAssociate(aChannel))
								aFilter.AddChannelAssociate(aChannel);
						}
						// The old filter is removed last, after its links are stripped, so
						// Remove's unlink loop has nothing left to walk once every removal
						// succeeded.
						Remove(aFilterOld);
						return aFilter;
					}
				}
				else
					return null;
			}
		}
		/// <summary>
		/// Unlinks the filter from each channel's MyFilters, then Remove deletes its store key and
		/// runs the same unlink over its channels again.
		/// </summary>
		public void RemoveFilterWinForm(Filter aFilter)
		{
			for(int i = 0 ; i < aFilter.CountChannelsAssociate() ; i++)
			{
				aFilter.GetChannelAssociateAt(i).MyFilters.Remove(aFilter);
			}
			Remove(aFilter);
		}
		#endregion
	}
}
