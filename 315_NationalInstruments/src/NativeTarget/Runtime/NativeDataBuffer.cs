using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime.Marshaling;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// The data buffer can contain values in either managed or native format.  Associated with the data buffer
    /// is the native data type which is used to convert the data from native to managed form.  Managed objects are
    /// read-only.
    /// </summary>
    public sealed partial class NativeDataBuffer : IDisposable
    {
        /// <summary>
        /// The last time updates were done to the data buffer.
        /// </summary>
        private DateTime _lastUpdateTime;

        /// <summary>
        /// Represents the data in native format.
        /// </summary>
        internal IntPtr DataPointer { get; private set; }

        /// <summary>
        /// The ValriTor type of the items in this data buffer.
        /// </summary>
        public NativeTypeCode DataTypeCode { get; private set; }

        /// <summary>
        /// The type of the items in this data buffer.
        /// </summary>
        private NativeDataType _dataType;

        /// <summary>
        /// This helper object allows to read/write managed objects from the DataBuffer.
        /// </summary>
        private readonly NativeMarshal _marshaler;

        /// <summary>
        /// The managed data.  Can be a primitive.  Either a NativeCluster, NativeArray, or a NativeTimestamp.
        /// </summary>
        private object _managedData;

        /// <summary>
        /// The object used to lock access to both managed and native data.
        /// </summary>
        private readonly object _lockObject = new object();

        /// <summary>
        /// Creates a new data buffer wrapper using the given marshaling object.  This method will make a copy
        /// of the data pointer and the native data type.
        /// </summary>
        /// <param name="marshaler">the marshaler used to move data between native and managed</param>
        /// <param name="data">the data buffer in which to read native data from</param>
        /// <param name="type">the type of the native data</param>
        /// <returns>the newly created data buffer</returns>
        public static NativeDataBuffer CreateNativeDataBuffer(NativeMarshal marshaler, IntPtr data, NativeDataType type)
        {
            // The original code is kept because sub-array and substring types are replaced below
            // by their full array or string type.
            var originalTypeCode = type.NativeTypeCode;
            if (originalTypeCode.IsPrimitive())
            {
                // Primitives are read into managed form immediately, so no native memory is held.
                var managedData = MarshalData(marshaler, data, type, null);
                return new NativeDataBuffer(marshaler, managedData, originalTypeCode);
            }

            IntPtr dataCopy;
            NativeDataType typeCopy;

            // using NativeTypeCode instead of bunch of IsXXX is because NativeDataType in managed land is wrapping
            // only liruntime.dll pointer. This single pointer can mean multiple types depending on TypeCode.
            // AB# 853024
            if (originalTypeCode == NativeTypeCode.subArrayCode)
            {
                // A sub-array is copied into a standalone array, and the type is switched so later
                // reads use the array type.
                NativeRuntimeExecutionLibrary.Instance.CopyNativeSubArrayToArray(type, data, out dataCopy);
                type = marshaler.InteropLibrary.GetArrayTypeFromSubArrayType(type);
            }
            else if (originalTypeCode == NativeTypeCode.substringCode)
            {
                // A substring is likewise copied into a standalone string with a matching string
                // type.
                NativeRuntimeExecutionLibrary.Instance.CopyNativeSubStringToString(type, data, out dataCopy);
                type = marshaler.InteropLibrary.GetStringTypeFromSubStringType(type);
            }
            else
            {
                NativeRuntimeExecutionLibrary.Instance.CopyNativeData(type, data, out dataCopy);
            }

            // The buffer owns this type copy and disposes it; the caller keeps ownership of the
            // type it passed in.
            typeCopy = type.Copy();

            return new NativeDataBuffer(marshaler, dataCopy, typeCopy, originalTypeCode);
        }

        /// <summary>
        /// Creates a new data buffer wrapper using the given marshaling object.  This method will also convert
        /// the flattened data into a native format and store it within the data buffer, unlike the
        /// CreateNativeDataBuffer method above.
        /// </summary>
        /// <param name="flattenedData">the data buffer to retrieve data from</param>
        /// <param name="type">the type of the data</param>
        /// <param name="marshaler">the marshaler object used to move data between native and managed</param>
        /// <returns>the newly created data buffer</returns>
        public static NativeDataBuffer CreateNativeDataBuffer(byte[] flattenedData, NativeDataType type, NativeMarshal marshaler)
        {
            // The buffer takes ownership of this allocation and releases it on first read or on
            // dispose.
            IntPtr pDataBuffer = NativeRuntimeExecutionLibrary.Instance.AllocateTdrDataBuffer(type, false);

            // The type code stored is that of the unflattened type itself, with no sub-array or
            // substring remapping.
            var dataBuffer = new NativeDataBuffer(marshaler, pDataBuffer, type.Copy(), type.NativeTypeCode);
            try
            {
                NativeRuntimeExecutionLibrary.Instance.UnflattenDataToTdrDataPointer(flattenedData, flattenedData.Length, 0, type, pDataBuffer);
            }
            catch
            {
                dataBuffer.Dispose();
                throw;
            }

            return dataBuffer;
        }

        /// <summary>
        /// Converts the NDR datatype into the ValriTor corresponding to the native type.
        /// </summary>
        /// <param name="nativeDataType">the native data type</param>
        /// <returns>the NI type system type</returns>
        public ValriTor GetValriTorFromNativeDataType(NativeDataType nativeDataType)
        {
            return _marshaler.GetValriTor(nativeDataType);
        }

        /// <summary>
        /// Returns the managed value associated with this buffer.  If there's something in native format, this
        /// will convert it to managed format.  Removes the native format from the data buffer.
        /// </summary>
        /// <returns>the managed value</returns>
        public object GetManagedValue()
        {
            lock (_lockObject)
            {
                // A zero pointer means the value is already managed: a primitive, or already read
                // once.
                if (DataPointer == IntPtr.Zero)
                {
                    return _managedData;
                }

                try
                {
                    // Conversion happens once; later calls return the cached object without
                    // touching native memory.
                    _managedData = MarshalData(_marshaler, DataPointer, _dataType, null);
                    _lastUpdateTime = DateTime.UtcNow;
                }
                finally
                {
                    // The native data is released even when marshalling throws, so a failed read
                    // does not leak; such a buffer then returns the previous managed value, null
                    // if never read.
                    DisposeDataPointer();
                }

                return _managedData;
            }
        }

        /// <summary>
        /// Tries to return a custom managed value directly from the native data buffer. If this is successfully
        /// executed, stored native data is never disposed.
        /// </summary>
        /// <param name="customDataReader"> A delegate that will read the managed value from the native data buffer.</param>
        /// <param name="value">Receives the managed value read from the native data buffer.</param>
        public bool TryGetManagedValueUsingCustomReader(BufferToRawDataCopier customDataReader, out object value)
        {
            Verifier.VerifyArgumentIsNotNull(customDataReader, nameof(customDataReader));

            value = null;
            lock (_lockObject)
            {
                // Returns false once the native data is gone, so callers must fall back to
                // GetManagedValue.
                if (DataPointer == IntPtr.Zero)
                {
                    return false;
                }

                // The reader runs under the lock, so the pointer cannot be freed while it reads.
                value = customDataReader(DataPointer);
            }

            return true;
        }

        /// <summary>
        /// Gets the time at which the updates to this data buffer were done.
        /// </summary>
        /// <returns>the time at which updates to the data buffer were done</returns>
        public DateTime GetLastUpdateTime()
        {
            // Stays the default value until native data is converted, unless the buffer was built
            // from managed data.
            return _lastUpdateTime;
        }

        /// <summary>
        /// Creates a new data buffer wrapper using the given marshaling object.
        /// </summary>
        /// <param name="marshaler">the marshaler object used to move data between native and managed</param>
        /// <param name="dataPointer">a pointer to the native data</param>
        /// <param name="type">the type of data contained in the native pointer</param>
        /// <param name="typeCode">the ValriTor code used to store the buffer in the table</param>
        private NativeDataBuffer(NativeMarshal marshaler, IntPtr dataPointer, NativeDataType type, NativeTypeCode typeCode)
        {
            _marshaler = marshaler;
            DataPointer = dataPointer;
            _dataType = type;
            DataTypeCode = typeCode;
        }

        /// <summary>
        /// Creates a new data buffer wrapper using the given marshaling object and the managed data.
        /// </summary>
        /// <param name="marshaler">the marshaler object used to move data between native and managed</param>
        /// <param name="managedData">the managed data</param>
        /// <param name="typeCode">the ValriTor code used to store the buffer in the table</param>
        private NativeDataBuffer(NativeMarshal marshaler, object managedData, NativeTypeCode typeCode)
        {
            _marshaler = marshaler;
            _managedData = managedData;
            // Managed data counts as updated at creation; native buffers get a time only when
            // converted.
            _lastUpdateTime = DateTime.UtcNow;
            DataTypeCode = typeCode;
        }

        /// <summary>
        /// Marshals the native data into a managed representation.
        /// </summary>
        /// <param name="marshaler">the marshaling object used to marshal the data</param>
        /// <param name="dataPointer">the pointer containing the native data</param>
        /// <param name="dataType">the type of the data</param>
        /// <param name="currentValue">the potential area in managed memory to read the native data into</param>
        /// <returns>the managed representation of the native data</returns>
        private static unsafe object MarshalData(NativeMarshal marshaler, IntPtr dataPointer, NativeDataType dataType, object currentValue)
        {
            // The reader works directly on the raw pointer, so the pointer must stay valid for the
            // call.
            return marshaler.GetReader(dataType)((void*)dataPointer, currentValue, null);
        }

        /// <summary>
        /// Releases the native handle if the buffer should be disposed from alloc-dealloc perspective.
        /// </summary>
        /// <summary>
        /// Releases the native data (its contents, then the buffer) once; the buffer then holds managed data only.
        /// </summary>
        private void DisposeDataPointer()
        {
            if (DataPointer != IntPtr.Zero)
            {
                _marshaler.InteropLibrary.DeflateNativeData(_dataType, DataPointer);
                _marshaler.InteropLibrary.DSDisposePointer(DataPointer);
                DataPointer = IntPtr.Zero;
            }
        }

        public void Dispose()
        {
            lock (_lockObject)
            {
                // Runs under the lock so disposal cannot free the pointer in the middle of a read.
                Dispose(true);
            }
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            DisposeDataPointer();

            if (_dataType != null)
            {
                _dataType.Dispose();
                _dataType = null;
            }
        }

        ~NativeDataBuffer()
        {
            try
            {
                // The finalizer releases native memory without the lock, since no other thread can
                // still reach this object.
                Dispose(false);
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            { }
        }
    }
}
