using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Caches changes made to components in design mode.  This is useful for cancel operations.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001003300e3b6e53c2622ef3c5fde7236accaa9e8c5822414a8ecceff394f62385c7127ab095742b0c800d37f6a83bedf5326e161b4bd5a01034663195410c6bdf9ae6cc9f4dcb119964e7f60bd0f885fbdb99b71f8e3f54fbe1b78d45822cad8fee6db73e75b1e3d9083bfaad701a28ba849854c1944f3b788835ff4a8010138a5b1")]
    public class ComponentChangeCache
    {
        /// <summary>
        /// Keyed by component; each value is a Hashtable from member name to MemberChangeRecord.
        /// </summary>
        private Hashtable m_hashtable;
        /// <summary>
        /// Used as a set: only the keys matter, values are always null.
        /// </summary>
        private Hashtable m_destroyed;

        /// <summary>
        /// Constructs a new ComponentChangeCache.
        /// </summary>
        public ComponentChangeCache()
        {
            m_hashtable = new Hashtable();
            m_destroyed = new Hashtable();
        }

        /// <summary>
        /// Determines whether any changes exist in this cache.
        /// </summary>
        public bool Empty
        {
            // Destroyed instances are not counted, so tracking only destroyed instances still
            // leaves the cache empty.
            get {return m_hashtable.Count == 0;}
        }

        /// <summary>
        /// Tracks a change in the designer
        /// </summary>
        public void TrackChange(object component, MemberDescriptor member, object oldValue, object newValue)
        {
            if (!m_hashtable.ContainsKey(component))
            {
                m_hashtable.Add(component, new Hashtable());
            }
            
            // Components are hash keys, so two components that compare equal share one member
            // list.
            Hashtable memberList = (Hashtable) m_hashtable[component];

            // Only store the oldest known version of the changes.
            if (!memberList.ContainsKey(member.Name))
            {
                // The first record for a name is kept and later ones are dropped, so rollback
                // restores the value from before the first change. Records are keyed by name
                // alone, so another member with the same name is dropped too.
                memberList.Add(member.Name, new MemberChangeRecord(member, oldValue, newValue));
            }  
        }

        /// <summary>
        /// Tracks an instance that was destroyed as a result of a change.  Put instances here for the
        /// live designer.  After rolling back this cache, these objects will not get re-set.
        /// </summary>
        public void TrackDestroyedInstance(object component)
        {
            if (!m_destroyed.ContainsKey(component))
            {
                // Adding the same instance again is ignored.
                m_destroyed.Add(component, null);
            }
        }

        /// <summary>
        /// Rolls back all changes in this cache.
        /// </summary>
        public void RollbackChanges()
        {
            foreach (object component in m_hashtable.Keys)
            {
                // Destroyed instances are skipped so rollback does not set properties on objects
                // that no longer exist.
                if (!m_destroyed.ContainsKey(component))
                {
                    Hashtable memberList = (Hashtable) m_hashtable[component];
                    foreach (MemberChangeRecord change in memberList.Values)
                    {
                        // Only property changes can be restored; other member kinds are recorded
                        // but never replayed.
                        if (change.Member is PropertyDescriptor)
                        {
                            ((PropertyDescriptor) change.Member).SetValue(component, change.Value);
                        }
                    }
                }
            }

            // Both tables are cleared after rollback, so a second rollback does nothing.
            ClearChanges();
        }

        /// <summary>
        /// Removes all changes from the cache.
        /// </summary>
        public void ClearChanges()
        {
            m_hashtable.Clear();
            m_destroyed.Clear();
        }

        private class MemberChangeRecord
        {
            private MemberDescriptor m_member;
            private object m_oldValue;
            private object m_newValue;
            
            public MemberChangeRecord(MemberDescriptor member, object oldValue, object newValue)
            {
                m_member = member;
                m_oldValue = oldValue;
                m_newValue = newValue;
            }
            
            public MemberDescriptor Member
            {
                get {return m_member;}
            }
            
            public object Value
            {
                // This is the value captured before the change, which is what rollback writes
                // back.
                get {return m_oldValue;}
            }
            
            public object NewValue
            {
                get {return m_newValue;}
            }
        }
    }
}
