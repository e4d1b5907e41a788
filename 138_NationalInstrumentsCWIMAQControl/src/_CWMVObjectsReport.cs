/*
 * Declares a managed COM interop interface over a collection of report items, which the runtime
 * calls through the listed DispIds. Item is the default member, and Add, Remove and RemoveAll
 * change the collection's contents.
 */
namespace NationalInstruments.CWIMAQControls {
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///A managed wrapper for the _CWMVObjectsReport COM interface
    ///</summary>
    [ComImport]
    [DefaultMember("Item")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("CC11D472-8C91-4767-AE0E-03D73453DBD7")]
    public interface _CWMVObjectsReport {
        
        /// <summary>
        /// NumItems is optional and goes over as a VARIANT; the call hands back a
        /// CWMVObjectsReportItem interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809345)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWMVObjectsReportItem Add([MarshalAs(UnmanagedType.Struct)] [In] [Optional] object NumItems);
        
        /// <summary>
        /// DispId 0 makes this the COM default member, matching DefaultMember("Item"), so
        /// late-bound callers can reach it without naming it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWMVObjectsReportItem Item([MarshalAs(UnmanagedType.Struct)] [In] object Index);
        
        /// <summary>
        /// Element is marshaled as a VARIANT, so the COM object decides which kinds of values it
        /// accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809346)]
        void Remove([MarshalAs(UnmanagedType.Struct)] [In] object Element);
        
        /// <summary>
        /// Being InternalCall with no body, the runtime forwards the call to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809347)]
        void RemoveAll();
    }
}
