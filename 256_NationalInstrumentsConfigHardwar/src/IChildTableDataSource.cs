using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// The interface exposed by the native code for async
    /// collection of child nodes in child table UI elements.
    /// </summary>
    [Guid("9F25EB0D-57CD-4569-9C47-B0E2D304F7D1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IChildTableDataSource
    {
        /// <summary>
        /// Used by the view to retrieve the data for the child table UI element.
        /// </summary>
        /// <param name="tagCount">The number of tags in the tags array.</param>
        /// <param name="tags">The list of fields to collect during the collection operation.</param>
        /// <param name="site">A IChildTableDataSite provided to the native code to put
        /// the async data into.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetChildTableData(
            [MarshalAs(UnmanagedType.U4), In] int tagCount,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U4, SizeParamIndex = 0), In] int[] tags,
            [MarshalAs(UnmanagedType.Interface), In] IChildTableDataSite site);

        /// <summary>
        /// Used by the view to browse to a child node.
        /// </summary>
        /// <param name="childID">The Configuration Store ID of the child.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BrowseToChild([In] Guid childID);
    }
}
