/*
 * Adds VI-specific data to native executable info: a front panel string, a dictionary from data
 * item names to int indexes, and an array of data item storages.
 */
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Runtime;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.NativeTarget.Compiler
{
    public interface INativeVIExecutableInfo : INativeExecutableInfo
    {
        string FrontPanel { get; }
        Dictionary<string,int> DataItemNameToIndexMaps { get; }
        INativeDataItemStorage[] DataItemStorageArray { get; }
    }

}
