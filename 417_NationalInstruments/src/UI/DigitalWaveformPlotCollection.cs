/*
 * Presents a set of digital waveform plots as a typed IList, while the inner
 * ControlElementCollection stores only each plot's Element. Every write checks for null and for a
 * disposed plot before storing the plot's Element, and every read casts the stored element's
 * Object back to DigitalWaveformPlot. The IList members that take an object cast it with "as",
 * throw the typed-item exception when it is not a DigitalWaveformPlot, and then defer to the typed
 * member of the same name. A wrapper built over an existing element collection works on that
 * collection directly.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Security.Permissions;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

// Written new, from IntensityXAxisCollection (the same collection of another sub-object): declared nowhere in the
// tree; the digital waveform graph hands it out.
namespace NationalInstruments.UI
{
	[ListBindable(false)]
	[DebuggerDisplay(@"\{Count={Count}}")]
    [Editor("NationalInstruments.UI.Internal.Design.DigitalWaveformPlotCollectionEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
	public class DigitalWaveformPlotCollection : IList
	{
		#region Private instance variables
		/// <summary>
		/// Holds the plots' elements; all reads and changes of the plots go through it.
		/// </summary>
		private ControlElementCollection collection;
		#endregion

		#region Public Methods
		public DigitalWaveformPlotCollection()
		{
			// Starts with an empty element collection that only this wrapper refers to.
			this.collection = new ControlElementCollection();
		}

		/// <summary>
		/// Adds the array's plots in order; a null array, or a null or disposed plot in it, throws.
		/// </summary>
		public DigitalWaveformPlotCollection(DigitalWaveformPlot[] item)
			: this()
		{
			AddRange(item);
		}

		/// <summary>
		/// Adds the other collection's plots one at a time into this wrapper's own new element
		/// collection.
		/// </summary>
		public DigitalWaveformPlotCollection(DigitalWaveformPlotCollection item)
			: this()
		{
			AddRange(item);
		}

		/// <summary>
		/// Uses the given element collection itself, so changes through this wrapper are seen by
		/// whoever else holds that collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[StrongNameIdentityPermissionAttribute(SecurityAction.InheritanceDemand, PublicKey="00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
		public DigitalWaveformPlotCollection(ControlElementCollection item)
		{
			this.collection = item;
		}

		public override string ToString()
		{
			// For two plots this gives "DigitalWaveformPlotCollection: Count=2"; a derived class
			// shows its own type name.
			return String.Format(CultureInfo.CurrentCulture, "{0}: Count={1}", GetType().Name, Count);
		}
		#endregion

		#region instance accessors
		/// <summary>
		/// The setter checks only the plot and leaves the index range to the inner collection; the
		/// getter casts the element's Object back to the plot.
		/// </summary>
		public DigitalWaveformPlot this[int index]
		{
			get
			{
				return (DigitalWaveformPlot)collection[index].Object;
			}
			set
			{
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
				// Both a null value and a value of another type become null here and throw the
				// typed-item exception, not ArgumentNull.
				DigitalWaveformPlot digitalWaveformPlot = value as DigitalWaveformPlot;
				if (digitalWaveformPlot == null)
				{
					throw TypedItemException(value);
				}
				this[index] = digitalWaveformPlot;
			}
		}
		#endregion

		#region Add
		public int Add(DigitalWaveformPlot item)
		{
			if (item == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("item");
			}
			// A disposed plot is refused before its Element is read.
			if (item.IsDisposed)
			{
				throw ExceptionBuilder.CollectionCanNotTakeDisposedObjects(item);
			}
			// Returns the position that the inner collection reports for the added element.
			return collection.Add(item.Element);
		}

		int IList.Add(object item)
		{
			DigitalWaveformPlot digitalWaveformPlot = item as DigitalWaveformPlot;
			if (digitalWaveformPlot == null)
			{
				throw TypedItemException(item);
			}
			return Add(digitalWaveformPlot);
		}
		#endregion

		#region AddRange
		public void AddRange(DigitalWaveformPlot[] item)
		{
			if (item == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("item");
			}
			// The loop stops at the first rejected plot, and the plots added before it remain.
			foreach(DigitalWaveformPlot digitalWaveformPlot in item)
			{
				Add(digitalWaveformPlot);
			}
		}

		/// <summary>
		/// Each item of the other collection comes from its enumerator as a DigitalWaveformPlot and
		/// goes through Add and its checks.
		/// </summary>
		public void AddRange(DigitalWaveformPlotCollection item)
		{
			if (item == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("item");
			}
			foreach (DigitalWaveformPlot digitalWaveformPlot in item)
			{
				Add(digitalWaveformPlot);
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
		public bool Contains(DigitalWaveformPlot item)
		{
			// Null gives false here, while Add and Insert throw for it.
			if (item == null)
			{
				return false;
			}
			return collection.Contains(item.Element);
		}

		bool IList.Contains(object item)
		{
			DigitalWaveformPlot digitalWaveformPlot = item as DigitalWaveformPlot;
			// A null or foreign object throws here instead of giving false.
			if (digitalWaveformPlot == null)
			{
				throw TypedItemException(item);
			}
			return Contains(digitalWaveformPlot);
		}
		#endregion

		#region CopyTo
		public void CopyTo(DigitalWaveformPlot[] array, int index)
		{
			// The local name hides the field; the cast reaches the explicit CopyTo below so that
			// the checks run in one place.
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
			// object[] and DigitalWaveformPlot[] pass this test, while an int[] fails it.
			if (!array.GetType().GetElementType().IsAssignableFrom(typeof(DigitalWaveformPlot)))
			{
				throw ExceptionBuilder.ArrayTypeMismatch("array");
			}
			// Only the null, rank and type checks are done here; the index and the space left are
			// left to the inner collection.
			collection.CopyObjectTo(array, index);
		}
		#endregion

		#region IndexOf
		public int IndexOf(DigitalWaveformPlot item)
		{
			if (item == null)
			{
				// Returns -1 for null, the same as for a plot that is not in the collection.
				return -1;
			}
			return collection.IndexOf(item.Element);
		}

		int IList.IndexOf(object item)
		{
			DigitalWaveformPlot digitalWaveformPlot = item as DigitalWaveformPlot;
			if (digitalWaveformPlot == null)
			{
				throw TypedItemException(item);
			}
			return IndexOf(digitalWaveformPlot);
		}
		#endregion

		#region Insert
		public void Insert(int index, DigitalWaveformPlot item)
		{
			if (item == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("item");
			}
			if (item.IsDisposed)
			{
				throw ExceptionBuilder.CollectionCanNotTakeDisposedObjects(item);
			}
			collection.Insert(index, item.Element);
		}

		void IList.Insert(int index, object item)
		{
			DigitalWaveformPlot digitalWaveformPlot = item as DigitalWaveformPlot;
			if (digitalWaveformPlot == null)
			{
				throw TypedItemException(item);
			}
			Insert(index, digitalWaveformPlot);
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
		/// The protected properties forward to the inner collection, and the explicit interface
		/// ones forward to these.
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
		/// <summary>
		/// foreach loops such as the one in AddRange cast each item to DigitalWaveformPlot, so this
		/// enumerator must yield the plots and not their elements.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return collection.GetObjectEnumerator();
		}
		#endregion

		#region Remove
		public void Remove(DigitalWaveformPlot item)
		{
			// Null is ignored here, though IList.Remove throws for it.
			if (item != null)
			{
				collection.Remove(item.Element);
			}
		}

		void IList.Remove(object item)
		{
			DigitalWaveformPlot digitalWaveformPlot = item as DigitalWaveformPlot;
			if (digitalWaveformPlot == null)
			{
				throw TypedItemException(item);
			}
			Remove(digitalWaveformPlot);
		}
		#endregion

		#region RemoveAt
		public void RemoveAt(int index)
		{
			// The index goes unchecked to the inner collection.
			collection.RemoveAt(index);
		}

        /// <summary>
        /// Builds the exception that each object-typed member throws, naming DigitalWaveformPlot as
        /// the only type accepted.
        /// </summary>
        private static Exception TypedItemException(object item)
        {
			return ExceptionBuilderBase.TypedCollectionDoesNotSupportType(typeof(DigitalWaveformPlot), item);
		}
		#endregion
	}
}
