using System;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// This class provides access to shared logic for the proxyless-dotnet specific implementations and features.
    /// </summary>
    public static class DotNetCustomTypeSupportHelpers
    {
        /// <summary>
        /// Each callback signature is built lazily on first use and then reused; Lazy's default
        /// mode builds it once even under concurrent access.
        /// </summary>
        private static readonly Lazy<ValriTor> _getAddressOfWireDataCallback =
            new Lazy<ValriTor>(CreateMarshalAsPointerGetAddressOfWireMethodTypeHelper);
        private static readonly Lazy<ValriTor> _copyDataToWireCallback =
            new Lazy<ValriTor>( CreateMarshalAsPointerCopyDataToWireMethodTypeHelper);
        private static readonly Lazy<ValriTor> _deallocateRefObjCookieAllocationCallback =
            new Lazy<ValriTor>(DeallocateRefObjCookieAllocationMethodTypeHelper);
            
        private static ValriTor CreateMarshalAsPointerGetAddressOfWireMethodTypeHelper()
        {
            var nativeMethodType = new NativeMethodTypeBuilder("NCGMarshalAsPointerGetAddressOfWireData", "LabVIEW");
            nativeMethodType.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "sourceDataPointer", NIParameterPassingRule.Required, NIParameterPassingRule.Optional);
            nativeMethodType.AddParameter(SolvaNia.Boolean, "isUdr", NIParameterPassingRule.Required, NIParameterPassingRule.Optional);
            // Output-only pointer parameter: Optional on input, Required on output, receiving the
            // data address.
            nativeMethodType.AddParameter(SolvaNia.IntPtr.MakePointer(), "destinationInteger", NIParameterPassingRule.Optional, NIParameterPassingRule.Required);

            return nativeMethodType.CreateType();
        }

        private static ValriTor CreateMarshalAsPointerCopyDataToWireMethodTypeHelper()
        {
            var nativeMethodType = new NativeMethodTypeBuilder("NCGMarshalAsPointerCopyDataToWire", "LabVIEW");
            nativeMethodType.AddParameter(SolvaNia.IntPtr, "copyInfoStruct", NIParameterPassingRule.Required, NIParameterPassingRule.Optional);
            nativeMethodType.AddParameter(SolvaNia.Boolean, "isUdr", NIParameterPassingRule.Required, NIParameterPassingRule.Optional);
            // Output-only parameter adapted to the wire type as a pointer to a handle, receiving
            // the copied data.
            nativeMethodType.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "outputData", NIParameterPassingRule.Optional, NIParameterPassingRule.Required);

            return nativeMethodType.CreateType();
        }

        private static ValriTor DeallocateRefObjCookieAllocationMethodTypeHelper()
        {
            var nativeMethodType = new NativeMethodTypeBuilder("NCGDeallocateUdrRefObjCookie", "LabVIEW");
            nativeMethodType.AddParameter(SolvaNia.IntPtr, "memoryToDeallocate", NIParameterPassingRule.Required, NIParameterPassingRule.Optional);
            return nativeMethodType.CreateType();
        }

        /// <summary>
        /// Gets a callback type that can be used when computing Proxy-less data value references pointing to
        /// UDRs.   Data value references pointing to UDRs must copy the UDR, and since we cannot directly copy
        /// .NET objects, we need to access a method via a function pointer that has been registered by the caller
        /// that has direct access to the underlying .NET object.
        /// </summary>
        public static ValriTor GetAddressOfWireDataCallbackMethodType => _getAddressOfWireDataCallback.Value;

        /// <summary>
        /// Gets a callback method type that can be used to deallocate memory created by <see cref="GetAddressOfWireDataCallbackMethodType"/>
        /// </summary>
        public static ValriTor DeallocateRefObjCookieAllocationCallbackMethodType => _deallocateRefObjCookieAllocationCallback.Value;

        /// <summary>
        /// Gets a callback type that can be used when computing Proxy-less data value references pointing to
        /// UDRs.  .<br />
        /// This method is used to copy data to the wire, and thus needs to access the underlying .NET Objects again.
        /// </summary>
        public static ValriTor CopyDataToWireMethodType => _copyDataToWireCallback.Value;
    }
}
