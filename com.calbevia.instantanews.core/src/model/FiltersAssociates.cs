/*
 * Holds the filters linked to one Channel, with adding and removing limited to the same assembly.
 * Index or name misses return null, and names match exactly and case-sensitively.
 */
using System.Collections;

namespace com.calbevia.instantanews.core.model
{
	public class FiltersAssociates
	{
		public ArrayList		_FiltersAssociates;

		internal FiltersAssociates()
		{
			_FiltersAssociates = new ArrayList();
		}

		internal int  Add(Filter aFilter)
		{
			return _FiltersAssociates.Add(aFilter);
		}

		public Filter this[int aIndex]
		{
			get
			{
				if(aIndex < 0 || aIndex > _FiltersAssociates.Count - 1) return null;
				return (Filter)	_FiltersAssociates[aIndex];
			}
			set
			{
				if(aIndex < 0 || aIndex > _FiltersAssociates.Count - 1) return ;
				_FiltersAssociates[aIndex] = value;
			}
		}
		public Filter this[string aName]
		{
			get
			{
				foreach(Filter aFilter in _FiltersAssociates)
					if(aFilter.Name == aName) 
						return aFilter;
				return null;
			}
		}

		public int Count
		{
			get
			{
				return _FiltersAssociates.Count;
			}
		}

		/// <summary>
		/// Removes the first entry equal to aFilter; nothing happens if it is absent.
		/// </summary>
		internal void  Remove(Filter aFilter)
		{
			_FiltersAssociates.Remove(aFilter);
		}
	}
}
