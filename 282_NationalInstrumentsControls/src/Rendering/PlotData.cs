namespace NationalInstruments.Controls.Rendering
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.Controls.Data;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.DataInfrastructure;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Represents plot data from a plot renderer for the typical case of a 2D plot.
    /// </summary>
#if CODE_ANALYSIS
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.Performance",
        "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes",
        Justification = "By design")]
#endif
    public struct PlotData
    {
        /// <summary>
        /// Represents an empty PlotData.
        /// </summary>
        public static readonly PlotData Empty = new PlotData();

        private static readonly DataMapperCollection _emptyDataMappers = new DataMapperCollection(Default<IDataMapper>.EmptyArray);

        internal static readonly PlotData EmptyRelativeData =
            new PlotData(RelativeDataCollection.Empty, _emptyDataMappers);

        internal static readonly PlotData InvalidRelativeData =
            new PlotData(RelativeDataCollection.Invalid, _emptyDataMappers);

        internal static readonly PlotData IgnoredRelativeData =
            new PlotData(RelativeDataCollection.Ignored, _emptyDataMappers);

        private readonly IBufferCollection _data;
        private readonly DataMapperCollection _dataMappers;
        private readonly ValidatableRelativeData[] _validatableRelativeData;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotData"/> struct.
        /// </summary>
        /// <param name="data">A buffer collection that comprises a plottable set of data.</param>
        /// <param name="dataMappers">Data mappers for the buffers used to calculate positions
        /// and cursor indicators.</param>
        public PlotData(IBufferCollection data, DataMapperCollection dataMappers)
        {
            data.NotNull("data");
            dataMappers.NotNull("dataMappers").Satisfies(dataMappers.Count == data.Count, "The number of data mappers and data buffers must be the same.");
            var isRelative = data is RelativeDataCollection;

            _data = data;
            _dataMappers = dataMappers;
            if (isRelative)
            {
                _validatableRelativeData = new ValidatableRelativeData[_dataMappers.Count];
                for (var i = 0; i < _validatableRelativeData.Length; ++i)
                {
                    _validatableRelativeData[i] = new ValidatableRelativeData(_data[i], _dataMappers[i]);
                }
            }
            else
            {
                _validatableRelativeData = null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotData"/> struct.
        /// </summary>
        /// <param name="data">A buffer collection that comprises a plottable set of data.</param>
        /// <param name="dataMappers">Data mappers for the buffers used to calculate positions
        /// and cursor indicators.</param>
        public PlotData(IBufferCollection data, IEnumerable<IDataMapper> dataMappers)
            : this(data, new DataMapperCollection(dataMappers))
        {
        }

        /// <summary>
        /// Gets a value indicating whether the PlotData contains any data.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return Data.Count == 0;
            }
        }

        /// <summary>
        /// Gets the buffers of data to be plotted.
        /// </summary>
        public IBufferCollection Data
        {
            get { return _data ?? BufferCollection.Empty; }
        }

        /// <summary>
        /// Gets the data mappers corresponding to each buffer in the plot.
        /// </summary>
        public DataMapperCollection DataMappers
        {
            get { return _dataMappers ?? _emptyDataMappers; }
        }

        internal IEnumerable<IBuffer> Buffers
        {
            get { return Data.Cast<IBuffer>(); }
        }

        /// <summary>
        /// Returns a string that represents the plot data.
        /// </summary>
        /// <returns>A string that represents the plot data.</returns>
        public override string ToString()
        {
            return "{0}: Count={1}".FormatWithCurrentCulture(GetType().GetDisplayName(), Data.Count);
        }

        internal bool IsValid
        {
            get
            {
                return Buffers.All(b => !b.IsDisposed);
            }
        }

        private bool IsRelativeData
        {
            get { return Data is RelativeDataCollection; }
        }

        internal Buffer<double> GetRelativeData(int dimension, bool returnNullForStaleDataThatCannotBeUpdated = false)
        {
            if (!IsRelativeData)
            {
                return GetCachedRelativeBuffer(dimension);
            }

            return returnNullForStaleDataThatCannotBeUpdated
                ? _validatableRelativeData[dimension].TryGetData()
                : _validatableRelativeData[dimension].GetData();
        }

        internal RelativeDataCollection GetRelativeData(bool returnEmptyForStaleDataThatCannotBeUpdated = false)
        {
            var count = Data.Count;
            if (count == 0)
            {
                return RelativeDataCollection.Empty;
            }

            if (!IsRelativeData)
            {
                var buffers = new List<Buffer<double>>(count);
                for (var i = 0; i < count; ++i)
                {
                    var buffer = GetCachedRelativeBuffer(i);
                    if (buffer == null)
                    {
                        break;
                    }

                    buffers.Add(buffer);
                }

                return buffers.Count == count
                    ? new RelativeDataCollection(buffers)
                    : RelativeDataCollection.Empty;
            }

            if (returnEmptyForStaleDataThatCannotBeUpdated)
            {
                bool allBuffersValid = true;
                for (int i = 0; allBuffersValid && i < _validatableRelativeData.Length; ++i)
                {
                    allBuffersValid = _validatableRelativeData[i].IsValid;
                }

                return allBuffersValid ? Data.AssertType<RelativeDataCollection>() : RelativeDataCollection.Empty;
            }
            else
            {
                return Data.AssertType<RelativeDataCollection>();
            }
        }

        internal PlotData Copy(
            BufferLifetimeOperations bufferOps, 
            Func<Trait, Trait> traitFilter = null)
        {
            if (IsEmpty)
            {
                return this;
            }

            var filter = BufferLifetimeOperations.CombineTraitFilters(CachingServiceTrait.FilterCacheTraits, traitFilter);
            var buffers = bufferOps.GetReadableBuffers(Buffers, filter);
            return new PlotData(CreateBufferCollection(buffers), DataMappers);
        }

        internal PlotData Subset(IList<int> indices)
        {
            if (indices.Count == Data.Count)
            {
                return this;
            }

            var count = indices.Count;
            var selectedBuffers = new IBuffer[count];
            var selectedDataMappers = new IDataMapper[count];
            for (int i = 0; i < count; ++i)
            {
                var index = indices[i];
                selectedBuffers[i] = Data[index];
                selectedDataMappers[i] = DataMappers[index];
            }

            return new PlotData(CreateBufferCollection(selectedBuffers), selectedDataMappers);
        }

        private/*can't be static*/ IBufferCollection CreateBufferCollection(IEnumerable<IBuffer> buffers)
        {
            if (IsRelativeData)
            {
                return new RelativeDataCollection(buffers.Cast<Buffer<double>>());
            }

            return buffers as BufferCollection ?? new BufferCollection(buffers);
        }

        private Buffer<double> GetCachedRelativeBuffer(int dimension)
        {
            var rawBuffer = Data[dimension];
            if (rawBuffer.IsDisposed)
            {
                return null;
            }

            var cacheName = "Relative Data Cache Dimension " + dimension;
            return CachingServiceTrait.Retrieve<ValidatableRelativeData>(rawBuffer, cacheName)?.TryGetData() ??
                CreateCachedRelativeBuffer(dimension, rawBuffer, cacheName);
        }

        private Buffer<double> CreateCachedRelativeBuffer(
            int dimension,
            IBuffer rawBuffer,
            string cacheName)
        {
            using (var normalizedBuffer = TryGetReadableBuffer(rawBuffer))
            {
                if (normalizedBuffer != null)
                {
                    var validatableRelativeData = new ValidatableRelativeData(normalizedBuffer, DataMappers[dimension]);
                    var relativeBuffer = validatableRelativeData.GetData();
                    CachingServiceTrait.Cache(rawBuffer, cacheName, validatableRelativeData);
                    return relativeBuffer;
                }
            }

            return null;
        }

        private static IBuffer TryGetReadableBuffer(IBuffer rawBuffer)
        {
            try
            {
                return rawBuffer.GetReadable();
            }
            catch (ObjectDisposedException)
            {
                return null;
            }
        }
    }
}
