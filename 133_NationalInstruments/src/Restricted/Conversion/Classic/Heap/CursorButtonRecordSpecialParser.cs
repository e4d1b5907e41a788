/*
 * Parses cursor button records as a bool array by reusing MultipleBooleanSpecialParser unchanged,
 * exported under its own contract name.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    [Export("CursorButtonRecordSpecialParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ClassicSource("//labview/branches/2013/dev/source/heapobjs/StdGraph.cpp#29", Symbol = "LoadCursButtonsRec")]
    internal class CursorButtonRecordSpecialParser : MultipleBooleanSpecialParser
    {
    }
}
