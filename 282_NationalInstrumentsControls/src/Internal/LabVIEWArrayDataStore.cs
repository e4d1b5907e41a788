namespace NationalInstruments.Controls.Internal
{
	#region Namespace Directives

	using System;
	using System.Collections.Generic;

	using NationalInstruments.DataInfrastructure;
	using NationalInstruments.DataInfrastructure.Primitives;
	using NationalInstruments.Restricted;

	#endregion Namespace Directives

	/// <summary>
	/// Data store to interface with the ArrayDataReference passed from LabVIEW. This class is expected to be short-lived and must not add any reference to the ArrayDataReference object as it will prolong the life-time while the array instance made reading-only when Float64XAxisDataRange accesses the instance.
	/// </summary>
	/// <typeparam name="TData"></typeparam>
	internal sealed class LabVIEWArrayDataStore<TData> : RawDataStore<TData>
	{
		private readonly TData[] _array;

		/// <summary>
		/// Wraps the caller's array without copying.
		/// </summary>
		public LabVIEWArrayDataStore(TData[] samples)
		{
			_array = samples;
		}

		public LabVIEWArrayDataStore(ArraySegment<TData> samples)
		{
			TData[] samplesArray = samples.Array;
			int offset = samples.Offset;
			int count = samples.Count;

			// When the segment covers the whole array, the array is shared. Otherwise only the
			// segment is copied: length 10, offset 2, count 5 gives a new 5-element array.
			if (offset == 0 && count == samplesArray.Length)
			{
				_array = samplesArray;
			}
			else
			{
				_array = new TData[count];
				Array.Copy(samplesArray, offset, _array, 0, count);
			}
		}

		/// <summary>
		/// Starts with default values; used to hold transform results.
		/// </summary>
		internal LabVIEWArrayDataStore(int size)
		{
			_array = new TData[size];
		}

		#region Overrides of RawDataStore

		/// <summary>
		/// Indexes the given value out of the store.
		/// </summary>
		/// <param name="index">The zero based index.</param>
		public override TData this[int index]
		{
			get
			{
				return _array[index];
			}
			set
			{
				throw ExceptionBuilderBase.NotSupported("You may not modify the data after it's been given to the graph");
			}
		}

		public override int Size
		{
			get
			{
				return _array.Length;
			}
		}

		public override bool IsWritable
		{
			get
			{
				return false;
			}
		}
		public override bool IsVolatile
		{
			get
			{
				return false;
			}
		}

		public override NationalInstruments.DataInfrastructure.BufferPool BufferPool
		{
			get
			{
				return CustomBufferPool.Instance;
			}
		}

		public override void AddReference()
		{
		}

		public override void RemoveReference()
		{
		}

		public override void CopyTo(int sourceIndex, RawDataStore<TData> destination, int destinationIndex, int length)
		{
			LabVIEWArrayDataStore<TData> destinationStore = destination as LabVIEWArrayDataStore<TData>;
			if (destinationStore != null)
			{
				Array.Copy(_array, sourceIndex, destinationStore._array, destinationIndex, length);
			}
			else
			{
				base.CopyTo(sourceIndex, destination, destinationIndex, length);
			}
		}

		/// <summary>
		/// Returns the zero based index of the given item.
		/// </summary>
		public override int IndexOf(TData item)
		{
			// Uses the default equality for TData and returns -1 when nothing matches.
			return Array.IndexOf(_array, item);
		}

		/// <summary>
		/// Clones this store.
		/// </summary>
		public override RawDataStore<TData> Copy()
		{
			int size = _array.Length;
			Log.Info(CustomBufferPool.LogCategory, "Cloning {0} data store of size {1}.", typeof(TData), size);
			var copiedSamples = new TData[size];
			Array.Copy(_array, 0, copiedSamples, 0, size);

			return new LabVIEWArrayDataStore<TData>(copiedSamples);
		}

		/// <summary>
		/// Transforms the current store to a new store by applying a transformation.
		/// </summary>
		public override RawDataStore<TResult> Transform<TResult>(Func<TData, TResult> transformer)
		{
			var resultStore = new LabVIEWArrayDataStore<TResult>(_array.Length);

			for (int i = 0; i < _array.Length; i++)
			{
				resultStore._array[i] = transformer(_array[i]);
			}

			return resultStore;
		}

		/// <summary>
		/// Transforms the current store to a new store by applying a transformation.
		/// </summary>
		public override RawDataStore<TResult> Transform<TResult>(Func<TData, int, TResult> transformer)
		{
			var resultStore = new LabVIEWArrayDataStore<TResult>(_array.Length);

			for (int i = 0; i < _array.Length; ++i)
			{
				resultStore._array[i] = transformer(_array[i], i);
			}

			return resultStore;
		}

        /// <summary>
        /// Transforms the current store to a new store by applying a transformation.
        /// </summary>
        public override RawDataStore<TResult> TryTransform<TResult>(TryTransform<TData, TResult> transformer, TResult fallbackResult, IList<int> invalidSamples)
        {
            var resultStore = new LabVIEWArrayDataStore<TResult>(_array.Length);
            int invalidSamplesEnumerator = -1;
            // invalidSamples is read in step with the loop and also written to, so the caller's
            // list changes.
            int nextInvalidSamples = invalidSamples.GetNextIndexValue(ref invalidSamplesEnumerator, -1);
            for (int i = 0; i < _array.Length; i++)
            {
                // A sample already listed as invalid is never passed to the transformer. Otherwise
                // the out value is written straight into the result and replaced below if the
                // transform fails.
                if (i == nextInvalidSamples || !transformer(this[i], out resultStore._array[i]))
                {
                    resultStore._array[i] = fallbackResult;
                    if (i != nextInvalidSamples)
                    {
                        // If invalidSamples are not provided or isn't in a consistent state, invalid samples in this loop will overlap with invalidSamples array. It's necessary to include failed data
                        // points to avoid duplication in invalidSamples array. Error will appear after adding duplicated data.
                        invalidSamples.Insert(invalidSamplesEnumerator, i);
                    }
                    nextInvalidSamples = invalidSamples.GetNextIndexValue(ref invalidSamplesEnumerator, -1);
                }
            }

            return resultStore;
        }

		/// <summary>
		/// Transforms the current store to a new store by applying a transformation.
		/// </summary>
		public override RawDataStore<TData> TryTransformInPlace(Func<TData, TData> transformer)
		{
			for (int i = 0; i < _array.Length; i++)
			{
				// Writes into the wrapped array, which may be the caller's own array.
				_array[i] = transformer(_array[i]);
			}

			return this;
		}

		/// <summary>
		/// Transforms the current store to a new store by applying a transformation.
		/// </summary>
		public override RawDataStore<TData> TryTransformInPlace(Func<TData, int, TData> transformer)
		{
			for (int i = 0; i < _array.Length; ++i)
			{
				_array[i] = transformer(_array[i], i);
			}

			return this;
		}

		/// <summary>
		/// This method provides underlying array for accessing the data. Reading data via indexer is very slow because this class is generic.
		/// </summary>
		protected override TData[] GetUnderlyingArrayForIndexer()
		{
			// Returns the live array, not a copy, so writes through it bypass the read-only
			// indexer.
			return _array;
		}
		#endregion Overrides of RawDataStore

		internal TData[] UnderlyingArray
		{
			get
			{
				// The live array; Transform in the two-dimensional store fills results through it.
				return _array;
			}
		}
	}
}
