/*
 * Wraps a list of buffers and their per-dimension data types in an opaque value, with a descriptor
 * struct that composes and decomposes it for the data infrastructure. The constructor takes
 * readable buffers under the cached-buffers-and-traits lifetime and then disposes the passed
 * buffers under the buffers-only lifetime. GetData hands out readable buffers on each call, and
 * ClearData releases the held ones.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure;
using System.Collections.ObjectModel;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;

using NationalInstruments.Restricted;
namespace NationalInstruments.Controls.Internal {

    /// <summary>
    /// An opaque object that references a buffer or set of buffers.
    /// </summary>
    /// <remarks>
    /// This type is not intended for direct use by the end user. 
    /// </remarks>

    [DataTypeDescriptor(typeof(DataReferenceDescriptor))]
    internal sealed class DataReference {

        private IList<IBuffer> _data;

        /// <summary>
        /// The dimension types are stored as given and are not checked against the buffers.
        /// </summary>
        public DataReference (IList<IBuffer> data, ReadOnlyCollection<Type> dimensionDataTypes) {
            ReferenceDimensionDataTypes = dimensionDataTypes;
            _data = CacheBufferOps.GetReadableBuffers(data);
            // The caller's buffers are disposed here; the instance keeps only what
            // GetReadableBuffers returned.
            UseBufferOps.DisposeAllBuffers(data);
       }

        private static BufferLifetimeOperations CacheBufferOps {
            get {
                return BufferLifetimeOperations.CachedBuffersAndTraits;
            }
        }

        private static BufferLifetimeOperations UseBufferOps {
            get {
                return BufferLifetimeOperations.BuffersOnly;
            }
        }

        /// <summary>
        /// Specifies the expected data type of dimensions.
        /// </summary>
        public ReadOnlyCollection<Type> ReferenceDimensionDataTypes {
            get;
            private set;
        }

        public IList<IBuffer> GetData() {
            return UseBufferOps.GetReadableBuffers(_data);
        }

        public void ClearData() {
            // The Count check makes repeated calls harmless, because after the first call the
            // empty array leaves nothing to dispose.
            if (_data.Count > 0) {
                CacheBufferOps.DisposeAllBuffers(_data);
                _data = Default<IBuffer>.EmptyArray;
            }
        }

        /// <summary>
        /// One entry per buffer, in order; for example, an int buffer followed by a double buffer
        /// gives int, double.
        /// </summary>
        public static ReadOnlyCollection<Type> GetDimensionDataTypes(IList<IBuffer> data) {
            var dataTypeArray = new Type[data.Count];
            for(int i = 0; i < dataTypeArray.Length; ++i) {
                dataTypeArray[i] = data[i].DataType;
            }
            return dataTypeArray.ToReadOnlyCollection();
        }
    }

    internal struct DataReferenceDescriptor : 
        IOpMultiSample<DataReference> {

        #region IDataTypeDescriptor<DataReference> Members

        /// <summary>
        /// A single empty int buffer paired with one int dimension type.
        /// </summary>
        public DataReference GetDefaultValue() {
            var defaultValue = new IBuffer[] { BufferPool.GetEmptyBuffer<int>() };
            var defaultDimensionTypes = new Type[] { typeof(int) }.ToReadOnlyCollection();
            return new DataReference(defaultValue, defaultDimensionTypes);
        }

        /// <summary>
        /// Returns the stored types; decomposeOption is not used, and Decompose ignores its option
        /// too.
        /// </summary>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(DataReference value, Trait decomposeOption) {
            return value.ReferenceDimensionDataTypes;
        }

        public IList<IBuffer> Decompose(DataReference value, Trait decomposeOption) {
            return value.GetData();
        }

        /// <summary>
        /// Dimension types are taken from the buffers themselves, and the constructor then disposes
        /// the passed buffers.
        /// </summary>
        public DataReference Compose(IList<IBuffer> dimensionValues, Trait composeOption) {
            return new DataReference(dimensionValues, DataReference.GetDimensionDataTypes(dimensionValues));
        }
        #endregion

    }
}
