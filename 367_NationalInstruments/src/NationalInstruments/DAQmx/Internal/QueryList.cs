using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

// This code must be compiled with unsafe code enabled for C#

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Represents an instance of a query list item.
    /// </summary>
    public partial class QueryListItem
    {
        /// <summary>
        /// Back-reference to the owning list; items are built only by the list and keep their
        /// position in it.
        /// </summary>
        private QueryList _list;
        private int _index;
        private string _name;
        private int _flagBitfield;
        private string _device;
        private bool _valid;
        private Guid _objectID;
        private bool _alwaysShown;

        public string Name { get { return _name; } }
        public int FlagBitfield { get { return _flagBitfield; } }
        public string Device { get { return _device; } }
        public bool Valid { get { return _valid; } }
        public Guid ObjectID { get { return _objectID; } }
        public bool AlwaysShown { get { return _alwaysShown; } }
        public QueryList List { get { return _list; } }
        public int Index { get { return _index; } }

        /// <summary>
        /// Reads every property from the native query list once, at construction, so later reads of
        /// this item never touch the native handle again.
        /// </summary>
        unsafe internal QueryListItem(QueryList list, nNIMSAI100.tControlObjectQueryList* handle, int index)
        {
            _list = list;
            _index = index;
            
            // The order of these reads doesn't matter; each fetches one property for the same
            // index independently.
            _name = GetPropertyString(handle, index, ObjectInfoType.Name);
            _flagBitfield = GetPropertyInt32(handle, index, ObjectInfoType.FlagBitfield);
            _device = GetPropertyString(handle, index, ObjectInfoType.Device);
            _valid = (GetPropertyBool(handle, index, ObjectInfoType.Valid));
            _objectID = GetPropertyGuid(handle, index, ObjectInfoType.ObjectID);
            _alwaysShown = GetPropertyBool(handle, index, ObjectInfoType.AlwaysShown);
        }

        unsafe private static bool GetPropertyBool(nNIMSAI100.tControlObjectQueryList* handle, int index, ObjectInfoType type)
        {
            // Any nonzero native value counts as true, not just 1.
            if (GetPropertyInt32(handle, index, type) == 0)
                return (false);
            else
                return (true);
        }
    }

    /// <summary>
    /// Holds the unique ID of a query list type.
    /// </summary>
    internal class QueryListID
    {
        /// <summary>
        /// The type and the filters together identify one list; the same type with different
        /// filters is a different list.
        /// </summary>
        private QueryListType _type;
        private int _filters;

        /// <summary>
        /// Creates a unique query list ID from the specified type and filters combination
        /// </summary>
        public QueryListID(QueryListType type, int filters)
        {
            _type = type;
            _filters = filters;
        }

        /// <summary>
        /// Creates a unique query list ID from the specified type with no filters.
        /// </summary>
        public QueryListID(QueryListType type)
        {
            _type = type;
            _filters = 0;
        }

        /// <summary>
        /// Gets the query list type.
        /// </summary>
        public QueryListType Type { get { return _type; } }

        /// <summary>
        /// Gets the current set of filters applied to the query list.
        /// </summary>
        public int Filters { get { return _filters; } }

        /// <summary>
        /// Returns the hash code for this object.  The return value is a combination of the instance's
        /// enum value and the filters it was created with.
        /// </summary>
        public override int GetHashCode()
        {
            // Type and filters are added, so, for example, two IDs whose type and filter values
            // sum to the same total share a hash code.
            return _type.GetHashCode() + _filters.GetHashCode();
        }

        /// <summary>
        /// Two IDs of the same type and filters are one list, so the cache finds the list made before.
        /// </summary>
        public override bool Equals(object obj)
        {
            QueryListID other = obj as QueryListID;
            return other != null && other._type == _type && other._filters == _filters;
        }
    }

    /// <summary>
    /// Represents one instance of an arbitrary query list.  Instead of creating new instances of
    /// the query list each time this function is called, an instance is cached with it's query
    /// list ID and reused.  The query list will be refreshed when the object is retrieved and is
    /// empty upon creation.
    /// </summary>
    [DefaultMemberAttribute("Item")]
    public partial class QueryList : IEnumerable
    {
        private QueryListID _id;
        private ArrayList _enumerators;
        private ArrayList _items;
        private int _queryListSize;

        #region Methods

        /// <summary>
        /// Tasks take no filters, so the ID always uses filters of 0.
        /// </summary>
        public static QueryList GetTaskQuery()
        {
            return GetOtherQuery(QueryListType.Task, 0);
        }

        public static QueryList GetVirtualChannelQuery(VirtualChannelFilters filters)
        {
            return GetOtherQuery(QueryListType.VirtualChannel, (int)filters);
        }

        public static QueryList GetScaleQuery()
        {
            return GetOtherQuery(QueryListType.Scale, 0);
        }

        public static QueryList GetDeviceQuery()
        {
            return GetOtherQuery(QueryListType.Device, 0);
        }

        public static QueryList GetTerminalQuery(TerminalFilters filters)
        {
            return GetOtherQuery(QueryListType.Terminal, (int)filters);
        }

        public static QueryList GetPhysicalChannelQuery(PhysicalChannelFilters filters)
        {
            return GetOtherQuery(QueryListType.PhysicalChannel, (int)filters);
        }

        public static QueryList GetTriggerQuery(TriggerFilters filters)
        {
            return GetOtherQuery(QueryListType.Trigger, (int)filters);
        }

        [Obsolete("This method is obsolete.")]
        public static QueryList GetSwitchQuery(SwitchFilters filters)
        {
            return GetOtherQuery(QueryListType.Switch, (int)filters);
        }

        public static QueryList GetSignalQuery()
        {
            return GetOtherQuery(QueryListType.Signal, 0);
        }

        /// <summary>
        /// Single entry point for every typed query: one QueryList per type and filter combination
        /// is created and then returned from the cache on each later call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public static QueryList GetOtherQuery(QueryListType type, int filters)
        {
            // A fresh ID is built on every call; the Hashtable finds the cached list through the
            // ID's Equals.
            QueryListID id = new QueryListID(type, filters);

            // Is this query list already cached?
            if (_queryListCache.ContainsKey(id) == true)
            {
                return(_queryListCache[id] as QueryList);
            }
            else
            {
                // Construction may throw, in which case nothing is added to the cache.
                QueryList newList = new QueryList(id);
                _queryListCache.Add(id, newList);
                return(newList);
            }
        }

        /// <summary>
        /// Gets a particular query in the list.
        /// </summary>
        public QueryListItem Item(int index)
        {
            // Throws if the index is outside the items currently held; the cast yields null for a
            // non-item entry.
            return (_items[index] as QueryListItem);
        }

        /// <summary>
        /// Each enumerator is recorded so the list can mark all of them stale when its contents
        /// change.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            QueryListEnumerator enumerator = new QueryListEnumerator(this);

            // Initialize the enumerator tracker if necessary
            if (_enumerators == null)
            {
                // Created lazily, so a list that is never enumerated holds no tracker.
                _enumerators = new ArrayList();
            }

            // Add the collection of enumerators
            _enumerators.Add(enumerator);

            // Return the enumerator back
            return (IEnumerator)enumerator;
        }

        /// <summary>
        /// Gets the number of items in the query list.
        /// </summary>
        public int Length { get { return _queryListSize; } }

        #endregion

        #region Privates

        /// <summary>
        /// A new list starts empty, with a length of 0, and is then filled by Refresh.
        /// </summary>
        private QueryList(QueryListID id)
        {
            _id = id;
            _items = new ArrayList();
            _queryListSize = 0;

            // Construction fails unless Refresh returns true, so a second instance for the same ID
            // can't be built.
            bool first = Refresh();

            if (first == false)
                throw new InvalidOperationException("You may only create one instance of a type of Query List once during the lifetime of your application.");
        }

        /// <summary>
        /// Invalidates enumerators in the QueryList.
        /// </summary>
        private void InvalidateEnumerators()
        {
            // Every enumerator ever handed out is marked, including ones that have already
            // finished.
            if (_enumerators != null)
            {
                // The list's own enumerator is walked by hand; entries are only flagged, never
                // removed.
                IEnumerator count = _enumerators.GetEnumerator();

                if (count.MoveNext() == true)
                {
                    do
                    {
                        (count.Current as QueryListEnumerator)._invalid = true;
                    }
                    while (count.MoveNext() == true);
                }
            }
        }

        /// <summary>
        /// Static and shared by every QueryList, so each cached list lives as long as the process.
        /// </summary>
        private static Hashtable _queryListCache = new Hashtable();

        #endregion

        /// <summary>
        /// An enumerator for the query list.
        /// </summary>
        internal class QueryListEnumerator : IEnumerator
        {
            /// <summary>
            /// Once set, MoveNext and Reset throw; Current still answers from the item already
            /// fetched.
            /// </summary>
            internal bool _invalid;
            private int _currentIndex;
            private QueryListItem _currentItem;
            private QueryList _list;

            /// <summary>
            /// Attempts to advance the enumerator to the next element in the collection.
            /// </summary>
            public virtual bool MoveNext()
            {
                // Checked first so a stale enumerator fails rather than reading items from a list
                // that changed.
                if (_invalid == true)
                    throw new InvalidOperationException("The collection of " + "QueryList" + " objects was modified after the enumerator was created.");

                QueryList list = _list;
                int nextIndex = _currentIndex + 1;

                // Bounded by the list's reported length, not by the number of items held, so the
                // two must agree.
                if (nextIndex >= list._queryListSize)
                    return false;

                _currentIndex = nextIndex;
                // The item is cached here so Current doesn't index the list again.
                _currentItem = list.Item(nextIndex);

                return true;
            }

            /// <summary>
            /// Sets the enumerator to its initial position, which is before the first element in the collection.
            /// </summary>
            public virtual void Reset()
            {
                if (_invalid == true)
                    throw new InvalidOperationException("The collection of " + "QueryList" + " objects was modified after the enumerator was created.");

                // -1 means before the first element, matching a fresh enumerator.
                _currentIndex = -1;
                _currentItem = null;
            }

            /// <summary>
            /// Gets the current element in the collection.
            /// </summary>
            public virtual object Current
            {
                get
                {
                    int index = _currentIndex;

                    // Rejects positions before the start, and past the end if the list has since
                    // shrunk.
                    if (index != -1 && index < _list._queryListSize)
                    {
                        return _currentItem;
                    }

                    throw new InvalidOperationException("Enumerator of class " + "QueryList" + " is before the first element in the collection or after the last.");
                }
            }

            /// <summary>
            /// Starts before the first element; the first MoveNext moves to index 0.
            /// </summary>
            internal QueryListEnumerator(QueryList list)
            {
                _invalid = false;
                _currentIndex = -1;
                _currentItem = null;
                _list = list;
            }
        }
    }
}
