/*
 * Holds the channels linked to one Filter. Only same-assembly code can add or remove entries, and
 * the public indexers return null when nothing matches.
 */
using System;
using System.Collections;

namespace com.calbevia.instantanews.core.model
{
	public class ChannelsAssociates
	{
		public ArrayList		_ChannelsAssociates;

		internal ChannelsAssociates()
		{
			_ChannelsAssociates = new ArrayList();
		}
		internal int  Add(Channel aChannel)
		{
			return _ChannelsAssociates.Add(aChannel);
		}

		public Channel this[int aIndex]
		{
			get
			{
				if(aIndex < 0 || aIndex > _ChannelsAssociates.Count - 1) return null;
				return (Channel)	_ChannelsAssociates[aIndex];
			}
			set
			{
				if(aIndex < 0 || aIndex > _ChannelsAssociates.Count - 1) return ;
				_ChannelsAssociates[aIndex] = value;
			}
		}
		public Channel this[string aName]
		{
			get
			{
				// Names match exactly and case-sensitively here, unlike the lookups in Channels.
				foreach(Channel aChannel in _ChannelsAssociates)
					if(aChannel.Name == aName) 
						return aChannel;
				return null;
			}
		}

		public int Count
		{
			get
			{
				return _ChannelsAssociates.Count;
			}
		}

		internal void  Remove(Channel aChannel)
		{
			_ChannelsAssociates.Remove(aChannel);
		}

		internal bool  Contains(Channel aChannel)
		{
			return _ChannelsAssociates.Contains(aChannel);
		}
	}
}
