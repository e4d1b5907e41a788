using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Represents a collection of <see cref="ColumnDescriptor"/> objects.
    /// </summary>
    public class ColumnDescriptorCollection
        : PropertyDescriptorCollection, IEnumerable<ColumnDescriptor>, INotifyCollectionChanged
    {
        /// <summary>
        /// Gets or sets a value indicating whether notifications should be suspended until this property is set to `False`.
        /// </summary>
        public bool SuppressNotifications { get; set; }

        /// <summary>
        /// Initializes a new instance of <see cref="ColumnDescriptorCollection"/>.
        /// </summary>
        public ColumnDescriptorCollection()
            :base(Array.Empty<PropertyDescriptor>())
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="ColumnDescriptorCollection"/> holding the given descriptors.
        /// </summary>
        /// <param name="columns">The descriptors, in order.</param>
        public ColumnDescriptorCollection(PropertyDescriptor[] columns)
            : base(columns)
        {
        }

        /// <summary>
        /// Appends a given column descriptor.
        /// </summary>
        /// <param name="propertyDescriptor">The descriptor to append.</param>
        /// <returns>The index of the added descriptor.</returns>
        public new int Add(PropertyDescriptor propertyDescriptor)
        {
            // The event does not carry the index returned here.
            var index = base.Add(propertyDescriptor);
            if (!SuppressNotifications)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, propertyDescriptor));
            }
            return index;
        }

        /// <summary>
        /// Inserts the specified property descriptor for the specified property into the collection at the specified index.
        /// </summary>
        /// <param name="propertyDescriptor">The column to insert.</param>
        public new void Insert(int index, PropertyDescriptor propertyDescriptor)
        {
            // Unlike Add, the event carries the insert index.
            base.Insert(index, propertyDescriptor);
            if (!SuppressNotifications)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, propertyDescriptor, index));
            }
        }

        /// <summary>
        /// Removes the specified property descriptor from the collection.
        /// </summary>
        /// <param name="propertyDescriptor">The column to remove.</param>
        public new void Remove(PropertyDescriptor propertyDescriptor)
        {
            // This is checked before removal so that removing a descriptor that is not present
            // raises no event.
            var notify = !SuppressNotifications && Contains(propertyDescriptor);
            base.Remove(propertyDescriptor);
            if (notify)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, propertyDescriptor));
            }
        }

        /// <summary>
        /// Removes the property descriptor at the specified index.
        /// </summary>
        /// <param name="index">The index of the column to remove.</param>
        public new void RemoveAt(int index)
        {
            // The descriptor is captured before removal because the event must report it and it
            // can no longer be read by index afterwards.
            PropertyDescriptor removed = null;
            if (!SuppressNotifications)
            {
                removed = this[index];
            }

            base.RemoveAt(index);
            if (!SuppressNotifications)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed, index));
            }
        }

        /// <summary>
        /// Removes all property descriptors from this collection.
        /// </summary>
        public new void Clear()
        {
            base.Clear();
            if (!SuppressNotifications)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// Moves the column at <paramref name="oldIndex"/> to <paramref name="newIndex"/>.
        /// </summary>
        /// <param name="oldIndex">Index of the column to move.</param>
        /// <param name="newIndex">Index of the new position of the column.</param>
        public void Move(int oldIndex, int newIndex)
        {
            // The base methods are used so that no Remove and Add events are raised, only the
            // single Move. newIndex is counted after the column has been taken out.
            var columnToMove = this[oldIndex];
            base.RemoveAt(oldIndex);
            base.Insert(newIndex, columnToMove);
            if (!SuppressNotifications)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move,
                    columnToMove, newIndex, oldIndex));
            }
        }

        /// <summary>
        /// Adds new descriptors to this collection.
        /// </summary>
        /// <param name="columnsToAdd">List of columns to add.</param>
        public void AddItems(IReadOnlyList<ColumnDescriptor> columnsToAdd)
        {
            // Per-item events are suppressed and replaced by one Add event carrying the whole
            // list. An empty list raises nothing.
            if (columnsToAdd.Any())
            {
                var wasSuppressed = SuppressNotifications;
                SuppressNotifications = true;
                columnsToAdd.ForEach(sd => Add(sd));
                SuppressNotifications = wasSuppressed;
                if (!wasSuppressed)
                {
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
                        (IList)columnsToAdd));
                }
            }
        }

        /// <summary>
        /// Adds new columns to this collection. The columns are sorted to match their weight.
        /// </summary>
        /// <param name="columnsToAdd">List of columns to insert.</param>
        public void AddWeightedItems(IReadOnlyList<ColumnDescriptor> columnsToAdd)
        {
            // Each column is inserted at its position in the weight-ordered union of the existing
            // and new columns. OrderBy is stable, so a new column follows existing columns of
            // equal weight. Insertion is in ascending weight so each index is within range. For
            // example, existing weights 1 and 5 plus new 7 and 3 give inserts of 3 at index 1,
            // then 7 at index 3. One Insert event is raised per column.
            if (columnsToAdd.Any())
            {
                var sortCollection = this.ToList();
                sortCollection.AddRange(columnsToAdd);
                var orderedSortCollection = sortCollection.OrderBy(c => c.Column.Weight);
                foreach (var columnToAdd in columnsToAdd.OrderBy(c => c.Column.Weight))
                {
                    var index = orderedSortCollection.IndexOf(columnToAdd);
                    Insert(index, columnToAdd);
                }
            }
        }

        /// <summary>
        /// Removes given columns from this collection.
        /// </summary>
        /// <param name="columnsToRemove">List of columns to remove.</param>
        public void RemoveItems(IReadOnlyList<ColumnDescriptor> columnsToRemove)
        {
            // Only descriptors actually present are reported in the event.
            var actualRemovedItems = columnsToRemove.Where(Contains).ToList();
            if (actualRemovedItems.Any())
            {
                var wasSuppressed = SuppressNotifications;
                SuppressNotifications = true;
                columnsToRemove.ForEach(Remove);
                SuppressNotifications = wasSuppressed;
                if (!wasSuppressed)
                {
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove,
                        (IList)actualRemovedItems));
                }
            }
        }

        /// <summary>
        /// Removes all items matching the given predicate from this collection.
        /// </summary>
        /// <param name="removePredicate">The predicate to use for removing items.</param>
        public void RemoveItems(Predicate<ColumnDescriptor> removePredicate)
        {
            // The matches are materialized before any removal so the collection is not changed
            // while it is being enumerated.
            var actualRemovedItems = this.Where(sd => removePredicate(sd)).ToList();
            if (actualRemovedItems.Any())
            {
                var wasSuppressed = SuppressNotifications;
                SuppressNotifications = true;
                actualRemovedItems.ForEach(Remove);
                SuppressNotifications = wasSuppressed;
                if (!wasSuppressed)
                {
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove,
                        (IList)actualRemovedItems));
                }
            }
        }

        /// <summary>
        /// Gets the data column at the specified index.
        /// </summary>
        public IDataColumn GetDataColumnAt(int index)
        {
            IDataColumn column = null;
            // Returns null when the entry is a plain PropertyDescriptor.
            if (this[index] is ColumnDescriptor sortPropertyDescriptor)
            {
                column = sortPropertyDescriptor.Column;
            }
            return column;
        }

        /// <summary>
        /// Gets an enumerator for the enumerable object.
        /// </summary>
        public IEnumerator<ColumnDescriptor> GetEnumerator()
        {
            for (var i = 0; i < Count; i++)
            {
                // A plain PropertyDescriptor stored through Add throws InvalidCastException here.
                // Count is read on each step, so the enumeration follows the live collection.
                yield return (ColumnDescriptor) this[i];
            }
        }

        /// <summary>
        /// Occurs when the collection changes.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Raises the <see cref="CollectionChanged"/> event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }
    }
}
