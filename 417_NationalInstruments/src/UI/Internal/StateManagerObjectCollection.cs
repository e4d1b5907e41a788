/*
 * Keeps an ordered list of IStateManager items and carries it through ASP.NET view state. While
 * tracking, Insert, RemoveAt and Clear mark the list dirty. SaveViewState then writes an ArrayList
 * holding every item's state; otherwise it writes a Pair of the indexes whose items returned
 * non-null state, together with those states. LoadViewState reads either shape back: an ArrayList
 * rebuilds the list from scratch, while a Pair updates existing items by index and appends new
 * ones. Add and Insert only start tracking on new items after TrackViewState has been called.
 */
using System;
using System.Collections;
using System.Web.UI;

namespace NationalInstruments.UI.Internal
{
	internal class StateManagerObjectCollection<TObject> : IStateManager, IList where TObject : class, IStateManager, new()
	{
	    #region Data Members

	    private ArrayList m_list;
		private bool m_isTracking;
		/// <summary>
		/// Set only by structural changes made while tracking and by loading a full list; it makes
		/// SaveViewState choose the full-list format.
		/// </summary>
		private bool m_isDirty;

	    #endregion

	    #region Constructor

	    public StateManagerObjectCollection()
	    {
	        m_list = new ArrayList();
	        m_isTracking = false;
	        m_isDirty = false;
	    }

	    #endregion

	    #region IStateManager Members

	    public bool IsTrackingViewState
	    {
	        get
	        {
	            return m_isTracking;
	        }
	    }

	    public void TrackViewState()
		{
			m_isTracking = true;
			// Items already in the list start tracking here; items added later are started by Add
			// or Insert.
			foreach (TObject plotCollection in m_list)
			{
				plotCollection.TrackViewState();
			}
		}

		public object SaveViewState()
		{
			object savedState = null;
			// An empty list saves null, which LoadViewState ignores.
			if (Count > 0)
			{
				if (m_isDirty)
				{
					// a plot has been inserted or removed
					// reset view state
					ArrayList resetState = new ArrayList();
					foreach (TObject plot in this)
					{
						resetState.Add(plot.SaveViewState());
					}
					savedState = resetState;
				}
				else
				{
					// individual plots track their own view state
					ArrayList dirtyIndexes = new ArrayList();
					ArrayList dirtyState = new ArrayList();
					// Example: with three items where only item 2 changed, this yields Pair([2],
					// [state2]); if no item returns state, the result stays null.
					for (int i = 0; i < Count; i++)
					{
						object state = this[i].SaveViewState();
						if (state != null)
						{
							dirtyIndexes.Add(i);
							dirtyState.Add(state);
						}
					}
					if (dirtyIndexes.Count > 0)
					{
						savedState = new Pair(dirtyIndexes, dirtyState);
					}
				}
			}
			return savedState;
		}

		public void LoadViewState(object savedState)
		{
			if (savedState != null)
			{
				ArrayList savedList = savedState as ArrayList;
				if (savedList != null)
				{
					// collection has been reset
					// remove all existing plots
                    m_isDirty = true;
                    // Marking the list dirty keeps later saves in the full-list format, matching
                    // how the list was rebuilt.
                    m_list = new ArrayList();
					// add new plots
					for (int i = 0; i < savedList.Count; i++)
					{
						CreateAndLoadState(savedList[i]);
					}
				}
				else
				{
					Pair pair = savedState as Pair;
					if (pair != null)
					{
						// some plots have been added and/or removed from the existing collection
						ArrayList indexes = (ArrayList) pair.First;
						savedList = (ArrayList) pair.Second;
						// Indexes arrive in ascending order from SaveViewState. Example: Count is
						// 2 and indexes are [1, 2]; item 1 loads its state, then index 2 is past
						// the end, so a new item is created and appended at position 2.
						for (int i = 0; i < indexes.Count; i++)
						{
							int index = (int) indexes[i];
							if (index < Count)
							{
								// plot is already in collection, load its state
								this[index].LoadViewState(savedList[i]);
							}
							else
							{
								// plot has been added
								CreateAndLoadState(savedList[i]);
							}
						}
					}
				}
			}
		}

	    /// <summary>
	    /// The new item loads its state before Add, so it is only tracked once it already holds the
	    /// loaded values.
	    /// </summary>
	    private void CreateAndLoadState(object state)
	    {
	        TObject plot = new TObject();
	        plot.LoadViewState(state);
	        Add(plot);
	    }

	    #endregion

	    #region ObjectCollection Members

		public TObject this[int index]
		{
			get
			{
				return (TObject) m_list[index];
			}
			// Replacing an item neither marks the list dirty nor starts tracking on the new item.
			set
			{
				m_list[index] = value;
			}
		}

		object IList.this[int index]
		{
			get
			{
				return (object) this[index];
			}
			set
			{
				this[index] = (TObject) value;
			}
		}

		/// <summary>
		/// Appending does not mark the list dirty, because the Pair format covers it: the new
		/// item's index falls past Count on load.
		/// </summary>
		public int Add(TObject item)
		{
			m_list.Add(item);
			if (IsTrackingViewState)
			{
				item.TrackViewState();
			}
			return (m_list.Count - 1);
		}

		/// <summary>
		/// The IList members cast to TObject, so an object of any other type throws
		/// InvalidCastException.
		/// </summary>
		int IList.Add(object item)
		{
			return this.Add((TObject) item);
		}

		public void Clear()
		{
			m_list.Clear();
			if (IsTrackingViewState)
			{
				m_isDirty = true;
			}
		}

		public bool Contains(TObject item)
		{
			return m_list.Contains(item);
		}

		bool IList.Contains(object item)
		{
			return this.Contains((TObject) item);
		}

		public int IndexOf(TObject item)
		{
			return m_list.IndexOf(item);
		}

		int IList.IndexOf(object item)
		{
			return this.IndexOf((TObject) item);
		}

		public void Insert(int index, TObject item)
		{
			m_list.Insert(index, item);
			if (IsTrackingViewState)
			{
				item.TrackViewState();
				// Inserting shifts later indexes, so the index-based Pair format would no longer
				// line up and the full list must be saved.
				m_isDirty = true;
			}
		}

		void IList.Insert(int index, object item)
		{
			this.Insert(index, (TObject) item);
		}

		public void RemoveAt(int index)
		{
			m_list.RemoveAt(index);
			if (IsTrackingViewState)
			{
				m_isDirty = true;
			}
		}

		/// <summary>
		/// An item not in the list is ignored.
		/// </summary>
		public void Remove(TObject item)
		{
			int index = this.IndexOf(item);
			if (index >= 0)
			{
				this.RemoveAt(index);
			}
		}

		void IList.Remove(object item)
		{
			this.Remove((TObject) item);
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return m_list.GetEnumerator();
		}

		#endregion

		#region ICollection Members

		public int Count
		{
			get
			{
				return m_list.Count;
			}
		}

		public void CopyTo(Array array, int index)
		{
			m_list.CopyTo(array, index);
		}

		public bool IsSynchronized
		{
			get
			{
				return m_list.IsSynchronized;
			}
		}

		public object SyncRoot
		{
			get
			{
				return m_list.SyncRoot;
			}
		}

        #endregion

        #region IList implementation
        public bool IsFixedSize
        {
            get
            {
                return m_list.IsFixedSize;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return m_list.IsReadOnly;
            }
        }
        #endregion
    }
}
