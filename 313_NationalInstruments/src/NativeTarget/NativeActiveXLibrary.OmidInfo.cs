using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// The other half of the native ActiveX library (written new: its three class queries call this reader, which the tree
    /// doesn't hold): reads a class description the native library filled in and frees the strings and the interface
    /// array it allocated with the COM task allocator.
    /// </summary>
    public partial class NativeActiveXLibrary
    {
        private static ActiveXOmidInfo GetOmidInfoFromMarshaledStructAndFreeAllocations(MarshaledActiveXOmidInformation information)
        {
            var interfaces = new Guid[information.NumberOfInterfaces];
            for (int i = 0; i < interfaces.Length; i++)
            {
                interfaces[i] = IntPtr.Add(information.InterfaceGuidArrayPointer, i * Marshal.SizeOf(typeof(Guid))).GetMarshaledStruct<Guid>();
            }
            var omidInfo = new ActiveXOmidInfo
            {
                ClassName = Marshal.PtrToStringAnsi(information.ClassNamePointer),
                LibraryName = Marshal.PtrToStringAnsi(information.LibraryNamePointer),
                TypeLibraryGuid = information.TypeLibraryGuid,
                MajorVersion = information.MajorVersion,
                MinorVersion = information.MinorVersion,
                InterfaceGuid = information.InterfaceGuid,
                CoClassGuid = information.CoClassGuid,
                ImplementedInterfaces = interfaces
            };
            MarshalingHelper.FreeComAllocationAndSetToZero(ref information.ClassNamePointer);
            MarshalingHelper.FreeComAllocationAndSetToZero(ref information.LibraryNamePointer);
            MarshalingHelper.FreeComAllocationAndSetToZero(ref information.InterfaceGuidArrayPointer);
            return omidInfo;
        }
    }
}
