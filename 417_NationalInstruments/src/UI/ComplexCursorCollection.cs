/*
 * Maintains a typed list of ComplexCursor objects over a ControlElementCollection that stores each
 * cursor's Element. Reads cast the stored element's Object back to ComplexCursor, while writes
 * check for null and disposed cursors before passing Element down. The explicit IList members
 * convert their object argument with as and defer to the typed overloads, so null and wrong types
 * meet the same typed-collection exception. The collection field is the only state and may be
 * shared with another owner through the wrapping constructor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Security.Permissions;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

// Written new, from IntensityCursorCollection (the same collection of another sub-object): declared nowhere in the
// tree; the complex graph (Web Forms) hands it out.
namespace NationalInstruments.UI
{
	[ListBindable(false)]
	[DebuggerDisplay(@"\{Count={Count}}")]
    [Editor("NationalInstruments.UI.Internal.Design.ComplexCursorCollectionEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
	public class ComplexCursorCollection : IList
	{
		#region Private instance variables
		/// <summary>
		/// Stores cursor elements; conversion to and from ComplexCursor happens in each public
		/// member.
		/// </summary>
		private ControlElementCollection collection;
		#endregion

		#region Public Methods
		public ComplexCursorCollection()
		{
			this.collection = new ControlElementCollection();
		}

		public ComplexCursorCollection(ComplexCursor[] item)
			: this()
		{
			// Fails on a null array, or partway through on a null or disposed cursor, keeping the
			// cursors added before it.
			AddRange(item);
		}

		public ComplexCursorCollection(ComplexCursorCollection item)
			: this()
		{
			// Builds a separate element list holding the same cursors, so membership changes on
			// one list leave the other unchanged.
			AddRange(item);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[StrongNameIdentityPermissionAttribute(SecurityAction.InheritanceDemand, PublicKey="00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
		public ComplexCursorCollection(ControlElementCollection item)
		{
			// Shares, not copies, the given element collection.
			this.collection = item;
		}

		public override string ToString()
		{
			return String.Format(CultureInfo.CurrentCulture, "{0}: Count={1}", GetType().Name, Count);
		}
		#endregion

		#region instance accessors
		public ComplexCursor this[int index]
		{
			get
			{
				// The index is validated by the underlying collection; the cast relies on the
				// stored Object being a ComplexCursor.
				return (ComplexCursor)collection[index].Object;
			}
			set
			{
				// Both checks run before the slot is touched, so a rejected value leaves the old
				// cursor in place.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				if (value.IsDisposed)
				{
					throw ExceptionBuilder.CollectionCanNotTakeDisposedObjects(value);
				}
				collection[index] = value.Element;
			}
		}

		object IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				// Null and other types both end up in TypedItemException here.
				ComplexCursor complexCursor = value as ComplexCursor;
				if (complexCursor == null)
				{
					throw TypedItemException(value);
				}
				this[index] = complexCursor;
			}
		}
		#endregion

		#region Add
		public int Add(ComplexCursor item)
		{
			if (item == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("item");
			}
			if (item.IsDisposed)
			{
				throw ExceptionBuilder.CollectionCanNotTakeDisposedObjects(item);
			}
			// Hands back the position the underlying collection assigns to the new element.
			return collection.Add(item.Element);
		}

		int IList.Add(object item)
		{
			ComplexCursor complexCursor = item as ComplexCursor;
			if (complexCursor == null)
			{
				throw TypedItemException(item);
			}
			return Add(complexCursor);
		}
		#endregion

		#region AddRange
		public void AddRange(ComplexCursor[] item)
		{
			if (item == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("item");
			}
			foreach(ComplexCursor complexCursor in item)
			{
				Add(complexCursor);
			}
		}

		public void AddRange(ComplexCursorCollection item)
		{
			if (item == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("item");
			}
			// Adding a collection to itself enumerates it while it grows, so the outcome depends
			// on the underlying enumerator.
			foreach (ComplexCursor complexCursor in item)
			{
				Add(complexCursor);
			}
		}
		#endregion

		#region Clear
		public void Clear()
		{
			collection.Clear();
		}
		#endregion

		#region Count
		public int Count
		{
			get
			{
				return collection.Count;
			}
		}
		#endregion

		#region Contains
		public bool Contains(ComplexCursor item)
		{
			// Null is treated as not present instead of being rejected.
			if (item == null)
			{
				return false;
			}
			return collection.Contains(item.Element);
		}

		/// <summary>
		/// Stricter than the typed overload: a null argument throws.
		/// </summary>
		bool IList.Contains(object item)
		{
			ComplexCursor complexCursor = item as ComplexCursor;
			if (complexCursor == null)
			{
				throw TypedItemException(item);
			}
			return Contains(complexCursor);
		}
		#endregion

		#region CopyTo
		public void CopyTo(ComplexCursor[] array, int index)
		{
			// Casting this to ICollection makes the typed overload reuse the null, rank and
			// element-type checks of the explicit implementation.
			ICollection collection = this;
			collection.CopyTo(array, index);
		}

		void ICollection.CopyTo(Array array, int index)
		{
			if (array == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("array");
			}
			if (array.Rank != 1)
			{
				throw ExceptionBuilderBase.InvalidArgument("array", String.Format("{0} is not a one dimensional array.", "array"));
			}
			// The target's element type must accept a ComplexCursor, e.g. object[] passes and
			// string[] fails.
			if (!array.GetType().GetElementType().IsAssignableFrom(typeof(ComplexCursor)))
			{
				throw ExceptionBuilder.ArrayTypeMismatch("array");
			}
			// Index and capacity problems surface from CopyObjectTo.
			collection.CopyObjectTo(array, index);
		}
		#endregion

		#region IndexOf
		public int IndexOf(ComplexCursor item)
		{
			if (item == null)
			{
				// Null yields -1 without looking up an element.
				return -1;
			}
			return collection.IndexOf(item.Element);
		}

		int IList.IndexOf(object item)
		{
			ComplexCursor complexCursor = item as ComplexCursor;
			if (complexCursor == null)
			{
				throw TypedItemException(item);
			}
			return IndexOf(complexCursor);
		}
		#endregion

		#region Insert
		public void Insert(int index, ComplexCursor item)
		{
			if (item == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("item");
			}
			if (item.IsDisposed)
			{
				throw ExceptionBuilder.CollectionCanNotTakeDisposedObjects(item);
			}
			// Disposed cursors are refused before insertion; index checks belong to the underlying
			// collection.
			collection.Insert(index, item.Element);
		}

		void IList.Insert(int index, object item)
		{
			ComplexCursor complexCursor = item as ComplexCursor;
			if (complexCursor == null)
			{
				throw TypedItemException(item);
			}
			Insert(index, complexCursor);
		}
		#endregion

		#region IsSynchronized
		bool ICollection.IsSynchronized
		{
			get 
			{
				return IsSynchronized;
			}
		}

		/// <summary>
		/// Synchronization, fixed size, read-only state and SyncRoot all come straight from the
		/// wrapped element collection.
		/// </summary>
		protected bool IsSynchronized
		{
			get
			{
				return collection.IsSynchronized;
			}
		}
		#endregion

		#region IsFixedSize
		bool IList.IsFixedSize
		{
			get 
			{
				return IsFixedSize;
			}
		}

		protected bool IsFixedSize
		{
			get
			{
				return collection.IsFixedSize;
			}
		}
		#endregion

		#region IsReadOnly
		bool IList.IsReadOnly
		{
			get
			{
				return IsReadOnly;
			}
		}

		protected bool IsReadOnly
		{
			get 
			{
				return collection.IsReadOnly;
			}
		}
		#endregion

		#region SyncRoot
		object ICollection.SyncRoot
		{
			get 
			{
				return SyncRoot;
			}
		}

		protected object SyncRoot
		{
			get
			{
				return collection.SyncRoot;
			}
		}
		#endregion

		#region GetEnumerator
		public IEnumerator GetEnumerator()
		{
			// Yields cursor objects rather than elements, which the foreach casts in AddRange
			// need.
			return collection.GetObjectEnumerator();
		}
		#endregion

		#region Remove
		public void Remove(ComplexCursor item)
		{
			// Null cursors are ignored; anything else is passed to the underlying Remove.
			if (item != null)
			{
				collection.Remove(item.Element);
			}
		}

		void IList.Remove(object item)
		{
			ComplexCursor complexCursor = item as ComplexCursor;
			if (complexCursor == null)
			{
				throw TypedItemException(item);
			}
			Remove(complexCursor);
		}
		#endregion

		#region RemoveAt
		public void RemoveAt(int index)
		{
			collection.RemoveAt(index);
		}

        private static Exception TypedItemException(object item)
        {
			// Shared by every IList member given a null or non-ComplexCursor argument.
			return ExceptionBuilderBase.TypedCollectionDoesNotSupportType(typeof(ComplexCursor), item);
		}
		#endregion
	}
}
