/*
 * Binds the dynamic shared variable Write class ID to SharedVariableDynamicBase with no added
 * members, so it holds only the inherited resource ID.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.SharedVariableDynamicWrite)]
    [ClassicSource("//labview/branches/2013/dev/source/variable/dynamic/SharedVariableDynamicWrite.cpp#4", Symbol = "SharedVariableDynamicWrite")]
    public class SharedVariableDynamicWrite : SharedVariableDynamicBase
    {
    }
}
