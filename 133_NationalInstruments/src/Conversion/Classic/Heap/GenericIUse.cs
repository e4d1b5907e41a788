/*
 * Binds the GenericIUse class ID to an InstrumentUse subtype with no members of its own, so it
 * converts exactly as its base does.
 */
using NationalInstruments;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.GenericIUse)]
    [ClassicSource("//labview/branches/2013/dev/source/heapobjs/GenIUse.cpp#2", Symbol = "GenIUse")]
    public class GenericIUse  : InstrumentUse
    {

    }
}
