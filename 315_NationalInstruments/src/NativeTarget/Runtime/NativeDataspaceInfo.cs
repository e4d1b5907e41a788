using System;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// This dataspace info class depends upon the native implementation of the interop layer to provide the correct
    /// dataspace information.
    /// </summary>
    public class NativeDataspaceInfo
    {
        /// <summary>
        /// Copies from the managed data to the native data.
        /// </summary>
        internal Marshaling.DataToBufferCopier CopyToNativeProcedure
        {
            get; set;
        }

        /// <summary>
        /// Copies from the native data to the managed data.
        /// </summary>
        internal Marshaling.BufferToDataCopier CopyFromNativeProcedure
        {
            get; set;
        }

        /// <summary>
        /// Packs the native data into a flatbuffer.
        /// </summary>
        internal NativeDataPacker PackDataProcedure
        {
            get; set;
        }

        /// <summary>
        /// Unpacks a flatbuffer into the native data.
        /// </summary>
        internal NativeDataUnpacker UnpackDataProcedure
        {
            get; set;
        }

        /// <summary>
        /// Caches a pointer to the dataspace information providing the native data (DCO) buffer.
        /// </summary>
        internal IntPtr DcoDataPointerCache
        {
            get; set;
        }

        /// <summary>
        /// Caches the bindable data object to access the native data in a binary managed way.
        /// </summary>
        internal NativeBindableData BindableData
        {
            get; set;
        }

        /// <summary>
        /// Constructs a new dataspace info.
        /// </summary>
        public NativeDataspaceInfo()
        {
            // Every member starts null or zero, so nothing here is usable until the copy, pack and
            // unpack procedures are assigned.
            CopyToNativeProcedure = default(Marshaling.DataToBufferCopier);
            CopyFromNativeProcedure = default(Marshaling.BufferToDataCopier);
            DcoDataPointerCache = IntPtr.Zero;
            BindableData = default(NativeBindableData);
            PackDataProcedure = default(NativeDataPacker);
            UnpackDataProcedure = default(NativeDataUnpacker);
        }

        /// <summary>
        /// Constructs a new dataspace info with primed information.
        /// </summary>
        public NativeDataspaceInfo(NativeDataspaceInfo value)
        {
            // Only the four procedures are taken from value; the same delegate instances are then
            // shared by both objects.
            CopyToNativeProcedure = value.CopyToNativeProcedure;
            CopyFromNativeProcedure = value.CopyFromNativeProcedure;
            PackDataProcedure = value.PackDataProcedure;
            UnpackDataProcedure = value.UnpackDataProcedure;
            // The pointer cache and bindable data are reset rather than copied, so a primed copy
            // never points at the native buffer of the instance it was built from.
            DcoDataPointerCache = IntPtr.Zero;
            BindableData = default(NativeBindableData);
        }
    }
}
