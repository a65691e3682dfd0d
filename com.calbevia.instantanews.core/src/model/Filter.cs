/*
 * Represents one named filter. Its fields are loaded from a RegFilter store and written back only
 * when a setter receives a different value. The constructor links the filter to each stored
 * channel found in the Channels singleton and removes stored names that match no channel. Links
 * live on both sides: the filter's _MyChannels and each Channel's MyFilters change together, and
 * only after the store accepts the change.
 */
using System;
using com.calbevia.instantanews.core.data;

namespace com.calbevia.instantanews.core.model
{
	public class Filter
	{
		private RegFilter			_RegFilter;
		public ChannelsAssociates	_MyChannels;

		private string				_Name;
		private string				_FolderID;
		private string				_FolderPath;
		private string				_Expresion;
		private bool				_IsBasicExpresion;

		internal Filter(string aFilterName, string currentuser)
		{
			_RegFilter = new RegFilter(aFilterName, currentuser); 
			_Name = _RegFilter.FilterName;
			_FolderID = _RegFilter.FilterFolderID;
			_FolderPath  = _RegFilter.FilterFolderPath;
			_Expresion = _RegFilter.FilterExpresion;
			_IsBasicExpresion = _RegFilter.FilterIsBasicExpresion;

			_MyChannels = new ChannelsAssociates();
			string[] aChannelsNames = _RegFilter.getChannels();
			Channels myChannels = Channels.getInstance(currentuser);
			for(int i = 0; i < aChannelsNames.Length ; i++)
			{
				// Case-insensitive lookup. A name with no loaded channel is deleted from the
				// filter's store instead of being linked.
				Channel aChannel = myChannels[aChannelsNames[i]];
				if(aChannel != null)
				{
					aChannel.MyFilters.Add(this);
					_MyChannels.Add(aChannel);
				}
				else
				{
					_RegFilter.removeChannel(aChannelsNames[i]);
				}
			}
		}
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
				if(_FolderID != value)
				{
					_RegFilter.FilterFolderID = value;
					 _FolderID = value;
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
				if(_FolderPath != value)
				{
					_RegFilter.FilterFolderPath = value;
					 _FolderPath = value;
				}
			}
		}

		public string Expresion
		{
			get
			{
				return _Expresion;
			}
			set
			{
				if(_Expresion != value)
				{
					_RegFilter.FilterExpresion = value;
					 _Expresion = value;
				}
			}
		}
		public bool IsBasicExpresion
		{
			get
			{
				return _IsBasicExpresion;
			}
			set
			{
				if(_IsBasicExpresion != value)
				{
					_RegFilter.FilterIsBasicExpresion = value;
					 _IsBasicExpresion = value;
				}
			}
		}
		internal bool AddChannelAssociate(Channel aChannel)
		{
			// A false result from the store leaves both link lists unchanged and is passed on to
			// the caller.
			bool result = _RegFilter.addChannel(aChannel.Name);
			if(result)
			{
				aChannel.MyFilters.Add(this);
				_MyChannels.Add(aChannel);
				return true;
			}
			return false;
		}
		internal bool RemoveChannelAssociate(Channel aChannel)
		{
			bool result = _RegFilter.removeChannel(aChannel.Name);
			if(result)
			{
				aChannel.MyFilters.Remove(this);
				_MyChannels.Remove(aChannel);
				return true;
			}
			return false;
		}
		public Channel GetChannelAssociate(string aName)
		{
			return _MyChannels[aName];
		}
		public int CountChannelsAssociate()
		{
			return _MyChannels.Count;
		}
		public Channel GetChannelAssociateAt(int aIndex)
		{
			return _MyChannels[aIndex];
		}
		public bool ContainsThisChannelAssociate(Channel aChannel)
		{
			return _MyChannels.Contains(aChannel);
		}
	}
}
