namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// IUnknown-based interface, so methods are called through the vtable and their order must
    /// match the native declaration.
    /// </summary>
    [Guid("B196B28B-BAB4-101A-B69C-00AA00341D07"), TypeLibType(0x10), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISpecifyPropertyPages
    {
        /// <summary>
        /// Without PreserveSig a failing HRESULT from the call is raised as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetPages(ref tagCAUUID pPages);
    }

    /// <summary>
    /// The counted array of page class ids that GetPages fills: the count, then a pointer to the ids.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tagCAUUID
    {
        public int cElems;
        public IntPtr pElems;
    }
}
