using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Security.Permissions;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

// Written new, from XAxisCollection (the same collection of another sub-object): declared nowhere in the tree;
// the graph interfaces and the controls hand these out.
namespace NationalInstruments.UI
{
	/// <summary>
	/// A collection of <see cref="ColorScale"/> objects.
	/// </summary>
	[ListBindable(false)]
	[DebuggerDisplay(@"\{Count={Count}}")]
    [Editor("NationalInstruments.UI.Internal.Design.ColorScaleCollectionEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
	public class ColorScaleCollection : IList
	{
		#region Private instance variables
		/// <summary>
		/// Either newly created or handed over by the wrapping constructor. Public members convert
		/// between ColorScale and its Element.
		/// </summary>
		private ControlElementCollection collection;
		#endregion

		#region Public Methods
		/// <summary>
		/// Constructs an instance of the <see cref="ColorScaleCollection"/> class.
		/// </summary>
		public ColorScaleCollection()
		{
			this.collection = new ControlElementCollection();
		}

		/// <summary>
		/// Constructs an instance of the <see cref="ColorScaleCollection"/> class with the specified items.
		/// </summary>
		/// <param name="item">An array of <see cref="ColorScale"/> objects.</param>
		public ColorScaleCollection(ColorScale[] item)
			: this()
		{
			AddRange(item);
		}

		/// <summary>
		/// Constructs an instance of the <see cref="ColorScaleCollection"/> class with
		/// the specified collection of <see cref="ColorScale"/> objects.
		/// </summary>
		/// <param name="item">A collection of <see cref="ColorScale"/> objects.</param>
		public ColorScaleCollection(ColorScaleCollection item)
			: this()
		{
			AddRange(item);
		}

		/// <summary>
		/// Constructs an instance of the <see cref="ColorScaleCollection"/> class that
		/// wraps an existing <see cref="ControlElementCollection"/>.
		/// </summary>
		/// <param name="item">A collection of <see cref="ControlElement"/> objects.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[StrongNameIdentityPermissionAttribute(SecurityAction.InheritanceDemand, PublicKey="00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
		public ColorScaleCollection(ControlElementCollection item)
		{
			// The given collection is wrapped, not copied, so the two objects share contents.
			this.collection = item;
		}

		/// <summary>
		/// Returns the formatted contents of the collection in string form.
		/// </summary>
		public override string ToString()
		{
			return String.Format(CultureInfo.CurrentCulture, "{0}: Count={1}", GetType().Name, Count);
		}
		#endregion

		#region instance accessors
		/// <summary>
		/// Returns or sets the <see cref="ColorScale"/> at the specified location.
		/// </summary>
		/// <param name="index">The location within the collection.</param>
		public ColorScale this[int index]
		{
			get
			{
				return (ColorScale)collection[index].Object;
			}
			set
			{
				// Null and disposed axes are rejected before the element in the slot is replaced.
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
				// Null and non-ColorScale values both produce the typed-collection exception.
				ColorScale colorScale = value as ColorScale;
				if (colorScale == null)
				{
					throw TypedItemException(value);
				}
				this[index] = colorScale;
			}
		}
		#endregion

		#region Add
		/// <summary>
		/// Adds a <see cref="ColorScale"/> to the collection.
		/// </summary>
		/// <param name="item">The <see cref="ColorScale"/> to add to the collection.</param>
		public int Add(ColorScale item)
		{
			if (item == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("item");
			}
			if (item.IsDisposed)
			{
				throw ExceptionBuilder.CollectionCanNotTakeDisposedObjects(item);
			}
			// Returns the index that the underlying collection reports for the new element.
			return collection.Add(item.Element);
		}

		int IList.Add(object item)
		{
			ColorScale colorScale = item as ColorScale;
			if (colorScale == null)
			{
				throw TypedItemException(item);
			}
			return Add(colorScale);
		}
		#endregion

		#region AddRange
		/// <summary>
		/// Adds an array of <see cref="ColorScale"/> objects
		/// to the collection.
		/// </summary>
		/// <param name="item">An array of <see cref="ColorScale"/> objects.</param>
		public void AddRange(ColorScale[] item)
		{
			if (item == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("item");
			}
			// A null entry throws partway through, and the axes added before it are kept.
			foreach(ColorScale colorScale in item)
			{
				Add(colorScale);
			}
		}

		/// <summary>
		/// Adds an existing <see cref="ColorScaleCollection"/>
		/// to this collection.
		/// </summary>
		/// <param name="item">A <see cref="ColorScaleCollection"/>.</param>
		public void AddRange(ColorScaleCollection item)
		{
			if (item == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("item");
			}
			// Passing this collection to itself enumerates it while it grows, and the result
			// depends on the underlying enumerator.
			foreach (ColorScale colorScale in item)
			{
				Add(colorScale);
			}
		}
		#endregion

		#region Clear
		/// <summary>
		/// Clears all <see cref="ColorScale"/> objects from the collection.
		/// </summary>
		public void Clear()
		{
			collection.Clear();
		}
		#endregion

		#region Count
		/// <summary>
		/// Returns the number of <see cref="ColorScale"/> objects currently in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return collection.Count;
			}
		}
		#endregion

		#region Contains
		/// <summary>
		/// Returns an indication if the specified <see cref="ColorScale"/>
		/// is contained in the collection.
		/// </summary>
		/// <param name="item">The <see cref="ColorScale"/> to test.</param>
		public bool Contains(ColorScale item)
		{
			// Null returns false rather than throwing.
			if (item == null)
			{
				return false;
			}
			return collection.Contains(item.Element);
		}

		/// <summary>
		/// The IList path throws for null, unlike the typed overload.
		/// </summary>
		bool IList.Contains(object item)
		{
			ColorScale colorScale = item as ColorScale;
			if (colorScale == null)
			{
				throw TypedItemException(item);
			}
			return Contains(colorScale);
		}
		#endregion

		#region CopyTo
		/// <exclude/>
		public void CopyTo(ColorScale[] array, int index)
		{
			// Shares the checks made in the ICollection implementation.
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
			// Accepts arrays whose element type can hold an ColorScale, such as object[].
			if (!array.GetType().GetElementType().IsAssignableFrom(typeof(ColorScale)))
			{
				throw ExceptionBuilder.ArrayTypeMismatch("array");
			}
			// Index and capacity checks are left to CopyObjectTo.
			collection.CopyObjectTo(array, index);
		}
		#endregion

		#region IndexOf
		/// <summary>
		/// Searches for the specified <see cref="ColorScale"/> and 
		/// returns the zero-based index of the first occurrence within the collection.
		/// </summary>
		/// <param name="item">The <see cref="ColorScale"/> to locate in the collection.</param>
		public int IndexOf(ColorScale item)
		{
			if (item == null)
			{
				// Null gives -1 and never reaches the element lookup.
				return -1;
			}
			return collection.IndexOf(item.Element);
		}

		int IList.IndexOf(object item)
		{
			ColorScale colorScale = item as ColorScale;
			if (colorScale == null)
			{
				throw TypedItemException(item);
			}
			return IndexOf(colorScale);
		}
		#endregion

		#region Insert
		/// <summary>
		/// Inserts a <see cref="ColorScale"/> into the collection
		/// at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index where the <see cref="ColorScale"/> should be inserted.</param>
		/// <param name="item">The <see cref="ColorScale"/> to insert into the collection.</param>
		public void Insert(int index, ColorScale item)
		{
			if (item == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("item");
			}
			if (item.IsDisposed)
			{
				throw ExceptionBuilder.CollectionCanNotTakeDisposedObjects(item);
			}
			// Index validity is left to the underlying collection.
			collection.Insert(index, item.Element);
		}

		void IList.Insert(int index, object item)
		{
			ColorScale colorScale = item as ColorScale;
			if (colorScale == null)
			{
				throw TypedItemException(item);
			}
			Insert(index, colorScale);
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

		/// <exclude/>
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

		/// <exclude/>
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

		/// <exclude/>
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

		/// <exclude/>
		protected object SyncRoot
		{
			get
			{
				return collection.SyncRoot;
			}
		}
		#endregion

		#region GetEnumerator
		/// <summary>
		/// Returns an enumerator that can iterate through the collection's <see cref="ColorScale"/> objects.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			// Yields ColorScale objects, which AddRange relies on.
			return collection.GetObjectEnumerator();
		}
		#endregion

		#region Remove
		/// <summary>
		/// Removes the first occurrence of a specific <see cref="ColorScale"/>
		/// from the collection.
		/// </summary>
		/// <param name="item">The <see cref="ColorScale"/> to remove from the collection.</param>
		public void Remove(ColorScale item)
		{
			// Null or absent axes are ignored.
			if (item != null)
			{
				collection.Remove(item.Element);
			}
		}

		void IList.Remove(object item)
		{
			ColorScale colorScale = item as ColorScale;
			if (colorScale == null)
			{
				throw TypedItemException(item);
			}
			Remove(colorScale);
		}
		#endregion

		#region RemoveAt
		/// <exclude/>
		public void RemoveAt(int index)
		{
			collection.RemoveAt(index);
		}

        /// <summary>
        /// Shared by every IList member that receives an object of the wrong type.
        /// </summary>
        private static Exception TypedItemException(object item)
        {
			return ExceptionBuilderBase.TypedCollectionDoesNotSupportType(typeof(ColorScale), item);
		}
		#endregion
	}
}
