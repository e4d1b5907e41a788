namespace NationalInstruments.Controls.Internal
{
	#region Using directives

	using System;
	using System.Collections.Generic;

	using NationalInstruments.DataInfrastructure;
	using NationalInstruments.DataInfrastructure.Primitives;
	using NationalInstruments.Restricted;

	#endregion

	/// <summary>
	/// Read-only data store over a two-dimensional array, indexed in row-major order.
	/// </summary>
	/// <typeparam name="TData"></typeparam>
	internal class LabVIEW2DArrayDataStore<TData> : RawDataStore<TData>
	{
		private readonly TData[,] _array;
		private readonly int _rows;
		private readonly int _columns;

		/// <summary>
		/// Wraps the caller's array without copying, so later writes by the caller show up in the
		/// store.
		/// </summary>
		public LabVIEW2DArrayDataStore(TData[,] samples)
		{
			_array = samples;
			_rows = _array.GetLength(0);
			_columns = _array.GetLength(1);
		}

		private LabVIEW2DArrayDataStore(int rows, int columns)
		{
			_array = new TData[rows, columns];
			_rows = rows;
			_columns = columns;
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
				// Maps a flat row-major index to a cell: with 4 columns, index 9 is row 2, column
				// 1. Zero columns makes this throw DivideByZeroException.
				int column = index % _columns;
				int row = index / _columns;
				return _array[row, column];
			}
			set
			{
				// Indexed writes always throw; only TryTransformInPlace changes the contents.
				throw ExceptionBuilderBase.NotSupported("You may not modify the data after it's been given to the graph");
			}
		}

		public override int Size
		{
			get
			{
				return _rows * _columns;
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

		/// <summary>
		/// No reference counting; the array's lifetime is left to the garbage collector.
		/// </summary>
		public override void AddReference()
		{
		}

		public override void RemoveReference()
		{
		}

		public override void CopyTo(int sourceIndex, RawDataStore<TData> destination, int destinationIndex, int length)
		{
			LabVIEW2DArrayDataStore<TData> destinationStore = destination as LabVIEW2DArrayDataStore<TData>;
			if (destinationStore != null)
			{
				// Array.Copy treats a two-dimensional array as one flat row-major run, so both
				// indexes are flat. It also requires equal rank, so only two-dimensional stores
				// take this path.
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
			EqualityComparer<TData> comparer = EqualityComparer<TData>.Default;
			for (int row = 0; row < _rows; row++)
				for (int col = 0; col < _columns; col++)
				{
					if (comparer.Equals(_array[row, col], item))
						return row * _columns + col;
				}

			return -1;
		}

		/// <summary>
		/// Clones this store.
		/// </summary>
		public override RawDataStore<TData> Copy()
		{
			int size = ((RawDataStore)this).Size;
			Log.Info(CustomBufferPool.LogCategory, "Cloning {0} data store of size {1}.", typeof(TData), size);

			TData[,] copiedSamples = new TData[_rows, _columns];
			// Copies every element in flat order, giving a copy with the same shape.
			Array.Copy(_array, 0, copiedSamples, 0, size);

			return new LabVIEW2DArrayDataStore<TData>(copiedSamples);
		}

		/// <summary>
		/// Transforms the current store to a new store by applying a transformation.
		/// </summary>
		public override RawDataStore<TResult> Transform<TResult>(Func<TData, TResult> transformer)
		{
			// The result is one-dimensional, holding rows * columns items in row-major order.
			LabVIEWArrayDataStore<TResult> resultStore = new LabVIEWArrayDataStore<TResult>(_rows * _columns);

			for (int row = 0; row < _rows; row++)
			{
				int rowStart = row * _columns;
				for (int col = 0; col < _columns; col++)
				{
					resultStore.UnderlyingArray[rowStart + col] = transformer(_array[row, col]);
				}
			}

			return resultStore;
		}

		/// <summary>
		/// Transforms the current store to a new store by applying a transformation.
		/// </summary>
		public override RawDataStore<TResult> Transform<TResult>(Func<TData, int, TResult> transformer)
		{
			LabVIEWArrayDataStore<TResult> resultStore = new LabVIEWArrayDataStore<TResult>(_rows * _columns);

			for (int row = 0; row < _rows; ++row)
			{
				int rowStart = row * _columns;
				for (int col = 0; col < _columns; col++)
				{
					// The int passed to the transformer is the flat row-major index.
					resultStore.UnderlyingArray[rowStart + col] = transformer(_array[row, col], rowStart + col);
				}
			}

			return resultStore;
		}

		/// <summary>
		/// Transforms the current store to a new store by applying a transformation.
		/// </summary>
		public override RawDataStore<TData> TryTransformInPlace(Func<TData, TData> transformer)
		{
			for (int row = 0; row < _rows; row++)
				for (int col = 0; col < _columns; col++)
				{
					// Writes into the wrapped array, so the array passed to the constructor
					// changes as well.
					_array[row, col] = transformer(_array[row, col]);
				}

			return this;
		}

		/// <summary>
		/// Transforms the current store to a new store by applying a transformation.
		/// </summary>
		public override RawDataStore<TData> TryTransformInPlace(Func<TData, int, TData> transformer)
		{
			for (int row = 0; row < _rows; row++)
				for (int col = 0; col < _columns; col++)
				{
					_array[row, col] = transformer(_array[row, col], (row * _columns) + col);
				}

			return this;
		}
		#endregion
	}
}
