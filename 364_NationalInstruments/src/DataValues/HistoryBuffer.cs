using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

// The HistoryBuffer class is a Circular buffer that behaves using a FIFO method.
// Values are to be read starting from index 0. Significantly faster than
// using a generic list + Insert(0, data).
namespace NationalInstruments.DataValues
{
	/// <summary>
	///  Simple HistoryBuffer1D to handle the most common scenario of a single dimensional data, but with circular state.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	[DataTypeDescriptor(typeof(HistoryBuffer1DDescriptor<>))]
	public sealed class HistoryBuffer<T> : IHistoryBuffer<T>, IList<T>, IDeepCopyData, ICommonHistoryBufferState, IHistoryBufferChanged
	{
		/// <summary>
		/// Counts every sample ever appended, including those overwritten once the buffer wrapped.
		/// </summary>
		int _totalCount;

		readonly WrappedHistoryBuffer<T> _wrappedBuffer;

		readonly T[] _data;

		/// <summary>
		/// The next write slot in _data, so the oldest stored sample sits Count slots behind it,
		/// wrapping around.
		/// </summary>
		int _insertIndex;

		int _newValueCount;

		object _startValue;

		/// <summary>
		/// Set to the source Verifier after a full copy and cleared by Append, so a later
		/// UpdateFrom from the same source can copy just the new part.
		/// </summary>
		int? _lastCopiedVerifier;

		public HistoryBuffer(int capacity)
			: this(capacity, 0, null)
		{
		}

		public HistoryBuffer(int capacity, int totalCount, T[] data)
		{
			var dataLength = GetSize(data);
			// Allowed when data holds all of totalCount, or when totalCount exceeds both its
			// length and capacity. For example, capacity 5 with 3 values and totalCount 10 passes;
			// totalCount 4 throws.
			if (totalCount != dataLength && totalCount <= Math.Max(dataLength, capacity))
			{
				throw new ArgumentException("not enough data provided for combination of capacity and totalCount");
			}

			// With no waveform wrapping, the start value defaults to the integer 0.
			if (WrappedHistoryBuffer<T>.WrapWaveformList == null)
				_startValue = 0;

			Capacity = capacity;
			// Capacity must be set before Reset, and _data before Append.
			Reset();

			_data = AllocateBuffer(capacity);
			_wrappedBuffer = new WrappedHistoryBuffer<T>(this, 0);
			Append(data, totalCount);
		}

		/// <summary>
		/// Gets the item at the given index of the HistoryBuffer1D.
		/// </summary>
		/// <param name="index">Index of object to retreive from the buffer.</param>
		/// <returns>An item in the buffer.</returns>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is outside
		/// the range <c>0</c> - <c>(Count - 1)</c>.</exception>
		public T this[int index]
		{
			get
			{
				if (index < 0 || index >= Math.Min(Count, Capacity))
				{
					throw new ArgumentOutOfRangeException("index");
				}

				// Shift based on where the stored values are in the circular buffer.
				index += _insertIndex - Count;

				// If we index past zero, then wrap it around.
				if (index < 0)
				{
					index += Capacity;
				}

				return _data[index];
			}
		}

		/// <summary>
		/// Converts this instance to a string representation.
		/// </summary>
		/// <returns>A <see cref="string"/> representing this instance.</returns>
		public override string ToString()
		{
			return FormattableString.Invariant($"{GetType().GetDisplayName()}: Capacity={this.Capacity}, Count={this.Count}");
		}

		internal HistoryBuffer<T> CloneVerifiers()
		{
			// Copies the identity only, not the data; the new buffer is empty.
			return new HistoryBuffer<T>(this.Capacity) { Verifier = this.Verifier, _lastCopiedVerifier = _lastCopiedVerifier };
		}

		/// <summary>
		/// Creates a deep copy of the HistoryBuffer1D object.
		/// The Clone() function copies all data from the
		/// source object to the destination object.
		/// </summary>
		/// <returns>HistoryBuffer1D - A deep copy of the object.</returns>
		public HistoryBuffer<T> Clone()
		{
			var result = this.CloneVerifiers();
			// Clone keeps this buffer's Verifier instead of the fresh one from the new buffer's
			// Reset.
			var resultVerifier = result.Verifier;
			result.UpdateFrom(this);
			result.Verifier = resultVerifier;
			return result;
		}

		public IHistoryBuffer CloneWithNewCapacity(int newCapacity)
		{
			if (newCapacity == Capacity)
				return Clone();

			// For a different capacity the result holds the most recent data and has a new verifier.
			var result = new HistoryBuffer<T>(newCapacity);
			result.UpdateFrom(this);
			return result;
		}

		/// <summary>
		/// Merges this object and source to yield a set of data
		/// in this object that contains all the data from both
		/// buffers.
		/// </summary>
		/// <param name="source">The source HistoryBuffer1D object</param>
		public void UpdateFrom(IHistoryBuffer<T> source)
		{
			if(source == null)
			{
				Reset();
				return;
			}

			// Only HistoryBuffer<T> sources are accepted; any other IHistoryBuffer<T> throws
			// InvalidCastException.
			HistoryBuffer<T> srcBuffer = (HistoryBuffer<T>)source;
			_startValue = srcBuffer._startValue;
			int count;

			if (_lastCopiedVerifier.HasValue && _lastCopiedVerifier.Value == source.Verifier)
			{
				// Same source as last time: copy only what it appended since then, e.g. source
				// TotalCount 12 and ours 9 gives 3.
				count = source.TotalCount - TotalCount;

				// Adjust the amount being copied if we missed something (possible if this buffer is smaller than the source)
				if (count > Capacity)
				{
					// Samples that no longer fit are counted as skipped, so TotalCount still
					// follows the source's TotalCount.
					TotalCount += (count - Capacity);
					count = Capacity;
				}
			}
			else
			{
				Reset();
				_lastCopiedVerifier = source.Verifier;

				count = Math.Min(srcBuffer.Count, Capacity);
				// Starts TotalCount behind the source by the copied count; Copy then adds it back,
				// ending equal.
				TotalCount = srcBuffer.TotalCount - count;
			}

			if (count <= 0)
			{
				return;
			}

			int destIndex = this._insertIndex;
			// The source's oldest sample to copy sits count slots behind its insert index.
			int srcIndex = srcBuffer._insertIndex - count;

			if (srcIndex < 0)
				srcIndex += srcBuffer.Capacity;

			// Now do the copy.
			Copy(srcBuffer, srcIndex, this, destIndex, count);

			var wrappedBuffer = srcBuffer._wrappedBuffer;
			this._wrappedBuffer.UpdateFrom(wrappedBuffer);
			this._wrappedBuffer.ReinitializeDataStores();
		}

		/// <summary>
		/// Copies at most three runs, split wherever the source or the destination array wraps
		/// around. Then it advances the destination counts and its insert index.
		/// </summary>
		static private void Copy(
			HistoryBuffer<T> sourceBuffer, int sourceIndex,
			HistoryBuffer<T> destinationBuffer, int destinationIndex, int length)
		{
			// Set element types
			int elementTypeCount = 1;

			// Set destination buffer.
			int originalDestinationIndex = destinationIndex;

			// Figure out how many elements can actually be copied
			int newElementsCount = Math.Min(length, destinationBuffer.Capacity);

			// Figure out how many contiguous elements we have from the source and destination bufffers
			int srcContiguousElementCount = sourceBuffer.Capacity - sourceIndex;
			int destContiguousElementCount = destinationBuffer.Capacity - destinationIndex;

			// We can only copy the smallest contiguous sections
			int elementsCopied = Math.Min(Math.Min(srcContiguousElementCount, destContiguousElementCount), newElementsCount);

			// Copy the elements, taking into account each "element" may be composed of multiple primitive values
			Array.Copy(sourceBuffer._data, sourceIndex*elementTypeCount, destinationBuffer._data, destinationIndex*elementTypeCount, elementsCopied*elementTypeCount);

			// Figure out now if there are any more elements to copy
			int elementsRemaining = newElementsCount - elementsCopied;
			if (elementsRemaining != 0)
			{
				// Just increment our indices by how many elements have been copied, instead of calculating modulus
				sourceIndex = (sourceIndex + elementsCopied) % sourceBuffer.Capacity;
				destinationIndex = (destinationIndex + elementsCopied) % destinationBuffer.Capacity;

				// Copy the part up to where the other side wraps around to the front of the array.
				elementsCopied = Math.Min(Math.Abs(srcContiguousElementCount - destContiguousElementCount), elementsRemaining);

				// Copy the elements, taking into account each "element" may be composed of multiple primitive values
				Array.Copy(sourceBuffer._data, sourceIndex*elementTypeCount, destinationBuffer._data, destinationIndex*elementTypeCount, elementsCopied*elementTypeCount);

				// Now copy whatever is left.
				elementsRemaining -= elementsCopied;
				if (elementsRemaining != 0)
				{
					// No more wrapping here.
					sourceIndex = (sourceIndex + elementsCopied) % sourceBuffer.Capacity;
					destinationIndex = (destinationIndex + elementsCopied) % destinationBuffer.Capacity;

					// Copy the elements, taking into account each "element" may be composed of multiple primitive values
					Array.Copy(sourceBuffer._data, sourceIndex*elementTypeCount, destinationBuffer._data, destinationIndex*elementTypeCount, elementsRemaining*elementTypeCount);
				}
			}

			destinationBuffer.TotalCount = destinationBuffer.TotalCount + newElementsCount;
			destinationBuffer.IncrementCount(newElementsCount);

			// NewValueCount mirrors the source, not the number copied here.
			destinationBuffer._newValueCount = sourceBuffer._newValueCount;
			destinationBuffer._insertIndex = (originalDestinationIndex + newElementsCount) % destinationBuffer.Capacity;
		}

		object IDeepCopyData.DeepCopy()
		{
			return this.Clone();
		}

		/// <summary>
		/// Appends a list of values to the HistoryBuffer.
		/// If Capacity is 5, and the following Append occurs:
		///   {}         -> Append({1,2,3}) -> StoredValues = {1,2,3}, NewValueCount = 3
		///   {1,2,3}    -> Append({4,5,6}) -> StoredValues = {2,3,4,5,6}, NewValueCount = 3
		///   {2,3,4,5,6}-> Append({7})     -> StoredValues = {3,4,5,6,7}, NewValueCount = 1
		///   
		///   This is an artifact of the old interpreter.
		/// </summary>
		/// <param name="values">The array of values to be appended.</param>
		public void Append(T[] values, int totalNewElements)
		{
			// Set before validation, so it stays changed even when the call throws.
			_newValueCount = totalNewElements;

			var valueLength = GetSize(values);
			if (totalNewElements != valueLength && totalNewElements <= Math.Max(valueLength, Capacity))
			{
				throw new ArgumentException("not enough data provided for combination of capacity and totalNewElements");
			}

			// Any local append breaks the incremental link to the source last copied.
			_lastCopiedVerifier = null;

			var insertIndex = this._insertIndex;

			if (WrappedHistoryBuffer<T>.WrapWaveformList != null)
			{
				if ((totalNewElements > 0) && (values != null))
				{
					T[] waveformArray = values;
					IReadOnlyList<ITimedWaveform> newWaveformList = _wrappedBuffer.AddWaveforms(waveformArray);

					// Only the first batch appended can set the start value; SetStartValue keeps
					// the earliest time seen.
					if (TotalCount == 0)
						SetStartValue(newWaveformList[0]);
				}
			}

			this.TotalCount += totalNewElements;
			this.IncrementCount(totalNewElements);

			if (values != null)
			{
				if (valueLength >= Capacity)
				{
					this._insertIndex = 0;
					// Only the last Capacity values are kept, stored from slot 0, so the buffer
					// ends full and in order.
					Array.Copy(values, valueLength - this.Capacity, this._data, 0, this.Capacity);
				}
				else if (insertIndex + valueLength > Capacity)
				{
					// Wrap data around the end of array.
					Array.Copy(values, 0, _data, insertIndex, Capacity - insertIndex);
					// Example: capacity 5, insert 3, 4 values go to slots 3 and 4, then 0 and 1;
					// insert becomes 2.
					Array.Copy(values, (Capacity - insertIndex), _data, 0, valueLength - (Capacity - insertIndex));
					this._insertIndex = (this._insertIndex + valueLength) % Capacity;
				}
				else
				{
					// Can copy in one chunk
					Array.Copy(values, 0, _data, insertIndex, valueLength);
					this._insertIndex = (this._insertIndex + valueLength) % Capacity;
				}
			}

			_wrappedBuffer.Invalidate();
		}

		/// <summary>
		/// Appends a list of values to the IHistoryBuffer1D.
		/// If Capacity is 5, and the following Append occurs:
		///   {}         -> Append({1,2,3}) -> StoredValues = {1,2,3}, NewValueCount = 3
		///   {1,2,3}    -> Append({4,5,6}) -> StoredValues = {2,3,4,5,6}, NewValueCount = 3
		///   {2,3,4,5,6}-> Append({7})     -> StoredValues = {3,4,5,6,7}, NewValueCount = 1
		///   
		///   This is an artifact of the old interpreter.
		/// </summary>
		/// <param name="values">The array of values to be appended.</param>
		public void Append(T[] values)
		{
			int valueLength = GetSize(values);
			Append(values, valueLength);
		}

		/// <summary>
		/// Adds a value to the IHistoryBuffer1D.
		/// </summary>
		/// <param name="value">The new value to add.</param>
		public void Append(T value)
		{
			Append(new[] { value });
		}

		IHistoryBufferChanged HistoryBufferChanged
		{
			get
			{
				return this._wrappedBuffer;
			}
		}

		event EventHandler IHistoryBufferChanged.DataChanged
		{
			add
			{
				_wrappedBuffer.DataChanged += value;

			}
			remove
			{
				_wrappedBuffer.DataChanged -= value;
			}
		}

		void IHistoryBufferChanged.IncludeNewSamplesCountTrait()
		{
			this.HistoryBufferChanged.IncludeNewSamplesCountTrait();
		}

		IBuffer[] IHistoryBufferChanged.GetDataBuffers(Trait decomposeOption)
		{
			return this.HistoryBufferChanged.GetDataBuffers(decomposeOption);
		}

		ReadOnlyCollection<Type> IHistoryBufferChanged.GetDataTypes()
		{
			return this.HistoryBufferChanged.GetDataTypes();
		}

		/// <summary>
		/// Total number of Elements that have been appended to this HistoryBuffer.
		/// </summary>
		public int TotalCount
		{
			get { return _totalCount; }
			// A negative value, such as an overflowed total, is stored as Capacity.
			private set { this._totalCount = (value < 0) ? this.Capacity : value; }
		}

		/// <summary>
		/// How many items are in the HistoryBuffer1D.  May appear to contain fewer items
		/// than you expect because new items are appended to the front of the
		/// HistoryBuffer1D, and the values stored are a copy of the most recent data.
		/// </summary>
		public int Count { get; private set; }

		/// <summary>
		/// Max number of elements that this HistoryBuffer1D can hold.
		/// </summary>
		public int Capacity { get; }

		/// <summary>
		/// Returns the verifier for this object.
		/// </summary>
		/// <remarks>The verifier is a simple integer that uniquely identifies
		/// the state of this HistoryBuffer1D object.</remarks>
		public int Verifier { get; private set; }

		int ICommonHistoryBufferState.NewValueCount
		{
			get
			{
				return this._newValueCount;
			}
		}

		object ICommonHistoryBufferState.StartValue
		{
			get
			{
				return _startValue;
			}
		}

		#region Implicit IList<T> Implementation

		bool ICollection<T>.IsReadOnly
		{
			get { return true; }
		}

		T IList<T>.this[int index]
		{
			get { return this[index]; }
			// Elements are read-only through IList; only Append and UpdateFrom change them.
			set { throw new InvalidOperationException(); }
		}

		int IList<T>.IndexOf(T item)
		{
			int returnVal = -1;
			for (int i = 0; returnVal < 0 && i < Count; ++i)
			{
				T current = this[i];
				if (EqualityComparer<T>.Default.Equals(item, current))
				{
					returnVal = i;
				}
			}
			return returnVal;
		}

		bool ICollection<T>.Contains(T item)
		{
			return ((IList<T>)this).IndexOf(item) >= 0;
		}

		void ICollection<T>.CopyTo(T[] array, int arrayIndex)
		{
			// Before the first wrap, data starts at slot 0 in order; after that, the oldest sample
			// is at _insertIndex.
			if(Count < Capacity)
			{
				Array.Copy(_data, 0, array, arrayIndex, Count);
			}
			else
			{
				Array.Copy(_data, _insertIndex, array, arrayIndex, Count - _insertIndex);
				Array.Copy(_data, 0, array, arrayIndex + Count - _insertIndex, _insertIndex);
			}

		}

		void ICollection<T>.Add(T item)
		{
			throw new InvalidOperationException();
		}

		void ICollection<T>.Clear()
		{
			throw new InvalidOperationException();
		}

		void IList<T>.Insert(int index, T item)
		{
			throw new InvalidOperationException();
		}

		void IList<T>.RemoveAt(int index)
		{
			throw new InvalidOperationException();
		}

		bool ICollection<T>.Remove(T item)
		{
			throw new InvalidOperationException();
		}

		public IEnumerator<T> GetEnumerator()
		{
			int count = Count;
			for (int i = 0; i < count; i++)
				yield return this[i];
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Resets the state of this data.
		/// </summary>
		private void Reset()
		{
			// A fresh random verifier makes copies taken earlier do a full copy next time rather
			// than an incremental one.
			this.Verifier = VerifierGenerator.Next();
			TotalCount = 0;
			Count = 0;
			_insertIndex = 0;
			this._lastCopiedVerifier = default(int?);
		}

		static int GetSize(T[] data)
		{
			return data?.GetLength(0) ?? 0;
		}

		/// <summary>
		/// Optimize length of buffer a little if we can, check for some common cases where we
		/// can handle packing or some other optimzation.
		/// </summary>
		/// <param name="width">Elements width.</param>
		[Conditional("NEVER")]
		private void EnsureAllocatedWidth(int width)
		{

		}

		/// <summary>
		/// Creates a new array to be used during allocations.
		/// </summary>
		/// <param name="capacity"></param>
		/// <returns></returns>
		static T[] AllocateBuffer(int capacity)
		{
			return new T[capacity];
		}

		private void IncrementCount(int value)
		{
			this.Count = Math.Min(this.Count + value, this.Capacity);
		}

		private void SetStartValue(ITimedWaveform waveform)
		{
			// A waveform with no timestamp uses a default PrecisionDateTime.
			PrecisionDateTime newStart = !waveform.PrecisionTiming.HasTimeStamp ? new PrecisionDateTime() : waveform.PrecisionTiming.TimeStamp;
			PrecisionDateTime? existingValue = this._startValue as PrecisionDateTime?;
			if (existingValue == null || newStart < existingValue)
				this._startValue = newStart;
		}
	}

	/// <summary>
	/// Produces verifier values for history buffers.
	/// </summary>
	static class VerifierGenerator
	{
		public static int Next()
		{
			return _randomGen.Next();
		}

		private static readonly Random _randomGen = new Random();
	}
}
