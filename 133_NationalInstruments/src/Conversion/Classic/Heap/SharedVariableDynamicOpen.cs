/*
 * Binds the dynamic shared variable Open class ID to SharedVariableDynamicBase with no added
 * members, so it stores only the inherited resource ID.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.SharedVariableDynamicOpen)]
    [ClassicSource("//labview/branches/2013/dev/source/variable/dynamic/SharedVariableDynamicOpen.cpp#6", Symbol = "SharedVariableDynamicOpen")]
    public class SharedVariableDynamicOpen : SharedVariableDynamicBase
    {
    }
}
