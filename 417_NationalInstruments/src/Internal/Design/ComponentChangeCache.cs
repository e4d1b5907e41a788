using System;
using System.ComponentModel;
using System.Collections;


namespace NationalInstruments.Internal.Design
{
    /// <summary>
    /// Used to cache property changes in containers
    /// so they can be undone.
    /// </summary>
    internal class ComponentChangeCache
    {        
        private Hashtable _componentTable;
        private Hashtable _destroyedInstances;

        /// <summary>
        /// Holds the first old value seen for one member, so rollback restores the state before the
        /// earliest tracked change.
        /// </summary>
        private class ComponentChangeCacheEntry
        {
            private MemberDescriptor _member;
            private Object _oldValue;
            private Object _newValue;

            public ComponentChangeCacheEntry(MemberDescriptor member, Object oldValue, Object newValue)
            {
                _member = member;
                _oldValue = oldValue;
                _newValue = newValue;
            }

            public MemberDescriptor Member
            {
                get
                {
                    return _member;
                }
            }

            public Object OldValue
            {
                get
                {
                    return _oldValue;
                }
            }

            public Object NewValue
            {
                get
                {
                    return _newValue;
                }
            }
        }

        public ComponentChangeCache()
        {
            _componentTable = new Hashtable();
            _destroyedInstances = new Hashtable();
        }

        /// <summary>
        /// Determines if the cache is empty.
        /// </summary>
        public bool Empty
        {
            get
            {
                return (_componentTable.Count == 0);
            }
        }

        /// <summary>
        /// Adds a new change to the cache.
        /// </summary>
        public void TrackChange(Object component, MemberDescriptor member, Object oldValue, Object newValue)
        {
            // Keys use the component's own Equals and GetHashCode, so equal components share one
            // entry.
            if (!_componentTable.ContainsKey(component))
            {
                _componentTable.Add(component, new Hashtable());
            }
            Hashtable table = (Hashtable)_componentTable[component];
            // Later changes to the same member name are ignored; keeping the first oldValue keeps
            // rollback correct. newValue is never updated.
            if (!table.ContainsKey(member.Name))
            {
                table.Add(member.Name, new ComponentChangeCacheEntry(member, oldValue, newValue));
            }
        }

        /// <summary>
        /// Adds a destroyed instance to the cache.
        /// </summary>
        public void TrackDestroyedInstance(Object component)
        {
            if (!_destroyedInstances.ContainsKey(component))
            {
                // Only the key matters; the null value marks membership.
                _destroyedInstances.Add(component, null);
            }
        }

        /// <summary>
        /// Determines if a given instance has been destroyed.
        /// </summary>
        public bool IsInstanceDestroyed(Object component)
        {
            if (_destroyedInstances.ContainsKey(component))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rolls back all changes in the cache and resets all component
        /// properties to their initial values.
        /// </summary>
        public void RollbackChanges()
        {
            foreach (Object component in _componentTable.Keys)
            {
                // Destroyed components are skipped, so no properties are set on disposed objects.
                if (!_destroyedInstances.ContainsKey(component))
                {
                    Hashtable changesForInstance = (Hashtable)_componentTable[component];
                    foreach (ComponentChangeCacheEntry entry in changesForInstance.Values)
                    {
                        // EventDescriptor changes are tracked but never rolled back.
                        if (entry.Member is PropertyDescriptor)
                        {
                            ((PropertyDescriptor)entry.Member).SetValue(component, entry.OldValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the change cache without resetting the values.
        /// </summary>
        public void ClearChanges()
        {
            // Changes are not reverted; call RollbackChanges first to restore values.
            _componentTable.Clear();
            _destroyedInstances.Clear();
        }
    }   
}
