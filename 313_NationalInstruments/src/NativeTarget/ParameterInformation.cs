/*
 * Copies a native parameter description from a pointer and wraps its data type descriptor in a
 * NativeDataType. Names are read from ANSI string pointers each time they are requested. Disposing
 * frees those strings and the data type wrapper, and the finalizer frees only the strings.
 */
using System;
using System.Runtime.InteropServices;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget
{
    #region ParameterInformation

    internal sealed class ParameterInformation : IDisposable
    {
        #region Constructor

        internal ParameterInformation(IntPtr parameterStructPointer)
        {
            _parameterStruct = MarshalingHelper.GetMarshaledStruct<ParameterStruct>(parameterStructPointer);
            // The data type wrapper is created against the shared NativeExecutionLibrary instance;
            // ParameterTdr reads its pointer from that wrapper.
            _nativeDataType = new NativeDataType(_parameterStruct.ParameterTdr, NativeExecutionLibrary.Instance);
        }

        #endregion

        #region Finalizer

        ~ParameterInformation()
        {
            Dispose(false);
        }

        #endregion

        #region Internal Properties

        internal ParameterFlags ParameterFlags => _parameterStruct.ParameterFlags;

        internal bool Required => _parameterStruct.Required;

        internal TdrPointer ParameterTdr => _nativeDataType.TdrPointer;

        /// <summary>
        /// Each access decodes the native ANSI string again, so it must not be read after Dispose
        /// has freed that memory.
        /// </summary>
        internal string DataName => Marshal.PtrToStringAnsi(_parameterStruct.DataName);

        internal string ShortName => Marshal.PtrToStringAnsi(_parameterStruct.ShortName);

        internal string LongName => Marshal.PtrToStringAnsi(_parameterStruct.LongName);

        #endregion
        #region IDisposable Implementation

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose disposes the data type wrapper; both paths drop it and free the
        /// three name strings.
        /// </summary>
        private void Dispose(bool isDispose)
        {
            if (isDispose)
            {
                _nativeDataType?.Dispose();
            }
            _nativeDataType = null;

            MarshalingHelper.FreeComAllocationAndSetToZero(ref _parameterStruct.DataName);
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _parameterStruct.LongName);
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _parameterStruct.ShortName);
        }

        #endregion

        #region Private Members

        private ParameterStruct _parameterStruct;
        private NativeDataType _nativeDataType;

        #endregion
    }

    #endregion
}
