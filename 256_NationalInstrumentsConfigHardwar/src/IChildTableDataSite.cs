using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// The interface provided by the web UI to collect async child data.
    /// </summary>
    [Guid("756F14BF-26FD-4501-9207-2E7F63B46276")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IChildTableDataSite
    {
        /// <summary>
        /// Used by the view to add string data for a child table UI element.
        /// </summary>
        /// <param name="childID">The Configuration Store ID of the child.</param>
        /// <param name="tagID">ID of the child table field to add data for.</param>
        /// <param name="value">The value to be added.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddChildDataString(
            [In] Guid childID,
            [MarshalAs(UnmanagedType.U4), In] int tagID,
            [MarshalAs(UnmanagedType.LPWStr), In] string value);

        /// <summary>
        /// Used by the view to add integer data for a child table UI element.
        /// </summary>
        /// <param name="childID">The Configuration Store ID of the child.</param>
        /// <param name="tagID">ID of the child table field to add data for.</param>
        /// <param name="value">The value to be added.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddChildDataInteger(
            [In] Guid childID,
            [MarshalAs(UnmanagedType.U4), In] int tagID,
            [MarshalAs(UnmanagedType.I4), In] int value);
    }
}
