using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.DataManagement.IO
{
    /// <summary>
    /// The other half of the TDMS data interop, which no part holds: opening a file, reading data, setting properties and
    /// listing contents, each over the native entry point the first half loads, with the buffers made and released as
    /// the first half's write and property reads do (a failure passes to the caller unchanged). The native runtime is absent here: the first call loads it and
    /// stops with its loader's error.
    /// </summary>
    internal partial class NativeDataInterop
    {
        internal RuntimeErrorCode OpenData(string filePath, FileOpenMode mode, PrecisionDateTime? timestamp, out uint refnum)
        {
            var timestampBuffer = default(SimpleNativeDataBuffer);
            try
            {
                var timestampPointer = IntPtr.Zero;
                if (timestamp.HasValue)
                {
                    timestampBuffer = InflateDataBuffer(SolvaNia.Timestamp);
                    _marshaler.Write(timestampBuffer.Data, timestampBuffer.NativeType, timestamp.Value);
                    timestampPointer = timestampBuffer.Data;
                }
                return _openData(filePath, (short)mode, timestampPointer, out refnum);
            }
            finally
            {
                DeflateDataBuffer(timestampBuffer);
            }
        }

        /// <summary>
        /// Reads into a buffer of the requested type, or into a variant when no type is given (its value is returned).
        /// The native side may hand back the type it read; the value is then read in that type.
        /// </summary>
        internal RuntimeErrorCode ReadData(uint refnum, string groupName, string dataName, ValriTor? dataType, long offset, long count, uint flags,
            out object value, out bool endOfFile)
        {
            var buffer = default(SimpleNativeDataBuffer);
            value = null;
            endOfFile = false;
            try
            {
                buffer = InflateDataBuffer(dataType ?? SolvaNia.Variant);
                var retVal = _readData(refnum, groupName, dataName, flags, buffer.NativeType.TdrPointer, offset, count, buffer.Data,
                    out byte endOfFileByte, out TdrPointer typeRead);
                endOfFile = endOfFileByte != 0;
                if (retVal == RuntimeErrorCode.NoError)
                {
                    if (typeRead != TdrPointer.NullTdr && typeRead != buffer.NativeType.TdrPointer)
                    {
                        using (var readType = new NativeDataType(typeRead, NativeRuntimeExecutionLibrary.Instance))
                        {
                            value = _marshaler.Read(buffer.Data, readType);
                        }
                    }
                    else
                    {
                        value = _marshaler.Read(buffer.Data, buffer.NativeType);
                    }
                    if (!dataType.HasValue && value is NIVariant variant)
                    {
                        value = variant.Data;
                    }
                }
                return retVal;
            }
            finally
            {
                DeflateDataBuffer(buffer);
            }
        }

        /// <summary>The properties go as a string array of names and a variant array of values, as they are read.</summary>
        internal RuntimeErrorCode SetDataProperties(uint refnum, string groupName, string dataName, string[] propNames, object[] propValues, uint flags)
        {
            var propBuffer = default(SimpleNativeDataBuffer);
            var valueBuffer = default(SimpleNativeDataBuffer);
            try
            {
                propBuffer = InflateDataBuffer(SolvaNia.StringArray1D);
                valueBuffer = InflateDataBuffer(SolvaNia.VariantArray1D);
                _marshaler.Write(propBuffer.Data, propBuffer.NativeType, propNames);
                _marshaler.Write(valueBuffer.Data, valueBuffer.NativeType,
                    propValues.Select(v => v as NIVariant ?? new NIVariant(v, v.GetValriTor())).ToArray());
                return _setProps(refnum, groupName, dataName, flags, propBuffer.Data, valueBuffer.Data);
            }
            finally
            {
                DeflateDataBuffer(propBuffer);
                DeflateDataBuffer(valueBuffer);
            }
        }

        /// <summary>The names of a file's groups (no group given), a group's data items, or a data item's contents.</summary>
        internal RuntimeErrorCode ListContents(uint refnum, string groupName, string dataName, uint flags, out string[] items)
        {
            var namesBuffer = default(SimpleNativeDataBuffer);
            items = null;
            try
            {
                namesBuffer = InflateDataBuffer(SolvaNia.StringArray1D);
                var retVal = _listContents(refnum, groupName, dataName, flags, namesBuffer.Data);
                if (retVal == RuntimeErrorCode.NoError)
                {
                    items = _marshaler.Read(namesBuffer.Data, namesBuffer.NativeType) as string[];
                }
                return retVal;
            }
            finally
            {
                DeflateDataBuffer(namesBuffer);
            }
        }

        /// <summary>Frees a buffer made by the runtime's pointer allocation (DSNewPClr).</summary>
        private static void FreeBuffer(IntPtr buffer) => NativeRuntimeExecutionLibrary.Instance.DSDisposePointer(buffer);
    }
}
