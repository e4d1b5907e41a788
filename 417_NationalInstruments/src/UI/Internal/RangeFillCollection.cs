/*
 * Keeps an ordered list of RangeFill items in an ArrayList and raises CollectionChanged with Add
 * or Remove for each item that enters or leaves it. Every path that inserts an item goes through
 * ValidateArgs, which rejects null, duplicate and already-owned items. These paths are Add,
 * Insert, the indexer setter, AddRange and the copy constructors. Each non-generic IList member
 * casts its object argument to RangeFill, throws a typed-collection exception on failure, and
 * forwards to the typed member, so validation and notification live in one place. Replacing and
 * clearing reuse the same primitives. Handler registration and reads are locked on the instance,
 * but list access is not.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Security.Permissions;
using NationalInstruments.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    //////////////////////////////////////////////////////////////////////
    /////////////////////////// RANGE FILL ///////////////////////////////
    //////////////////////////////////////////////////////////////////////
	[EditorBrowsable(EditorBrowsableState.Never)]
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    internal class RangeFillCollection : System.Collections.IList 
    {
        //Internal list of items of this collection
        private ArrayList list;
        
        // The event handler we invoke when the collection is changed
        private System.ComponentModel.CollectionChangeEventHandler collectionChanged;
        
        /// <summary>
        /// Constructor for a new collection
        /// </summary>
        public RangeFillCollection ()
        {
            list = new ArrayList ();
        }
        
        /// <summary>
        /// Constructs a collection given another collection
        /// </summary>
        public RangeFillCollection (RangeFillCollection item) : this()
        {
            if (item == null) throw ExceptionBuilder.ArgumentNull("item");
            // Each source item goes through Add, so it is validated one by one. Because no handler
            // can be attached during construction, the Add notifications reach nobody.
            AddRange (item);        
        }
        
        /// <summary>
        /// Constructs a collection given an array of another collection
        /// </summary>
        public RangeFillCollection (RangeFill[] item) : this()
        {
            if (item == null) throw ExceptionBuilder.ArgumentNull("item");
            AddRange (item);        
        }
        

        /// <summary>
        /// Collection[index]
        /// </summary>
        public RangeFill this[int index]
        {
            get 
            { 
                return (RangeFill)list[index];    
            }

            set
            {
		        // Assigning the item already stored at this index does nothing. Without this
		        // check, ValidateArgs would find the item in the list and throw
		        // AlreadyInCollection.
		        if (this[index] != value)
		        {
			        // Validation runs before the removal, so a rejected value leaves the old item
			        // in place.
			        ValidateArgs(value);
			        // A replacement raises two events in order: Remove for the old item, then Add
			        // for the new one at the same index.
			        RemoveAt(index);
			        Insert(index, value);
		        }
            }
        }
        
        object System.Collections.IList.this[int index]
        {
            get
            {
                return list[index];
            }
            set
            {
                // The as-cast yields null both for a null value and for a value of another type,
                // so both are reported as an unsupported type rather than as a null argument.
                RangeFill val = value as RangeFill;
                if( null == val )
                {
                    throw CreateTypedCollectionDoesNotSupportTypeException(value);
                }
                
                this[index] = val;
            }
        }
       
        
        /// <summary>
        /// Add(item)
        /// </summary>
        public int Add (RangeFill item)
        { 
            ValidateArgs(item);
            // ArrayList.Add returns the index the item was appended at. That is the old Count, for
            // example 3 when the collection held three items.
            int index = list.Add(item);            
            // The event is raised only after the item is stored, so handlers already see it in the
            // collection.
            OnCollectionChanged(new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Add, item));
            return index;
        }
        
        int System.Collections.IList.Add(object item)
        {
            RangeFill val = item as RangeFill;
            if( null == val )
            {
                throw CreateTypedCollectionDoesNotSupportTypeException(item);
            }
            return Add(val);
        }

        /// <summary>
        /// AddRange(item[])
        /// </summary>
        public void AddRange (RangeFill[] item)
        {       
            if (item == null)
            {
                throw ExceptionBuilder.ArgumentNull("item");
            }
            
            // Items are added one at a time with no rollback. If the third of four items is null,
            // the first two stay added with their events fired, and the fourth is never reached.
            foreach (RangeFill s in item)
            {
                Add (s);
            }            
        }
        
        /// <summary>
        /// AddRange(collection)
        /// </summary>
        public void AddRange (RangeFillCollection item)
        {
            if (item == null)
            {
                throw ExceptionBuilder.ArgumentNull("item");
            }
            
            // Passing this collection to itself throws AlreadyInCollection on the first item,
            // because ValidateArgs finds that item before the list is changed.
            foreach (RangeFill s in item)
            {
                Add (s);
            }
        }

        
        /// <summary>
        /// Clear()
        /// </summary>
        public void Clear()
        {   
            // keep a copy of the removed items so that a remove notification
            // can be fired for each of them after the list has been cleared
            RangeFill[] removedFills = new RangeFill[list.Count];
            // The items are copied out before clearing, so handlers run against an empty list yet
            // still receive every removed item.
            list.CopyTo(removedFills);
            
            list.Clear();           
            
            // fire event notification
            foreach(object obj in removedFills)
            {
                // One Remove event per former item, in the original order. Clearing an empty
                // collection fires nothing.
                OnCollectionChanged(new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Remove, obj));
            }
        }

        /// <summary>
        /// Contains(item)
        /// </summary>
        public bool Contains (RangeFill item)
        {
            return list.Contains (item);
        }
        
        bool System.Collections.IList.Contains(object item)
        {
            // Unlike many IList implementations, a null or wrongly typed argument throws here
            // instead of returning false.
            RangeFill val = item as RangeFill;
            if( null == val )
            {
                throw CreateTypedCollectionDoesNotSupportTypeException(item);
            }
            return Contains(val);
        }

        /// <summary>
        /// CopyTo(array, index)
        /// </summary>
        public void CopyTo (RangeFill[] array, int index)
        {
            list.CopyTo (array, index);
        }
        
        void System.Collections.ICollection.CopyTo(Array array, int index)
        {
            // The cast requires a RangeFill array, or an array of a type derived from it. Any
            // other array type throws InvalidCastException.
            CopyTo((RangeFill[])array, index);
        }
        
        /// <summary>
        /// CopyObjectTo(array)
        /// </summary>
        public void CopyObjectTo(Array array, int index)
        {            
            // The items are copied into a scratch RangeFill array of the destination's length,
            // starting at index. Each slot's Object, or null for an empty slot, is then written to
            // the same slot of array, so every destination entry is overwritten. Example: two
            // items, a destination of length 5, and index 1 yield null, obj0, obj1, null, null.
            // ArrayList.CopyTo throws when index plus Count exceeds the length.
            RangeFill[] src = new RangeFill[array.Length];
            this.CopyTo(src,index);
            
            for( int i =0; i < src.Length; i++)
            {
                if (src[i] ==null)
                {
                    array.SetValue (null, i);
                }
                else
                {
                    array.SetValue(src[i].Object, i);
                }
            }
        }       

        
        /// <summary>
        /// this[index] <== item
        /// </summary>
        public int IndexOf (RangeFill item)
        {
            // Returns -1 when the item is absent. Matching uses ArrayList's Equals-based search.
            return list.IndexOf (item);
        }
        
        int System.Collections.IList.IndexOf(object item)
        {
            RangeFill val = item as RangeFill;
            if( null == val )
            {
                throw CreateTypedCollectionDoesNotSupportTypeException(item);
            }
            return IndexOf(val);
        }

        /// <summary>
        /// Insert(index, item)
        /// </summary>
        public void Insert (int index, RangeFill item)
        {
            this.ValidateArgs(item);
            // ArrayList accepts indexes 0 through Count, where Count appends. Any other index
            // throws ArgumentOutOfRangeException, and that happens after validation has already
            // passed.
            list.Insert (index, item);            
            OnCollectionChanged(new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Add, item));
        }
        
        void System.Collections.IList.Insert(int index, object item)
        {
            RangeFill val = item as RangeFill;
            if( null == val )
            {
                throw CreateTypedCollectionDoesNotSupportTypeException(item);
            }
            Insert(index, val);
        }

        
        /// <summary>
        /// IsSynchronized
        /// </summary>
        public bool IsSynchronized
        {
            get 
            { 
                return list.IsSynchronized; 
            }
        }
        
        /// <summary>
        /// IsFixedSize
        /// </summary>
        public bool IsFixedSize
        {
            get 
            { 
                return list.IsFixedSize; 
            }
        }
        
        /// <summary>
        /// IsReadOnly
        /// </summary>
        public bool IsReadOnly
        {
            get 
            { 
                return list.IsReadOnly; 
            }
        }
        
        /// <summary>
        /// SyncRoot
        /// </summary>
        public Object SyncRoot
        {
            get 
            {
                return list.SyncRoot; 
            }
        }      
        
        /// <summary>
        /// GetEnumerator (of array)
        /// </summary>
        public IEnumerator GetEnumerator ()
        {
            // Yields the RangeFill items themselves. Changing the collection while enumerating
            // makes the ArrayList enumerator throw on its next step.
            return list.GetEnumerator ();
        }
        
        /// <summary>
        /// GetEnumerator (of object array)
        /// </summary>
        public IEnumerator GetObjectEnumerator ()
        {
            // Wraps the list enumerator so that each step yields the item's Object instead of the
            // RangeFill.
            return new ObjectEnumerator (list.GetEnumerator ());
        }
               
        /// <summary>
        /// Remove(item)
        /// </summary>
        public void Remove (RangeFill item)
        {
            // Removing an item that is not in the collection is silent and raises no event.
            int i = IndexOf(item);
            if (i >= 0)
            {
                RemoveAt(i);
            }          
         }
        
        void System.Collections.IList.Remove(object item)
        {
            RangeFill val = item as RangeFill;
            if( null == val )
            {
                throw CreateTypedCollectionDoesNotSupportTypeException(item);
            }
            Remove(val);
        }
        
        /// <summary>
        /// RemoveAt(index)
        /// </summary>
        public void RemoveAt (int index)
        {
            // The item is read before removal so the Remove event can carry it. An invalid index
            // throws here, before anything changes.
            Object item = list[index];
            
            list.RemoveAt (index);
            
            OnCollectionChanged(new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Remove, item));
        }
         
        /// <summary>
        /// Count
        /// </summary>
        public int Count
        {
            get
            {
                return list.Count;
            }
        }
        
        /// <summary>
        /// CollectionChanged with a lock to ensure that we do not register/unregister
        /// while the event is firing
        /// </summary>
        public event System.ComponentModel.CollectionChangeEventHandler CollectionChanged
        {
            add
            {
                // The lock on the instance serializes adding and removing handlers with the
                // snapshot taken in OnCollectionChanged.
                lock (this)
                {
                    collectionChanged += value;
                }
            }
            remove
            {
                lock (this)
                {
                    collectionChanged -= value;
                }
            }
        }

        /// <summary>
        /// Protected method to raise collection change event.
        /// </summary>
        protected void OnCollectionChanged(System.ComponentModel.CollectionChangeEventArgs e)
        {
            System.ComponentModel.CollectionChangeEventHandler handler;
            lock (this)
            {
                // The handler list is copied under the lock and invoked outside it. A handler may
                // therefore add or remove handlers without deadlocking, and the current event
                // still goes to the handlers present at the snapshot.
                handler = collectionChanged;
            }
            if (handler != null)
            {
                handler(this, e);
            }
        }
        
        /// <summary>
        /// Private helper enumerator that returns the object of each item
        /// </summary>
        private class ObjectEnumerator : IEnumerator
        {
            private IEnumerator enumerator;

            public ObjectEnumerator(IEnumerator enumerator)
            {
                this.enumerator = enumerator;
            }

            public Object Current 
            { 
                get 
                {                                            
                   // Casts the underlying item and returns its Object. Before the first MoveNext,
                   // or after the end, the wrapped enumerator's Current throws.
                   return ((RangeFill)enumerator.Current).Object;                 
                }
            }
                        
            public bool MoveNext()
            {
                return enumerator.MoveNext();
            }
        
            public void Reset()
            {
                enumerator.Reset();
            }
        }
        
        /// <summary>
        /// Create an exception with a friendly error message for an unsupported item type.
        /// </summary>
        static private Exception CreateTypedCollectionDoesNotSupportTypeException(object obj)
        {        
            return ExceptionBuilder.TypedCollectionDoesNotSupportType(typeof(RangeFill), obj);
        }
        
        /// <summary>
        /// Protected helper method to validate arguments to our internal list
        /// </summary>
        protected void ValidateArgs(RangeFill item)
        {
            if (item == null)
            {
                // Null is rejected first, so the membership and owner checks below can safely read
                // the item.
                throw ExceptionBuilder.CollectionArgumentNull();
            }
            
            // The duplicate check uses IndexOf, so adding an item that already sits anywhere in
            // the list throws AlreadyInCollection.
            int index = IndexOf(item);
            if ((index >= 0) && (index < Count))
            {                
                throw ExceptionBuilder.AlreadyInCollection(item.Object);
            }
            
            // An item that already has an owner cannot be added
            if (item.Owner != null)
            {
                throw ExceptionBuilder.AlreadyOwned(item.Object);
            }
        }               

        /// <summary>
        /// String conversion for debugging purpose
        /// </summary>
        public override string ToString()
        {
            // GetType().Name reports the runtime type, so a derived collection shows its own name,
            // for example "RangeFillCollection: Count=3".
            return String.Format(CultureInfo.CurrentCulture,"{0}: Count={1}",
                                 GetType().Name,
                                 Count);
        }
    }

}
