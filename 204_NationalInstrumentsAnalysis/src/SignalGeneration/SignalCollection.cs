using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security.Permissions;

using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.SignalGeneration
{
    /// <summary>
    /// Represents a collection of signal objects.
    /// </summary>
    [DebuggerDisplay("\\{Count={Count}}")]
   [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
   public class SignalCollection : IList
   {
      /// <summary>
      /// Backing store for the signals. Only ISignal values or null can reach it, because every
      /// untyped IList entry point rejects other types.
      /// </summary>
      ArrayList m_arraylist;

      /// <summary>
      /// Initializes a new instance of the SignalCollection class
      /// that is empty and has the default initial capacity.
      /// </summary>
      public SignalCollection()
      {
         m_arraylist = new ArrayList();
      }
      /// <summary>
      /// Initializes a new instance of the SignalCollection class
      /// </summary>
      /// <param name="item">The SignalCollection whose elements are copied to the new collection. </param>
      /// <exception cref="ArgumentNullException"><paramref name="item"/> is a null reference (Nothing in Visual Basic).</exception>
      public SignalCollection(SignalCollection item)
         : this()
      {
         // A null source is rejected before any element is copied, so no partial collection is
         // ever built.
         if (item == null)
            throw ExceptionBuilderBase.ArgumentNull("item");
         // AddRange raises a single Reset notification for the whole copy rather than one per
         // item.
         AddRange(item);
      }
      /// <summary>
      /// Initializes a new instance of the SignalCollection class
      /// </summary>
      /// <param name="item">The array of signals to be copied to the new collection. </param>
      /// <exception cref="ArgumentNullException"><paramref name="item"/> is a null reference (Nothing in Visual Basic).</exception>
      public SignalCollection(params ISignal[] item)
         : this()
      {
         // A params call with no arguments passes an empty array, not null, and gives an empty
         // collection.
         if (item == null)
            throw ExceptionBuilderBase.ArgumentNull("item");
         AddRange(item);
      }

      /// <summary>
      /// Returns a <see cref="String"/> that represents the current instance.
      /// </summary>
      public override string ToString()
      {
          return String.Format(CultureInfo.InvariantCulture, "{0}: Count={1}", GetType().Name, Count);
      }

      #region " IList Members "

      /// <summary>
      /// Gets or sets the signal at the specified index.
      /// </summary>
      /// <param name="index">Index to access</param>
      /// <returns>The signal in question.</returns>
      /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is less than zero.</exception>
      /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is equal to or greater than <see cref="Count"/>.</exception>
      public ISignal this[int index]
      {
         get
         {
            return (ISignal)m_arraylist[index];
         }
         set
         {
            // ArrayList throws for an index outside 0..Count-1 before the notification below, so
            // listeners only hear of assignments that took place.
            m_arraylist[index] = value;
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
         }
      }

      object IList.this[int index]
      {
         get
         {
            return m_arraylist[index];
         }
         set
         {
            // Null is not an ISignal, so assigning null through the untyped indexer throws, while
            // the typed indexer accepts it.
            if (!(value is ISignal))
               throw unsupported(value);
            m_arraylist[index] = value;
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
         }
      }

      /// <summary>
      /// Adds a <see cref="ISignal"/> to the collection
      /// </summary>
      /// <param name="item">the signal being added</param>
      /// <returns>The array index where the signal was added.</returns>
      public int Add(ISignal item)
      {
         // The index returned by ArrayList.Add is always the old Count, so the event reports the
         // slot just filled.
         int index = m_arraylist.Add(item);
         OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
         return index;
      }

      int IList.Add(object item)
      {
         // This type check keeps non-signal objects out of the list when callers use it as a plain
         // IList.
         if (!(item is ISignal))
            throw unsupported(item);
         int index = m_arraylist.Add(item);
         OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
         return index;
      }

      /// <summary>
      /// Adds a group of <see cref="ISignal"/> to the collection starting
      /// at the end of the all current signals stored in the collection.
      /// </summary>
      /// <param name="item">The array of signals to be added.</param>
      /// <exception cref="ArgumentNullException"><paramref name="item"/> is a null reference (Nothing in Visual Basic).</exception>
      public void AddRange(params ISignal[] item)
      {
         if (item == null)
            throw ExceptionBuilderBase.ArgumentNull("item");
         // Items are appended in array order, and duplicates and nulls are kept as given.
         foreach (ISignal signal in item)
         {
            m_arraylist.Add(signal);
         }
         // A single Reset is raised even when the array was empty and nothing changed.
         OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
      }

      /// <summary>
      /// Adds a group of <see cref="ISignal"/> to the collection starting
      /// at the end of the all current signals stored in the collection.
      /// </summary>
      /// <param name="item">The SignalCollection to be added.</param>
      /// <exception cref="ArgumentNullException"><paramref name="item"/> is a null reference (Nothing in Visual Basic).</exception>
      public void AddRange(SignalCollection item)
      {
         if (item == null)
            throw ExceptionBuilderBase.ArgumentNull("item");
         // Adding a collection to itself would modify it while it is being enumerated, and the
         // ArrayList enumerator then throws.
         foreach (ISignal signal in item)
         {
            m_arraylist.Add(signal);
         }
         OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
      }

      /// <summary>
      /// Removes all signals from the collection.
      /// </summary>
      public void Clear()
      {
         m_arraylist.Clear();
         // Reset with index 0 tells listeners to re-read the whole list.
         OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
      }

      /// <summary>
      /// Gets the number of signals contained in the collection.
      /// </summary>
      public int Count
      {
         get
         {
            return m_arraylist.Count;
         }
      }

      /// <summary>
      /// Determines whether a given signal is contained within the collection.
      /// </summary>
      /// <param name="item">The signal to be located.</param>
      /// <returns>true if signal found; false otherwise</returns>
      /// <remarks>
      /// The method attempts to locate exactly the given instance
      /// within the signal collection.
      /// </remarks>
      public bool Contains(ISignal item)
      {
         return m_arraylist.Contains(item);
      }

      bool IList.Contains(object item)
      {
         // Unlike the typed overload, the untyped lookup throws for null or a foreign type instead
         // of returning false.
         if (!(item is ISignal))
            throw unsupported(item);
         return m_arraylist.Contains(item);
      }

      /// <summary>
      /// Copies the entire collection to a compatible one-dimensional array, starting at the specified index of the target array.
      /// </summary>
      /// <param name="array">The one-dimensional Array that is the destination of the elements copied from collection. The array must have zero-based indexing. </param>
      /// <param name="index">The zero-based index in array at which copying begins. </param>
      /// <exception cref="ArgumentNullException"><paramref name="array"/> is a null reference (Nothing in Visual Basic).</exception>
      /// <exception cref="ArgumentOutOfRangeException">
      /// <para><paramref name="index"/> is less than zero.</para>
      /// <para>-or- </para>
      /// <para>arrayIndex is greater than array bounds.</para>
      /// </exception>
      /// <exception cref="ArgumentException">The number of elements in the SignalCollection is greater than the available space from index to the end of the destination array.</exception>
      public void CopyTo(ISignal[] array, int index)
      {
         m_arraylist.CopyTo(array, index);
      }

      void ICollection.CopyTo(Array array, int index)
      {
         m_arraylist.CopyTo(array, index);
      }

      /// <summary>
      /// Returns the index of the given instance within the collection.
      /// </summary>
      /// <param name="item">The signal to be located.</param>
      /// <returns>The zero-based index of the signal found; -1 otherwise</returns>
      public int IndexOf(ISignal item)
      {
         return m_arraylist.IndexOf(item);
      }

      int IList.IndexOf(object item)
      {
         if (!(item is ISignal))
            throw unsupported(item);
         // Lookup uses ArrayList equality, so an ISignal that overrides Equals may match a
         // different instance.
         return m_arraylist.IndexOf(item);
      }

      /// <summary>
      /// Inserts a signal into the collection at the specified index.
      /// </summary>
      /// <param name="index">The zero-based index where the signal should be located.</param>
      /// <param name="item">The signal to store.</param>
      /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is less than zero.</exception>
      /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is greater than <see cref="Count"/>.</exception>
      public void Insert(int index, ISignal item)
      {
         m_arraylist.Insert(index, item);
         // ItemAdded reports the insertion index; items at and after it have shifted up by one.
         OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
      }

      void IList.Insert(int index, object item)
      {
         if (!(item is ISignal))
            throw unsupported(item);
         m_arraylist.Insert(index, item);
         OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
      }

      bool ICollection.IsSynchronized
      {
         get
         {
            return m_arraylist.IsSynchronized;
         }
      }

      bool IList.IsFixedSize
      {
         get
         {
            return m_arraylist.IsFixedSize;
         }
      }

      bool IList.IsReadOnly
      {
         get
         {
            return m_arraylist.IsReadOnly;
         }
      }

      object ICollection.SyncRoot
      {
         get
         {
            return m_arraylist.SyncRoot;
         }
      }

      #endregion

      #region " IEnumerable Members "

      /// <summary>
      /// Returns the IEnumerator for the collection
      /// </summary>
      /// <returns>The IEnumerator for the collection</returns>
      public IEnumerator GetEnumerator()
      {
         // Enumeration goes through a wrapper so callers receive only an IEnumerator and never the
         // ArrayList itself.
         return new SignalEnumerator(m_arraylist);
      }

      /// <summary>
      /// This class only forwards to the ArrayList enumerator, so changing the list during
      /// enumeration makes MoveNext throw as ArrayList does.
      /// </summary>
      class SignalEnumerator : IEnumerator
      {
         IEnumerator wrapped;
         IEnumerable collection;

         public SignalEnumerator(IEnumerable collection)
         {
            this.collection = collection;
            this.wrapped = collection.GetEnumerator();
         }

         #region IEnumerator Members

         object IEnumerator.Current
         {
            get { return wrapped.Current; }
         }

         public bool MoveNext()
         {
            return wrapped.MoveNext();
         }

         public void Reset()
         {
            wrapped.Reset();
         }

         #endregion
      }

      #endregion

      #region " HelperRoutines "

      /// <summary>
      /// Removes the first occurrence of a specific signal from the collection.
      /// </summary>
      /// <param name="item">The signal to remove.</param>
      public void Remove(ISignal item)
      {
         // Only the first matching occurrence is removed. A missing signal is ignored without an
         // exception or a notification.
         int index = IndexOf(item);
         if (index >= 0)
         {
            RemoveAt(index);
         }
      }

      void IList.Remove(object item)
      {
         if (!(item is ISignal))
            throw unsupported(item);
         // This goes through the untyped IndexOf, so the same type check applies a second time.
         int index = ((IList)this).IndexOf(item);
         if (index >= 0)
         {
            RemoveAt(index);
         }
      }

      /// <summary>
      /// Removes a signal from the collection the specified index.
      /// </summary>
      /// <param name="index">The zero-based index of the signal to be removed. </param>
      /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is less than zero.</exception>
      /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is greater than <see cref="Count"/>.</exception>
      public void RemoveAt(int index)
      {
         m_arraylist.RemoveAt(index);
         // The event is raised after removal, so at that point the index refers to the item that
         // now follows the removed one.
         OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
      }

      /// <summary>
      /// Triggers the ListChanged event handler
      /// </summary>
      protected virtual void OnListChanged(ListChangedEventArgs e)
      {
      }

      #endregion

      #region " Private Members "

      /// <summary>
      /// The exception is returned rather than thrown so that callers can write "throw
      /// unsupported(x)". A null argument is reported as "(Unknown)".
      /// </summary>
      static Exception unsupported(object o)
      {
         return new NotSupportedException(String.Format(CultureInfo.InvariantCulture,
            "This collection does not support objects of type {0}.",
            (o == null) ? "(Unknown)" : o.GetType().Name));
      }

      #endregion

   }

}
