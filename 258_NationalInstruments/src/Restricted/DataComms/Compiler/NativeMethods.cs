/*
 * Declares P/Invoke entry points into the DataComms LabVIEW interface DLL using the Cdecl
 * convention. ni_datacomms_DefineConfiguration fills a configuration refnum through its ref
 * parameter, and the other configuration calls take that refnum by value. ni_datacomms_GetPlugins
 * takes an array together with an explicit count, so the array's size has to be known before the
 * call. Each call reports failure either through a ref status argument or through its Int32 return
 * value.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.DataComms.Compiler
{
    class NativeMethods
    {
        /// <summary>
        /// Relative path, resolved through the platform's DLL search when the first call is made.
        /// </summary>
        const string _dataCommsLVInterfaceDllPath = @"Win64\datacommsLVInterface.dll";

        /// <summary>
        /// With BestFitMapping off and ThrowOnUnmappableChar on, a character that has no ANSI
        /// equivalent throws instead of being replaced. The native side writes into
        /// pluginNameBuffer, whose capacity is passed as size.
        /// </summary>
        [DllImport(_dataCommsLVInterfaceDllPath, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern void ni_datacomms_GetPluginName([MarshalAs(UnmanagedType.LPArray)] byte[] xmlPath, UIntPtr configurationRefnum, [MarshalAs(UnmanagedType.LPStr)] StringBuilder pluginNameBuffer, int size, ref int status);

        [DllImport(_dataCommsLVInterfaceDllPath, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern int ni_datacomms_GetPluginCount([MarshalAs(UnmanagedType.LPArray)] byte[] xmlPath, ref int status);

        /// <summary>
        /// The plugins array is marshalled In and Out, so values written natively are copied back
        /// into the managed elements.
        /// </summary>
        [DllImport(_dataCommsLVInterfaceDllPath, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern void ni_datacomms_GetPlugins([MarshalAs(UnmanagedType.LPArray)] byte[] xmlPath, [In, Out, MarshalAs(UnmanagedType.LPArray)] DataCommsPluginInfo[] plugins, int count, ref int status);

        [DllImport(_dataCommsLVInterfaceDllPath, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern Int32 ni_datacomms_DefineConfiguration(ref UIntPtr configurationRefnum);

        /// <summary>
        /// Unsafe because value is a raw pointer. tdrPointer is passed alongside it, and usage is
        /// passed through as a plain integer.
        /// </summary>
        [DllImport(_dataCommsLVInterfaceDllPath, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static unsafe extern Int32 ni_datacomms_RequestPropertyStaticTag(UIntPtr configurationRefnum, [MarshalAs(UnmanagedType.LPArray)] byte[] propertyName, TdrPointer tdrPointer, void* value, Int32 usage);

        [DllImport(_dataCommsLVInterfaceDllPath, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern Int32 ni_datacomms_DeleteConfig(UIntPtr configurationRefnum);
    }
}
