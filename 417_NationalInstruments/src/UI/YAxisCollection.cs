using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Security;

using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Represents a collection of <see cref="YAxis"/> objects.
	/// </summary>
	/// <seealso cref="NationalInstruments.UI.YAxis"/>
	/// <seealso cref="NationalInstruments.UI.YAxisCollection"/>
	[Editor("NationalInstruments.UI.Internal.Design.YAxisCollectionEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]//Do Not Obfuscate
	[DebuggerDisplay(@"\{Count={Count}}")]
	[ListBindable(false)]
	public class YAxisCollection
		: IList
	{
		/// <summary>
		/// Every operation delegates to this store, which holds each axis's Element rather than the
		/// axis itself; reads cast the stored Object back to YAxis.
		/// </summary>
		ControlElementCollection elements;

		/// <summary>
		/// Initializes a new instance of the <see cref="YAxisCollection"/> class.
		/// </summary>
		public YAxisCollection()
		{
			elements = new ControlElementCollection();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="YAxisCollection"/> class based on an array of 
		/// <see cref="YAxis"/> objects.
		/// </summary>
		/// <param name="item">The array of <see cref="YAxis"/> objects from which the contents are copied.</param>
		public YAxisCollection(YAxis[] item)
			:this()
		{
			// AddRange rejects a null array, and each axis goes through Add, so one null or
			// disposed entry throws partway and leaves the earlier axes already added.
			AddRange(item);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="YAxisCollection"/> class based on another 
		/// <see cref="YAxisCollection"/>.
		/// </summary>
		/// <param name="item">The <see cref="YAxisCollection"/> from which the contents are copied.</param>
		public YAxisCollection(YAxisCollection item)
			:this()
		{
			// Passing this collection to itself would enumerate it while Add grows it; the outcome
			// depends on the enumerator of the shared store.
			AddRange(item);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="YAxisCollection"/> class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey="00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
		public YAxisCollection(ControlElementCollection item)
		{
			// The given store is adopted as is, not copied, so this collection and whoever passed
			// it see the same contents and changes made through either show in both.
			this.elements = item;
		}

		/// <summary>
		/// Creates a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: Count={1}", GetType().Name, Count);
		}
		
		/// <summary>
		/// Gets or sets the y-axis at the specified index.
		/// </summary> 
		/// <param name="index">The zero-based index of the element to get or set.</param> 
		/// <returns>The element at the specified index.</returns>  
		/// <exception cref="System.ArgumentNullException"><paramref name="value"/> is a null reference (Nothing in Visual Basic). </exception>
		/// <exception cref="System.ArgumentException"><paramref name="value"/> is is disposed. </exception>
		/// <exception cref="System.ArgumentOutOfRangeException"><paramref name="index"/> &lt; 0 or <paramref name="index"/> &gt;= <see cref="YAxisCollection.Count"/>. </exception>
		public YAxis this[int index]
		{
			get { return (YAxis)elements[index].Object; }
			set 
			{
				// The setter checks null and disposal before replacing, so a rejected value leaves
				// the slot unchanged; the index range is checked by the store.
				if (value == null)
					throw ExceptionBuilderBase.ArgumentNull("value");

                if (value.IsDisposed)
                    throw ExceptionBuilder.CollectionCanNotTakeDisposedObjects(value);

				elements[index] = value.Element;
			}
		}

		object System.Collections.IList.this[int index]
		{
			get { return this[index]; }
			set 
			{
				// Any object that is not a YAxis, including null, becomes a type-mismatch
				// exception here rather than an ArgumentNullException.
				YAxis item = value as YAxis;
				if (item == null)
					throw CreateException(value);

				this[index] = item;
			}
		}
		
		/// <summary>
		/// Adds a y-axis to the end of the collection.
		/// </summary>
		/// <param name="item">The y-axis to add.</param>
		/// <returns>The collection index at which the item has been added.</returns>
		/// <exception cref="System.ArgumentNullException"><paramref name="item"/> is a null reference (Nothing in Visual Basic). </exception>
		/// <exception cref="System.ArgumentException"><paramref name="item"/> is disposed. </exception>
		public int Add(YAxis item)
		{
			// Null is tested before IsDisposed because the disposal check dereferences the item.
			if(item == null)
				throw ExceptionBuilderBase.ArgumentNull("item");

            if (item.IsDisposed)
                throw ExceptionBuilder.CollectionCanNotTakeDisposedObjects(item);

			// The index returned is the one the store reports for the appended element.
			return elements.Add(item.Element);
		}

		int System.Collections.IList.Add(object item)
		{
			YAxis yAxis = item as YAxis;
			if (yAxis == null)
				throw CreateException(item);

			return Add(yAxis);
		}
		
		/// <summary>
		/// Adds the y-axes in the specified array to the end of the collection.
		/// </summary>
		/// <param name="item">An array of type <see cref="YAxis"/> that contains the y-axes
		/// to add to the end of the collection.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="item"/> is a null reference (Nothing in Visual Basic). </exception>
		/// <exception cref="System.ArgumentException"><paramref name="item"/> is disposed. </exception>
		public void AddRange(YAxis[] item)
		{
			if (item == null)
				throw ExceptionBuilderBase.ArgumentNull("item");
            
			foreach (YAxis axis in item)
				Add(axis);
		}

		/// <summary>
		/// Adds the y-axes in the specified <see cref="YAxisCollection"/> to the end of the 
		/// collection.
		/// </summary>
		/// <param name="item">A <see cref="YAxisCollection"/> that contains the y-axes
		/// to add to the end of the collection.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="item"/> is a null reference (Nothing in Visual Basic). </exception>
		/// <exception cref="System.ArgumentException"><paramref name="item"/> is disposed. </exception>
		public void AddRange(YAxisCollection item)
		{
			if(item == null)
				throw ExceptionBuilderBase.ArgumentNull("item");

			foreach (YAxis yAxis in item)
				Add(yAxis);
		}
		
		/// <summary>
		/// Removes all y-axes from the collection.
		/// </summary>
		public void Clear()
		{
			elements.Clear();
		}
		
		/// <summary>
		/// Gets the number of y-axes in the collection.
		/// </summary>
		/// <value>The number of y-axes in the collection.</value>
		public int Count
		{
			get { return elements.Count; }
		}
		
		/// <summary>
		/// Returns a value indicating whether a specified y-axis is located in the collection.
		/// </summary>
		/// <param name="item">A <see cref="YAxis"/> to locate in the collection.</param>
		/// <returns>true if the y-axis is found in the collection; otherwise, false.</returns>
		public bool Contains(YAxis item)
		{
			// The typed Contains, IndexOf and Remove treat null as simply absent, giving false, -1
			// and no change, while their IList forms throw for null because null fails the YAxis
			// cast.
			if (item == null)
				return false;
			
			return elements.Contains(item.Element);
		}

		bool System.Collections.IList.Contains(object item)
		{
			YAxis yAxis = item as YAxis;
			if (yAxis == null)
				throw CreateException(item);

			return Contains(yAxis);
		}

		/// <summary>
		/// Copies the entire <see cref="YAxisCollection"/> to a compatible sized zero-based
		/// array, starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">The zero-based array that is the destination of the elements copied from the collection. </param>
		/// <param name="index">The zero-based index in target at which copying begins. </param>
		/// <exception cref="System.ArgumentNullException"><paramref name="array"/> is a null reference (Nothing in Visual Basic). </exception>
		/// <exception cref="System.ArgumentOutOfRangeException"><paramref name="index"/> is less than zero or <paramref name="index"/> is equal to or greater than the length of array. </exception>
		/// <exception cref="System.ArgumentException"><paramref name="array"/> is multidimensional. -or- The number of elements in the collection is greater than the available space from index to the end of the destination array. -or- The type of the collection cannot be cast automatically to the type of the destination array. </exception>
		public void CopyTo(YAxis[] array, int index)
		{
		    // Routing through the ICollection form applies its rank and element-type checks to the
		    // typed array as well.
		    ICollection temp = this;
			temp.CopyTo(array, index);
		}
		
		void System.Collections.ICollection.CopyTo(Array array, int index)
		{
			if (array == null)
				throw ExceptionBuilderBase.ArgumentNull("array");

			if (array.Rank != 1)
				throw ExceptionBuilderBase.InvalidArgument("array", string.Format("{0} is not a one dimensional array.", "array"));

			// The destination element type must accept a YAxis, so an object[] passes but a more
			// derived array type is refused before any copying.
			if (!array.GetType().GetElementType().IsAssignableFrom(typeof(YAxis)))
				throw ExceptionBuilder.ArrayTypeMismatch("array");

			// Index and space checks are left to the store's copy.
			elements.CopyObjectTo(array, index);
		}

		/// <summary>
		/// Returns the zero-based index of a specified y-axis.
		/// </summary>
		/// <param name="item">The <see cref="YAxis"/> to locate in the collection.</param>
		/// <returns>The zero-based index of the y-axis, if it is found; otherwise, -1.</returns>
		/// <exception cref="System.ArgumentException"><paramref name="item"/> is not <see cref="YAxis"/>. </exception>
		public int IndexOf(YAxis item)
		{
			if (item == null)
				return -1;
			
			return elements.IndexOf(item.Element);
		}

		int System.Collections.IList.IndexOf(object item)
		{
			YAxis yAxis = item as YAxis;
			if (yAxis == null)
				throw CreateException(item);

			return IndexOf(yAxis);
		}

		/// <summary>
		/// Inserts the element at the specified index of the collection.
		/// </summary>
		/// <param name="index">The zero-based index at which value should be inserted..</param>
		/// <param name="item">A <see cref="YAxis"/> to insert in the collection.</param>
		/// <exception cref="System.ArgumentOutOfRangeException"><paramref name="index"/> &lt; zero or <paramref name="index"/> &gt;= size. </exception>
		/// <exception cref="System.ArgumentNullException"><paramref name="value"/> is a null reference (Nothing in Visual Basic). </exception>
		/// <exception cref="System.ArgumentException"><paramref name="value"/> is disposed. </exception>
		public void Insert(int index, YAxis item)
		{
			if (item == null)
				throw ExceptionBuilderBase.ArgumentNull("item");

            if (item.IsDisposed)
                throw ExceptionBuilder.CollectionCanNotTakeDisposedObjects(item);

		    elements.Insert(index, item.Element);
		}

		void System.Collections.IList.Insert(int index, object item)
		{
			YAxis yAxis = item as YAxis;
			if (yAxis == null)
				throw CreateException(item);

			Insert(index, yAxis);
		}

		bool System.Collections.ICollection.IsSynchronized
		{
			get { return IsSynchronized; }
		}

		/// <summary>
		/// Gets a value indicating whether access to the collection is synchronized (thread safe).
		/// </summary>
		/// <value>true if access to the collection is synchronized (thread safe); otherwise, false.</value>
		protected bool IsSynchronized
		{
			get { return elements.IsSynchronized; }
		}

		bool System.Collections.IList.IsFixedSize
		{
			get { return IsFixedSize; }
		}

		/// <summary>
		/// Gets a value indicating whether the collection has a fixed size.
		/// </summary>
		/// <value>true if the collection has a fixed size; otherwise, false.</value>
		protected bool IsFixedSize
		{
			get { return elements.IsFixedSize; }
		}

		bool System.Collections.IList.IsReadOnly
		{
			get { return IsReadOnly; }
		}

		/// <summary>
		/// Gets a value indicating whether the collection is read only.
		/// </summary>
		/// <value>true if the collection is read only; otherwise, false.</value>
		protected bool IsReadOnly
		{
			get { return elements.IsReadOnly; }
		}

		object System.Collections.ICollection.SyncRoot
		{
			get { return SyncRoot; }
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the collection.
		/// </summary>
		/// <value>An object that can be used to synchronize access to the collection.</value>
		protected object SyncRoot
		{
			get { return elements.SyncRoot; }
		}
		
		/// <summary>
		/// Returns an enumerator that can iterate through the collection.
		/// </summary>
		/// <returns>An enumerator that iterates through the collection.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			// This enumerates the stored objects, that is, the YAxis instances, not their
			// Elements.
			return elements.GetObjectEnumerator();
		}
		
		/// <summary>
		/// Removes the first occurrence of a specific <see cref="YAxis"/> from the collection.
		/// </summary>
		/// <param name="item">The <see cref="YAxis"/> to remove from the collection.</param>
		public void Remove(YAxis item)
		{
			// Removing an axis that is not present is left to the store; null is ignored silently.
			if(item != null)
				elements.Remove(item.Element);
		}

		void System.Collections.IList.Remove(object item)
		{
			YAxis yAxis = item as YAxis;
			if (yAxis == null)
				throw CreateException(item);

			Remove(yAxis);
		}

		/// <summary>
		/// Removes the element at the specified index from the collection.
		/// </summary>
		/// <param name="index">The index of the element to remove.</param>
		/// <exception cref="System.ArgumentOutOfRangeException"><paramref name="index"/> &lt; zero or <paramref name="index"/> &gt;= size.</exception>
		public void RemoveAt(int index)
		{
			elements.RemoveAt(index);
		}

        private static Exception CreateException(object invalidParameter)
        {
            return ExceptionBuilderBase.TypedCollectionDoesNotSupportType(typeof(YAxis), invalidParameter);
        }
	}
}
