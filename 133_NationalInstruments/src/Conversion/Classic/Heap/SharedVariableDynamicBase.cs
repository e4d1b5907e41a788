/*
 * Abstract base node for the dynamic shared variable Open, Read and Write nodes. It adds one
 * stored value, a 32-bit resource ID read from its own heap tag, which each of those subclasses
 * inherits.
 */
using NationalInstruments;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassicSource("//labview/branches/2013/dev/source/variable/dynamic/SharedVariableDynamicBase.cpp#3", Symbol = "SharedVariableDynamicBase")]
    public abstract class SharedVariableDynamicBase : Node
    {
        #region Properties
        [HeapTagName(HeapTagName.SharedVariableDynamicResID)]
        [TagDataType(TagDataType.Int32)]
        public int ResourceId { get; set; }

        #endregion
    }
}
