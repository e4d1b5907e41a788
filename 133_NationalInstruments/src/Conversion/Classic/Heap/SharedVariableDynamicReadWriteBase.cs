/*
 * Abstract layer over SharedVariableDynamicBase that adds no members. The Read and Write nodes
 * here derive from SharedVariableDynamicBase directly, not from this class.
 */
using NationalInstruments;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassicSource("//labview/branches/2013/dev/source/variable/dynamic/SharedVariableDynamicReadWriteBase.cpp#6", Symbol = "SharedVariableDynamicReadWriteBase")]
    public abstract class SharedVariableDynamicReadWriteBase : SharedVariableDynamicBase
    {
    }
}
