/*
 * Converts values of one NativeDataType between packed data and native buffers, using the packer
 * and unpacker that NativeMarshal returns for that type; both are fetched once in the constructor
 * and reused on every call. UnpackToNativeBuffer allocates a new data buffer of the type and fills
 * it from a PackedDataValue. PackNativeBuffer writes an existing buffer into a FlatBufferBuilder
 * and returns its offset.
 */
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.PackedData;
using System;
using Google.FlatBuffers;

namespace NationalInstruments.NativeTarget.Runtime
{
    internal class NativeValuePacker : Disposable, INativeValuePacker, IDisposable
    {
        NativeDataType _nativeType;
        NativeMarshal _nativeMarshal;
        NativeDataPacker _packer;
        NativeDataUnpacker _unpacker;

        public NativeValuePacker(NativeDataType nativeType, NativeMarshal nativeMarshal)
        {
            _nativeType = nativeType;
            _nativeMarshal = nativeMarshal;
            _packer = _nativeMarshal.GetPacker(_nativeType);
            _unpacker = _nativeMarshal.GetUnpacker(_nativeType);
        }

        protected override void DisposeManagedResources()
        {
            // Disposing this packer also disposes the NativeDataType it was built with, so that
            // type must not be used after this object is disposed.
            _nativeType?.Dispose();
            base.DisposeManagedResources();
        }

        public unsafe IntPtr UnpackToNativeBuffer(PackedDataValue packedData)
        {
            // A new buffer of the packer's type, owned by the caller, as NativeMarshal.WriteIntoNativeHandle gives.
            var buffer = NativeRuntimeExecutionLibrary.Instance.AllocateTdrDataBuffer(_nativeType, false);
            _unpacker.Unpack(buffer.ToPointer(), packedData);
            return buffer;
        }

        public unsafe PackedDataOffset PackNativeBuffer(FlatBufferBuilder builder, IntPtr buffer)
        {
            return _packer.Pack(builder, true, buffer.ToPointer(), null, null);
        }
    }
}
