using System;
using System.Runtime.InteropServices;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// Copies between a PropertyBag and the native property bag that the host's item hands out as a
    /// pointer: the System API's native bag object (norvolin's ImxSysPropertyBag), whose IUnknown the
    /// pointer is. The copying itself is the PropertyBag's own native-bag copy.
    /// </summary>
    internal static class PropertyBagMarshalHelpers
    {
        /// <summary>
        /// Copies the native bag's properties into the bag; with force, tags changed in the bag are overwritten too.
        /// </summary>
        public static void CopyFromNativeBag(PropertyBag bag, IntPtr nativeBag, bool force)
        {
            bag.CopyFrom(Marshal.GetObjectForIUnknown(nativeBag), force);
        }

        /// <summary>
        /// Copies the bag's properties, its changes marked, into the native bag.
        /// </summary>
        public static void CopyToNativeBag(PropertyBag bag, IntPtr nativeBag)
        {
            bag.CopyTo(Marshal.GetObjectForIUnknown(nativeBag));
        }
    }
}
