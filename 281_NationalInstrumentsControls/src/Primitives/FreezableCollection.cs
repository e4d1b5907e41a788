using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A collection that is only modifiable when unfrozen and
    /// propagates change notifications from its children, and has additional
    /// support for allowing the parent control to "freeze" their children.
    /// </summary>
    /// <typeparam name="T">The element type</typeparam>
    public class FreezableCollection<T> : Collection<T>, IFreezable where T : DependencyObject
    {
        #region Freezable Pattern
        /// <summary>
        /// Set only by Freeze and never cleared, so once frozen the collection stays frozen for its
        /// lifetime.
        /// </summary>
        private bool _privateBackingFieldForProperty_IsFrozen;
        
        /// <summary>
        /// Gets a value indicating whether this collection is frozen.
        /// </summary>
        /// <returns>
        /// True if this collection is frozen, false otherwise.
        /// </returns>
        public bool IsFrozen
        {
            get { return _privateBackingFieldForProperty_IsFrozen; }
        }

        private EventHandler _privateBackingFieldForEvent_SubpropertyChanged;
        
        event EventHandler IFreezable.SubpropertyChanged
        {
            add
            {
                // While frozen, subscriptions and unsubscriptions are silently ignored rather than
                // throwing, so a handler added after freezing never fires.
                if (!IsFrozen)
                {
                    _privateBackingFieldForEvent_SubpropertyChanged += value;
                }
            }
            remove
            {
                // A handler still attached at Freeze time is dropped by Freeze itself, so skipping
                // removal here loses nothing.
                if (!IsFrozen)
                {
                    _privateBackingFieldForEvent_SubpropertyChanged -= value;
                }
            }
        }

        /// <summary>
        /// Freezes the current collection.
        /// </summary>
        public void Freeze()
        {
            if (!IsFrozen)
            {
                // Subclass properties are frozen first, while the handler list is still live, so
                // any change they report during freezing still reaches listeners.
                FreezeProperties();
                // Clearing the handlers releases every listener, so a frozen collection keeps no
                // subscriber alive and raises no further notifications.
                _privateBackingFieldForEvent_SubpropertyChanged = null;
                _privateBackingFieldForProperty_IsFrozen = true;
            }
        }

        /// <summary>
        /// Freezes the current collection's properties in a subclass-defined manner.
        /// </summary>
        /// <remarks>
        /// Override this method to freeze your freezable dependency properties and sub-objects.
        /// </remarks>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Implemented as part of SL Freezable pattern.")]
        protected virtual void FreezeProperties()
        {
        }

        /// <summary>
        /// Fires the SubpropertyChanged event.
        /// </summary>
        /// <remarks>
        /// Call this function to trigger the SubpropertyChanged event from a derived class.
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Supports the SubpropertyChanged event.")]
        protected void OnSubpropertyChanged()
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the check and the call cannot cause a null invocation.
            EventHandler handler = _privateBackingFieldForEvent_SubpropertyChanged;
            if (!ReferenceEquals(handler, null))
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Initializes an empty collection and backs it using a new instance of List.
        /// </summary>
        public FreezableCollection()
        {
        }

        /// <summary>
        /// Stops listening to SubpropertyChanged event of the items and then removes all of the items from the Collection.
        /// </summary>
        /// <exception cref="InvalidOperationException">If the collection is frozen.</exception>
        protected override void ClearItems()
        {
            // Checked before any handler is detached, so a frozen collection is left fully wired
            // when the call throws.
            GuardNotFrozen();
            // Can't use foreach since changing the collection in the event violates the enumerator.
            for (int i = 0; i < Count; ++i)
            {
                // Items are detached before base.ClearItems empties the list; in the other order
                // there would be nothing left to walk and the handlers would keep the items
                // reporting into this collection.
                this[i].SafeSubpropertyChanged(ItemSubpropertyChanged, false);
            }
            base.ClearItems();
            // Listeners are told only after the contents have changed, so a handler reading the
            // collection sees the new state.
            OnSubpropertyChanged();
        }

        /// <summary>
        /// Inserts an item at a particular index and subscribes to its SubpropertyChanged event.
        /// </summary>
        /// <param name="index">The index at which to insert the item.</param>
        /// <param name="item">The item to insert.</param>
        /// <exception cref="ArgumentNullException">If item is null.</exception>
        /// <exception cref="InvalidOperationException">If this collection is frozen.</exception>
        protected override void InsertItem(int index, T item)
        {
            GuardNotNullAndNotFrozen(item);
            // Subscribing before the insert means a failure to subscribe leaves the item out of
            // the list, so every stored item always has a live handler.
            item.SafeSubpropertyChanged(ItemSubpropertyChanged, true);
            base.InsertItem(index, item);
            OnSubpropertyChanged();
        }

        /// <summary>
        /// Removes an item at a given index and stops listening to its SubpropertyChanged event.
        /// </summary>
        /// <param name="index">The index at which to remove the item.</param>
        /// <exception cref="InvalidOperationException">If this collection is frozen.</exception>
        protected override void RemoveItem(int index)
        {
            GuardNotFrozen();
            // The outgoing item is read by index while it is still present; after base.RemoveItem
            // that index refers to a different element.
            this[index].SafeSubpropertyChanged(ItemSubpropertyChanged, false);
            base.RemoveItem(index);
            OnSubpropertyChanged();
        }

        /// <summary>
        /// Sets a value into a particular index after release the SubpropertyChanged handler from the
        /// old item and adding a SubpropertyChanged handler to the new item.
        /// </summary>
        /// <param name="index">The index at which to set the new item.</param>
        /// <param name="item">The item to set at the index.</param>
        /// <exception cref="ArgumentNullException">If item is null.</exception>
        /// <exception cref="InvalidOperationException">If this collection is frozen.</exception>
        protected override void SetItem(int index, T item)
        {
            GuardNotNullAndNotFrozen(item);
            // The old item is detached before the new one is attached, so replacing an item with
            // itself ends with exactly one handler rather than none.
            this[index].SafeSubpropertyChanged(ItemSubpropertyChanged, false);
            item.SafeSubpropertyChanged(ItemSubpropertyChanged, true);
            base.SetItem(index, item);
            OnSubpropertyChanged();
        }

        /// <summary>
        /// Any change inside a child is reported as a change of the whole collection, with this
        /// collection as sender.
        /// </summary>
        private void ItemSubpropertyChanged(object sender, EventArgs e)
        {
            OnSubpropertyChanged();
        }

        private void GuardNotFrozen()
        {
            IsFrozen.GuardValue("IsFrozen").IsEqualTo(false, "Cannot change collection contents when frozen.");
        }

        private void GuardNotNullAndNotFrozen(T item)
        {
            // The frozen check runs first, so a null item added to a frozen collection reports the
            // frozen state rather than the null.
            GuardNotFrozen();
            item.GuardValue("item").NotNull();
        }
    }
}
