using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Class with descriptor-related utility methods
    /// </summary>
    public static class DescriptorUtility
    {
        /// <summary>
        /// Plotting timelines with ignored timestamps start at the LabVIEW epoch, which is zero
        /// LabVIEW time in UTC.
        /// </summary>
        private static readonly PrecisionDateTime LVEpoch = PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc);

        private static readonly IGenericMaker<Func<NativeDataWrapper, ILockableDataStore>>
            _makeLockableAnalogWaveformDataStore = GenericMemberUtility.CreateTypeMaker
                <NativeDataWrapper, ILockableDataStore>(
                    typeof(Array1DAnalogWaveformLockableDataStore<>));

        /// <summary>
        /// The maker is built from a sample closed type and re-instantiated for the actual source
        /// type.
        /// </summary>
        private static readonly IGenericMaker<Func<object, IEnumerable<object>>> _makeLockableDataEnumerator =
            GenericMemberUtility.CreateMethodMaker<object, IEnumerable<object>>(() =>
                EnumerateLockableArrayWrapper<double[], Array1DDescriptor<double>>(null));
        /// <summary>
        /// Attempts to get a function that can enumerate the underlying data.
        /// 
        /// For back compatibility purposes this allows the use of IEnumerable where the data source actually
        /// has multiple IEnumerables inside it.
        /// </summary>
        /// <param name="dataSource">The data source to be enumerated.</param>
        /// <param name="enumeratorConverter">The converter that can enumerate the data source.</param>
        /// <returns>Indicates whether an enumerator converter was found.</returns>
        public static bool TryGetLockableDataEnumeratorConverter(object dataSource, out Func<object, IEnumerable<object>> enumeratorConverter)
        {
            // dataSource must not be null, because GetType is called on it directly.
            var sourceType = dataSource.GetType();
            enumeratorConverter = _makeLockableDataEnumerator.Make(sourceType);
            return enumeratorConverter != null;
        }

        /// <summary>
        /// Create trait NamedValueTrait for notifying that returned buffer is cached data
        /// </summary>
        /// <param name="notifyCachedLifetimeProvider">function</param>
        /// <returns>Trait to be added to buffer</returns>
        public static NamedValueTrait CreateCachedLifetimeProviderTrait(Func<IDisposable> notifyCachedLifetimeProvider)
        {
            return new NamedValueTrait("Cached Lifetime Provider", notifyCachedLifetimeProvider);
        }

        /// <summary>
        /// Create Buffer with indices for 1D buffer
        /// </summary>
        /// <param name="size">Size of buffer to create</param>
        /// <param name="start">Starting index for the sequence. Defaults to 0.</param>
        /// <returns>Buffer containing sequence of indices</returns>
        public static Buffer<int> Create1DIndexBuffer(int size, int start = 0)
        {
            var indexBuffer = SequenceBufferPool.CreateIntervalBuffer(size, Unit.None, start, 1);
            indexBuffer.Traits.Add(IndexBufferTrait.Instance);
            return indexBuffer;
        }

        /// <summary>
        /// Create row index for 2D buffer
        /// </summary>
        /// <param name="rows">Rows in source</param>
        /// <param name="columns">Column in source</param>
        public static Buffer<int> Create2DRowIndexBuffer(int rows, int columns)
        {
            var totalSize = rows * columns;
            // Each row index is repeated once per column, and the repeat is kept at 1 or more. For
            // example, 2 rows and 3 columns give 0,0,0,1,1,1.
            var repeat = Math.Max(columns, 1);
            var rowIndexBuffer = SequenceBufferPool.CreateIntervalBuffer(totalSize, Unit.None, 0, 1, repeat);
            rowIndexBuffer.Traits.Add(IndexBufferTrait.Instance);
            return rowIndexBuffer;
        }

        /// <summary>
        /// Create Column index for 2D buffer
        /// </summary>
        /// <param name="rows">Rows in source</param>
        /// <param name="columns">Column in source</param>
        public static Buffer<int> Create2DColumnIndexBuffer(int rows, int columns)
        {
            Buffer<int> columnIndexBuffer;

            // With a single column, the rows are the only dimension.
            if (columns == 1)
            {
                // If Source array is being transposed, the columns index will only contain 
                // repeated copies of the index 0.
                var repeat = Math.Max(1, rows);
                columnIndexBuffer = SequenceBufferPool.CreateIntervalBuffer(rows, Unit.None, 0, 1, repeat);
            }
            else
            {
                // Source array is not being transposed
                using (var firstRow = SequenceBufferPool.CreateIntervalBuffer(columns, Unit.None, 0, 1, 1))
                {
                    // The first row 0..columns-1 is repeated once per row. For example, 2 rows and
                    // 3 columns give 0,1,2,0,1,2. The source buffer is disposed after joining.
                    columnIndexBuffer = BufferPool.Join(Enumerable.Repeat(firstRow, rows), Unit.None);
                }
            }

            columnIndexBuffer.Traits.Add(IndexBufferTrait.Instance);
            return columnIndexBuffer;
        }

        /// <summary>
        /// Update waveform timing buffer
        /// </summary>
        /// <param name="timingBuffer">Buffer to use</param>
        /// <param name="waveform">Waveform to update from</param>
        /// <param name="ignoreTimeStamp">When true, always use the timing information provided on waveform to create timing buffer, otherwise use time buffer on waveform</param>
        /// <returns>Updated buffer</returns>
        public static IBuffer UpdateWaveformTimingBuffer(this IBuffer timingBuffer, ITimedWaveform waveform, bool ignoreTimeStamp)
        {
            if (timingBuffer.DataType == typeof(PrecisionDateTime))
            {
                if (ignoreTimeStamp)
                {
                    if (waveform.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Irregular)
                    {
                        using (var original = (Buffer<PrecisionDateTime>)timingBuffer)
                        {
                            var start = original[0];
                            // Irregular timestamps are shifted so the first sample falls on the
                            // epoch while the spacing between samples is kept.
                            timingBuffer = original.Transform(t => LVEpoch + (t - start), original.Unit, original.Traits);
                        }
                    }
                    else
                    {
                        // The size is read before the buffer is disposed.
                        var size = timingBuffer.Size;
                        timingBuffer.Dispose();
                        var deltaT = waveform.PrecisionTiming.SampleInterval;
                        timingBuffer = SequenceBufferPool.CreateIntervalBuffer(size, Unit.None, LVEpoch, deltaT);
                    }
                }
                // Currently we always assume the incoming waveform is monotonic and therefore so is 
                // the timing information.
                timingBuffer.Traits.Add(MonotonicityTrait.GetTrait(TraitScope.BufferScope, Monotonicity.Increasing, false));
            }

            // A cached start stored on the waveform is passed on as a trait whatever type the
            // timing buffer has.
            var cachedStart = ((IWaveform)waveform).ExtendedProperties["Cached Start"];
            if (cachedStart != null)
            {
                timingBuffer.Traits.Add(new NamedValueTrait("Cached Start", cachedStart));
            }

            return timingBuffer;
        }

        /// <summary>
        /// Create a buffer for an immutable array with possibly cached lifetime
        /// </summary>
        /// <typeparam name="T">Type of buffer</typeparam>
        public static Buffer<T> CreateBufferForImmutableArray<T>(T[] immutableArray, Unit unit)
        {
            return CreateBuffer(new Array1DImmutableDataStore<T>(immutableArray), unit);
        }

        /// <summary>
        /// Create a buffer for an immutable 2D array with possibly cached lifetime
        /// </summary>
        /// <typeparam name="T">Type of buffer</typeparam>
        /// <param name="immutableArray">2D immutable  array to create buffer on top of</param>
        /// <param name="unit">Unit to use</param>
        public static Buffer<T> CreateBufferForImmutableArray<T>(T[,] immutableArray, Unit unit)
        {
            return CreateBuffer(new Array2DImmutableDataStore<T>(immutableArray), unit);
        }

        /// <summary>
        /// Create a buffer that does not have nested type arguments.
        /// </summary>
        /// <typeparam name="TData">Type of buffer</typeparam>
        /// <param name="dataStore">Data store to use</param>
        /// <param name="unit">Unit to use</param>
        public static Buffer<TData> CreateBuffer<TData>(this RawDataStore<TData> dataStore, Unit unit)
        {
            return UtilityBufferPool.CreateBufferCore(dataStore, unit);
        }

        /// <summary>
        /// Decomposes the source and lists the items of the last component. All decomposition parts
        /// are disposed even when enumeration throws.
        /// </summary>
        private static IEnumerable<object> EnumerateLockableArrayWrapper<TSource, TOperations>(object dataSource)
            where TOperations : struct, IOpMultiSample<TSource>
        {
            var source = (TSource)dataSource;
            if (source == null)
                return new object[0];

            var operations = new TOperations();
            var decomposition = operations.Decompose(source, null);

            try
            {
                var lockable = decomposition.Last();
                return ((IEnumerable)lockable).Cast<object>().ToList();
            }
            finally
            {
                decomposition.DisposeAll();
            }
        }

        /// <summary>
        /// Returns the type argument T when derivedType closes baseType, or null when it does not.
        /// </summary>
        private static Type TryGetSingleTypeArgumentAssignment(Type baseType, Type derivedType)
        {
            var assignedAttributes = GenericMemberUtility.GetAssignedTypeArguments(baseType, derivedType);
            return assignedAttributes.FirstOrDefault()?.Assignments[0];
        }

        internal static IBuffer CreateBuffer<T>(this NativeDataWrapperArray1D<T> wrapper, Unit unit)
        {
            ILockableDataStore dataStore;
            // Arrays of analog waveforms get a per-element reference store built by reflection;
            // all other element types use a scalar store.
            var derivedType = TryGetSingleTypeArgumentAssignment(typeof(AnalogWaveform<>), typeof(T));
            if (derivedType != null)
                dataStore = _makeLockableAnalogWaveformDataStore.Make(derivedType)(wrapper);
            else
                dataStore = new Array1DScalarLockableDataStore<T>(wrapper);

            var buffer = dataStore.ToBuffer(unit);
            // The cached-lifetime trait lets consumers open a caching scope that suppresses
            // reference counting while they cache the buffer.
            buffer.Traits.Add(dataStore.CachedLifetimeProviderTrait);
            return buffer;
        }

        private sealed class UtilityBufferPool : BufferPool
        {
            private static readonly UtilityBufferPool Instance = new UtilityBufferPool();

            private UtilityBufferPool()
            {
            }

            public static Buffer<TData> CreateBufferCore<TData>(RawDataStore<TData> dataStore, Unit unit)
            {
                return Instance.CreateBuffer(dataStore, unit);
            }
        }

        private interface ILockableDataStore
        {
            NamedValueTrait CachedLifetimeProviderTrait { get; }
            IBuffer ToBuffer(Unit unit);
        }

        private sealed class Array1DScalarLockableDataStore<TData> : Array1DLockableDataStore<TData[], TData>, ILockableDataStore
        {
            public Array1DScalarLockableDataStore(NativeDataWrapperArray1D<TData> wrapper)
                : base(new LockableDataStoreHelper<TData[]>(wrapper))
            {
            }

            protected override TData[] GetArray()
            {
                return Helper.Value;
            }

            public IBuffer ToBuffer(Unit unit)
            {
                return CreateBuffer(this, unit);
            }
        }

        private sealed class Array1DAnalogWaveformLockableDataStore<TData> : Array1DLockableDataStore<AnalogWaveform<TData>[], Array1DAnalogWaveformLockableReference<TData>>, ILockableDataStore
        {
            private readonly Array1DAnalogWaveformLockableReference<TData>[] _array;

            public Array1DAnalogWaveformLockableDataStore(NativeDataWrapperArray1D<AnalogWaveform<TData>> wrapper)
                : base(new LockableDataStoreHelper<AnalogWaveform<TData>[]>(wrapper))
            {
                // This reads the length of the array locked at construction, so each element
                // reference is created over that same helper.
                var array = Helper;
                var length = array.Value.Length;
                _array = new Array1DAnalogWaveformLockableReference<TData>[length];
                for (int i = 0; i < length; ++i)
                    _array[i] = new Array1DAnalogWaveformLockableReference<TData>(array, i);
            }

            protected override Array1DAnalogWaveformLockableReference<TData>[] GetArray()
            {
                return _array;
            }

            public IBuffer ToBuffer(Unit unit)
            {
                return CreateBuffer(this, unit);
            }
        }
    }
}
