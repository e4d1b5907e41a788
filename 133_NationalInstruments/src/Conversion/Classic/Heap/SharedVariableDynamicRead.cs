/*
 * Binds the dynamic shared variable Read class ID to SharedVariableDynamicBase with no added
 * members, so only the inherited resource ID is stored.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.SharedVariableDynamicRead)]
    [ClassicSource("//labview/branches/2013/dev/source/variable/dynamic/SharedVariableDynamicRead.cpp#3", Symbol = "SharedVariableDynamicRead")]
    public class SharedVariableDynamicRead : SharedVariableDynamicBase
    {
    }
}
