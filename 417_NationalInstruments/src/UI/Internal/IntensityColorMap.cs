using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// The color map of a color scale: entries kept in ascending value order, one entry a value (written new:
	/// declared nowhere in the tree). The color scale's filter and color lookup walk the entries in that order;
	/// adding a value that is already mapped replaces its color. Every change raises CollectionChanged.
	/// Public: ColorScale.ColorMap hands it to the color map editor of the design-time support (125).
	/// </summary>
	public class IntensityColorMap : IEnumerable
	{
		private readonly ArrayList entries = new ArrayList();

		public event CollectionChangeEventHandler CollectionChanged;

		public int Count
		{
			get { return entries.Count; }
		}

		public ColorMapEntry this[int index]
		{
			get { return (ColorMapEntry)entries[index]; }
			set { throw ExceptionBuilder.IntensityColorMapItemValueCannotBeSetUsingIndexer(); }
		}

		public void Add(double value, Color color)
		{
			Add(new ColorMapEntry(value, color));
		}

		public void Add(ColorMapEntry entry)
		{
			Insert(entry);
			RaiseCollectionChanged(CollectionChangeAction.Add, entry);
		}

		/// <summary>Adds the entries of another map, with one change notification.</summary>
		public void AddRange(IntensityColorMap map)
		{
			if (map == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("map");
			}
			foreach (ColorMapEntry entry in map)
			{
				Insert(entry);
			}
			RaiseCollectionChanged();
		}

		public void Clear()
		{
			entries.Clear();
			RaiseCollectionChanged();
		}

		/// <summary>Replaces the entries by those of another map without a change notification.</summary>
		public void ClearAndAddRangeWithoutRaisingCollectionChangedEvent(IntensityColorMap map)
		{
			entries.Clear();
			foreach (ColorMapEntry entry in map)
			{
				Insert(entry);
			}
		}

		public bool Contains(double value)
		{
			return IndexOf(value) >= 0;
		}

		public int IndexOf(double value)
		{
			for (int i = 0; i < entries.Count; i++)
			{
				if (this[i].Value == value)
				{
					return i;
				}
			}
			return -1;
		}

		public void Remove(ColorMapEntry entry)
		{
			int index = entries.IndexOf(entry);
			if (index < 0 && entry != null)
			{
				index = IndexOf(entry.Value);
			}
			if (index >= 0)
			{
				ColorMapEntry removed = this[index];
				entries.RemoveAt(index);
				RaiseCollectionChanged(CollectionChangeAction.Remove, removed);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return entries.GetEnumerator();
		}

		/// <summary>Raises CollectionChanged for a change of the whole map.</summary>
		public void RaiseCollectionChanged()
		{
			RaiseCollectionChanged(CollectionChangeAction.Refresh, null);
		}

		private void RaiseCollectionChanged(CollectionChangeAction action, object element)
		{
			CollectionChangeEventHandler handler = CollectionChanged;
			if (handler != null)
			{
				handler(this, new CollectionChangeEventArgs(action, element));
			}
		}

		private void Insert(ColorMapEntry entry)
		{
			if (entry == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("entry");
			}
			int index = 0;
			while (index < entries.Count && this[index].Value < entry.Value)
			{
				index++;
			}
			if (index < entries.Count && this[index].Value == entry.Value)
			{
				entries[index] = entry;
			}
			else
			{
				entries.Insert(index, entry);
			}
		}
	}
}
