/*
 * Wraps native data-file entry points as cdecl delegates. The delegates are resolved by name from
 * the native runtime execution library once per process and kept in static fields. Each wrapper
 * passes a refnum, or a file path, along with group and data names that are marshaled as UTF-8.
 * The constructor builds the marshaler and then triggers the one-time delegate load, so instance
 * methods run only after the delegates are set. Operations that carry typed values allocate a
 * native buffer through InflateDataBuffer, fill or read it with the marshaler, and release it
 * through DeflateDataBuffer in a finally block. Each wrapper logs an exception that its filter
 * accepts and rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;

namespace NationalInstruments.Restricted.DataManagement.IO
{
    internal partial class NativeDataInterop
    {
        /// <summary>
        /// Guards the one-time delegate load; together with the flag below it gives double-checked
        /// locking so that concurrent constructors load the entry points only once.
        /// </summary>
        private static readonly object _nativeCallDelegateLock = new object();
        /// <summary>
        /// Stays false until every delegate field has been assigned, so a LoadFunction exception
        /// partway through leaves it false and the next constructor reloads all entry points from
        /// the start.
        /// </summary>
        private static bool _areNativeCallDelegatesInitialized = false;
        /// <summary>
        /// Opens by path with a mode and a timestamp pointer, and hands back through the out
        /// parameter the refnum that the other refnum-based calls take.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode OpenDataDelegate(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")]
              string filePath,
            short mode,
            IntPtr timestamp,
            out UInt32 refnum);
        private static OpenDataDelegate _openData;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void CloseDataDelegate(UInt32 refnum);
        /// <summary>
        /// Close gives back no error code, so CloseData can report failure only through an
        /// exception.
        /// </summary>
        private static CloseDataDelegate _closeData;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void FlushDataDelegate(UInt32 refnum);
        private static FlushDataDelegate _flushData;
        /// <summary>
        /// Takes a native type descriptor plus a pointer to data laid out for that type; WriteData
        /// supplies both from one inflated buffer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode WriteDataDelegate(
            UInt32 refnum,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")]
              string groupName,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")]
              string dataName,
            UInt32 flags,
            TdrPointer dataType,
            IntPtr data);
        private static WriteDataDelegate _writeData;
        /// <summary>
        /// Receives index and count with a caller buffer, and reports an end-of-file byte and a
        /// type pointer through out parameters.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode ReadDataDelegate(
            UInt32 refnum,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")]
              string groupName,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")]
              string dataName,
            UInt32 flags,
            TdrPointer dataType,
            Int64 index,
            Int64 count,
            IntPtr data,
            out byte endOfFile,
            out TdrPointer dataTypeOut);
        private static ReadDataDelegate _readData;
        /// <summary>
        /// Property names and values travel as raw native buffer pointers rather than marshaled
        /// managed arrays.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode SetPropertiesDelegate(
            UInt32 refnum,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")]
              string groupName,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")]
              string dataName,
            UInt32 flags,
            IntPtr propNames,
            IntPtr propVals);
        private static SetPropertiesDelegate _setProps;
        /// <summary>
        /// Writes into the two buffers passed in; GetDataProperties inflates them as a string array
        /// and a variant array and reads them back afterwards.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode GetPropertiesDelegate(
            UInt32 refnum,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")]
              string groupName,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")]
              string dataName,
            UInt32 flags,
            IntPtr propNames,
            IntPtr propVals);
        private static GetPropertiesDelegate _getProps;
        /// <summary>
        /// Unlike the other data operations this one takes a file path instead of a refnum, so it
        /// does not need an open refnum.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode DeleteDataDelegate(
            [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")] 
            string filePath,
             [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")]string groupName,
             [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")]string dataName,
             UInt32 flags);
        private static DeleteDataDelegate _deleteData;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode RenameDataDelegate(
            UInt32 refnum,
            [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")] string groupName,
            [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")] string dataName,
            [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")] string newDataName,
            UInt32 flags);
        private static RenameDataDelegate _renameData;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode RenameGroupDelegate(
            UInt32 refnum,
            [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")] string groupName,
            [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")] string newGroupName,
            UInt32 flags);
        private static RenameGroupDelegate _renameGroup;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode GetDataTypeDelegate(
            UInt32 refnum,
            [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")] string groupName,
            [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")] string dataName,
            UInt32 flags,
            out TdrPointer dataTypeOut);
        private static GetDataTypeDelegate _getDataType;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode GetDimensionDelegate(
            UInt32 refnum,
            [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")] string groupName,
            [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")] string dataName,
            out long count);
        private static GetDimensionDelegate _getDimensionSize;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode ListContentsDelegate(
            UInt32 refnum,
            [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")] string groupName,
            [MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")] string dataName,
            UInt32 flags,
            IntPtr contentNames);
        private static ListContentsDelegate _listContents;
        /// <summary>
        /// One signature serves two entry points: the inflate one fills a freshly allocated buffer
        /// with default data for the type, and the deflate one releases that content before the
        /// memory itself is freed.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate RuntimeErrorCode InflateDeflateDataDelegate(
            TdrPointer dataType,
            IntPtr data);
        private static InflateDeflateDataDelegate _inflateDeflateData;
        private static InflateDeflateDataDelegate _deflateData;
        /// <summary>
        /// Allocates native memory of the requested size; InflateDataBuffer uses it for every
        /// buffer it builds.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr DSNewPClrDelegate(UIntPtr size);
        private static DSNewPClrDelegate _dsNewPClr;

        /// <summary>
        /// Converts between managed values and native buffers, and also supplies the InteropLibrary
        /// used when native types are built.
        /// </summary>
        private readonly NativeMarshal _marshaler;
        private readonly IJsonTypeSerialization _serializer;

        /// <summary>
        /// The outer check skips the lock once loading is done; the inner check stops a second
        /// thread that waited on the lock from loading again.
        /// </summary>
        private static void InitializeNativeCallDelegatesIfNeeded()
        {
            if (!_areNativeCallDelegatesInitialized)
            {
                lock (_nativeCallDelegateLock)
                {
                    if (!_areNativeCallDelegatesInitialized)
                    {
                        var ncgLibrary = NativeRuntimeExecutionLibrary.Instance.NativeInstance;
                        _openData = ncgLibrary.LoadFunction<OpenDataDelegate>("NCGDataOpen");
                        _closeData = ncgLibrary.LoadFunction<CloseDataDelegate>("NCGDataClose");
                        _flushData = ncgLibrary.LoadFunction<FlushDataDelegate>("NCGDataFlush");
                        _writeData = ncgLibrary.LoadFunction<WriteDataDelegate>("NCGDataWrite");
                        _readData = ncgLibrary.LoadFunction<ReadDataDelegate>("NCGDataRead");
                        _setProps = ncgLibrary.LoadFunction<SetPropertiesDelegate>("NCGDataSetProperties");
                        _getProps = ncgLibrary.LoadFunction<GetPropertiesDelegate>("NCGDataGetProperties");
                        _deleteData = ncgLibrary.LoadFunction<DeleteDataDelegate>("NCGDataDelete");
                        _renameData = ncgLibrary.LoadFunction<RenameDataDelegate>("NCGDataRename");
                        _renameGroup = ncgLibrary.LoadFunction<RenameGroupDelegate>("NCGDataGroupRename");
                        _getDataType = ncgLibrary.LoadFunction<GetDataTypeDelegate>("NCGDataGetDataType");
                        _getDimensionSize = ncgLibrary.LoadFunction<GetDimensionDelegate>("NCGDataGetFirstDimensionSize");
                        _listContents = ncgLibrary.LoadFunction<ListContentsDelegate>("NCGDataListContents");
                        _inflateDeflateData = ncgLibrary.LoadFunction<InflateDeflateDataDelegate>("NCGInflateDefaultData");
                        _deflateData = ncgLibrary.LoadFunction<InflateDeflateDataDelegate>("NCGDeflateData");
                        _dsNewPClr = ncgLibrary.LoadFunction<DSNewPClrDelegate>("DSNewPClr");
                        // Set last, after all sixteen assignments, so this thread never marks
                        // loading done with a delegate still unassigned.
                        _areNativeCallDelegatesInitialized = true;
                    }
                }
            }
        }

        /// <summary>
        /// The serializer is kept for NativeTypeFromValriTor and is also handed to the marshaler;
        /// delegates are loaded before the instance can be used.
        /// </summary>
        public NativeDataInterop(IJsonTypeSerialization serializer)
        {
            _serializer = serializer;
            _marshaler = new NativeCompilerMarshal(
                NativeRuntimeExecutionLibrary.Instance,
                serializer,
                NativeCompilerLibrary.Instance.CompileLVContext);
            InitializeNativeCallDelegatesIfNeeded();
        }

        internal void CloseData(UInt32 refnum)
        {
            try
            {
                // Close returns nothing, so the only failure that can reach the caller is an
                // exception, which is logged and then rethrown unchanged.
                _closeData(refnum);
            }
            catch (Exception recoverable) when (recoverable.ShouldExceptionBeCaught())
            {
                Log.ReportError(
                    2096526077u,
                    recoverable,
                    NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
        }

        internal void FlushData(UInt32 refnum)
        {
            try
            {
                // Like close, flush gives no error code; exceptions are logged and rethrown.
                _flushData(refnum);
            }
            catch (Exception recoverable) when (recoverable.ShouldExceptionBeCaught())
            {
                Log.ReportError(
                    1318901290u,
                    recoverable,
                    NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
        }

        /// <summary>
        /// Pairs a native type with the memory allocated for it. A default value has a null
        /// NativeType, which DeflateDataBuffer treats as nothing to release.
        /// </summary>
        struct SimpleNativeDataBuffer
        {
            public NativeDataType NativeType { get; set; }
            public IntPtr Data { get; set; }
        };

        /// <summary>
        /// Builds a native buffer for the type, fills it from value or with native default data,
        /// passes it to the native write, and returns the native error code as is rather than
        /// turning it into an exception.
        /// </summary>
        internal RuntimeErrorCode WriteData(UInt32 refnum, string groupName, string dataName, ValriTor dataType, object value, uint flags)
        {
            // Starts as default so the finally block can run safely even when InflateDataBuffer
            // throws before anything is assigned.
            var simpleBuffer = default(SimpleNativeDataBuffer);
            try
            {
                // Unless the type is unset, non-encapsulated type definitions are stripped, and
                // the buffer is built from the resulting type.
                var actualType =
                    dataType.IsUnset() ? dataType :
                    dataType.RemoveAllNonEncapsulatedTypeDefinitions();
                // The buffer already holds native default data for actualType when this returns.
                simpleBuffer = InflateDataBuffer(actualType);
                // Any non-null value is marshaled. A null value falls through to native default
                // data unless IsValueForValriTor accepts null for dataType.
                if (value != null || DataServices.IsValueForValriTor(value, dataType))
                {
                    // Writes value through the native type built from actualType, although the
                    // null check above tests the unstripped dataType.
                    _marshaler.Write(simpleBuffer.Data, simpleBuffer.NativeType, value);
                }
                else
                {
                    // Resets the buffer explicitly to native default data for its type, so the
                    // write stores defaults for a null value.
                    NativeRuntimeExecutionLibrary.Instance.ResetToNativeDefaultData(simpleBuffer.NativeType, simpleBuffer.Data);
                }
                var retVal = _writeData(refnum, groupName, dataName, flags, simpleBuffer.NativeType.TdrPointer, simpleBuffer.Data);
                return retVal;
            }
            catch (Exception recoverable) when (recoverable.ShouldExceptionBeCaught())
            {
                Log.ReportError(
                    535433626u,
                    recoverable,
                    NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
            finally
            {
                // Runs on every path, including a native error code and a rethrown exception, so
                // the buffer and its native type are always released.
                DeflateDataBuffer(simpleBuffer);
            }
        }

        /// <summary>
        /// Inflates a string-array buffer and a variant-array buffer, lets the native call fill
        /// them, and reads both back through the marshaler. A null propNames returns every
        /// property; otherwise only names present in propNames are kept, in native order. For
        /// example, native names {"a","b","c"} with propNames {"b","x"} give foundPropNames {"b"}
        /// and the value of b.
        /// </summary>
        public RuntimeErrorCode GetDataProperties(UInt32 refnum, string groupName, string dataName, string[] propNames, uint flags, out string[] foundPropNames, out object[] propValues)
        {
            var propBuffer = default(SimpleNativeDataBuffer);
            var voidValues = default(SimpleNativeDataBuffer);
            // Outputs start null and stay null unless the native call returns NoError and its
            // names read back as a string array.
            foundPropNames = null;
            propValues = null;

            try
            {
                propBuffer = InflateDataBuffer(SolvaNia.StringArray1D);
                voidValues = InflateDataBuffer(SolvaNia.VariantArray1D);
                var retVal = _getProps(refnum, groupName, dataName, flags, propBuffer.Data, voidValues.Data);
                if (retVal == RuntimeErrorCode.NoError)
                {
                    var names = _marshaler.Read(propBuffer.Data, propBuffer.NativeType) as string[];
                    var vals = _marshaler.Read(voidValues.Data, voidValues.NativeType) as NIVariant[];
                    var nativeValues = new List<object>();
                    var foundNames = new List<string>();
                    if (names != null)
                    {
                        for (var i = 0; i < names.Length; ++i)
                        {
                            // The name at i is kept if no filter was given or if it matches a
                            // requested name; a name the native side lists twice is kept twice.
                            if (propNames == null || propNames.FirstOrDefault(s => names[i] == s) != null)
                            {
                                // Values are taken at the same index as names, so the two native
                                // arrays are treated as parallel; each variant is unwrapped to its
                                // Data.
                                nativeValues.Add(vals[i].Data);
                                foundNames.Add(names[i]);
                            }
                        }
                        foundPropNames = foundNames.ToArray();
                        propValues = nativeValues.ToArray();
                    }
                }
                return retVal;
            }
            catch (Exception recoverable) when (recoverable.ShouldExceptionBeCaught())
            {
                Log.ReportError(
                    2411035698u,
                    recoverable,
                    NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
            finally
            {
                // If the second inflate threw, voidValues is still default and its release is
                // skipped, while propBuffer is still freed.
                DeflateDataBuffer(propBuffer);
                DeflateDataBuffer(voidValues);
            }
        }

        public RuntimeErrorCode DeleteData(string filePath, string groupName, string dataName, uint flags)
        {
            // The native code is captured here and returned after the try, because the catch block
            // never falls through.
            RuntimeErrorCode retVal = 0;
            try
            {
                // Deletion works directly on the file path, so no refnum needs to be open for it.
                retVal = _deleteData(
                    filePath,
                    groupName,
                    dataName,
                    flags);

            }
            catch (Exception recoverable) when (recoverable.ShouldExceptionBeCaught())
            {
                Log.ReportError(
                    3039651207u,
                    recoverable,
                    NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
            return retVal;
        }

        public RuntimeErrorCode RenameData(UInt32 refnum, string groupName, string dataName, string newDataName, uint flags)
        {
            RuntimeErrorCode retVal = 0;
            try
            {
                // The native rename result is passed back unchanged; only exceptions are logged.
                retVal = _renameData(
                    refnum,
                    groupName,
                    dataName,
                    newDataName,
                    flags);
            }
            catch (Exception recoverable) when (recoverable.ShouldExceptionBeCaught())
            {
                Log.ReportError(
                    4044432840u,
                    recoverable,
                    NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
            return retVal;
        }

        public RuntimeErrorCode RenameGroup(UInt32 refnum, string groupName, string newGroupName, uint flags)
        {
            RuntimeErrorCode retVal = 0;
            try
            {
                // Group rename takes no data name; the native code is returned unchanged.
                retVal = _renameGroup(
                    refnum,
                    groupName,
                    newGroupName,
                    flags);
            }
            catch (Exception recoverable) when (recoverable.ShouldExceptionBeCaught())
            {
                Log.ReportError(
                    1150116614u,
                    recoverable,
                    NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// The type stays SolvaNia.Void when the native side returns a null type or when
        /// NotImplementedException is raised.
        /// </summary>
        public RuntimeErrorCode GetDataType(UInt32 refnum, string groupName, string dataName, UInt32 flags, out ValriTor type)
        {
            RuntimeErrorCode retVal;
            type = SolvaNia.Void;
            try
            {
                // Starts as the null TDR so that the check below can tell whether the native call
                // produced a type.
                var tdr = TdrPointer.NullTdr;
                retVal = _getDataType(refnum, groupName, dataName, flags, out tdr);
                if (tdr != TdrPointer.NullTdr)
                {
                    // The native type wrapper is disposed right after it has been converted to a
                    // ValriTor.
                    using (var dataType = new NativeDataType(tdr, NativeRuntimeExecutionLibrary.Instance))
                    {
                        type = _marshaler.GetValriTor(dataType);
                    }
                }
            }
            catch (NotImplementedException)
            {
                // NotImplementedException is not logged; it is reported as NoError and replaces
                // any code already returned, with type left as Void.
                retVal = RuntimeErrorCode.NoError;
            }
            catch (Exception recoverable) when (recoverable.ShouldExceptionBeCaught())
            {
                Log.ReportError(
                    2148467401u,
                    recoverable,
                    NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
            return retVal;
        }

        public RuntimeErrorCode GetDimensionSize(UInt32 refnum, string groupName, string dataName, out long count)
        {
            try
            {
                // The count comes straight from the native out parameter; on an exception it never
                // reaches the caller because the exception is rethrown.
                return _getDimensionSize(refnum, groupName, dataName, out count);
            }
            catch (Exception recoverable) when (recoverable.ShouldExceptionBeCaught())
            {
                Log.ReportError(
                    3320098603u,
                    recoverable,
                    NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }
        }

        private NativeDataType NativeTypeFromValriTor(ValriTor managedType)
        {
            // Uses the stored serializer and the marshaler's interop library to build a native
            // type for the managed type.
            return NativeDataTypeFactory.FromValriTor(managedType, _serializer, _marshaler.InteropLibrary);
        }

        /// <summary>
        /// Builds the native type, asks the runtime for its data size, allocates that many bytes,
        /// and fills them with default data. Allocation must come before inflation, because the
        /// inflate call writes into that memory.
        /// </summary>
        private SimpleNativeDataBuffer InflateDataBuffer(ValriTor dataType)
        {
            var buffer = default(SimpleNativeDataBuffer);
            buffer.NativeType = NativeTypeFromValriTor(dataType);
            int dataSize = NativeRuntimeExecutionLibrary.Instance.GetNativeDataSize(buffer.NativeType);
            // The int size is cast to uint to build the UIntPtr that the allocator expects.
            buffer.Data = _dsNewPClr(new UIntPtr((uint)dataSize));
            _inflateDeflateData(buffer.NativeType.TdrPointer, buffer.Data);
            return buffer;
        }

        private static void DeflateDataBuffer(SimpleNativeDataBuffer dataBuffer)
        {
            // A default buffer has no native type and therefore owns nothing, so it is skipped.
            if (dataBuffer.NativeType != null)
            {
                // The deflate reads TdrPointer from NativeType, so it runs before the type is
                // disposed.
                DeflateDataBuffer(dataBuffer.NativeType.TdrPointer, dataBuffer.Data);
                dataBuffer.NativeType.Dispose();
            }
        }

        private static void DeflateDataBuffer(TdrPointer tdrPointer, IntPtr buffer)
        {
            // Nothing is deflated or freed for a null TDR. Otherwise native deflate first releases
            // the content, and then FreeBuffer releases the memory.
            if (!tdrPointer.IsNull())
            {
                _deflateData(tdrPointer, buffer);
                FreeBuffer(buffer);
            }
        }
    }
}
