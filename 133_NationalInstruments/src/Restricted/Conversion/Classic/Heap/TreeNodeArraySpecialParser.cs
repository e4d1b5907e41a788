using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
	/// <summary>
	/// Class handle special parsing of TreeNodeArray.
	/// </summary>
    [Export("TreeNodeArraySpecialParser", typeof(ISpecialParser))]
    [ClassicSource("//labview/branches/2013/dev/source/heapobjs/TreeControl.cpp#3", Symbol = "TreeNodeArrayLoader")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    
    // No need to implement - DecodeArrayOfStructs just reads the data in the heap, so this special parser is not needed.
    internal class TreeNodeArraySpecialParser : ReadAndIgnoreArrayStruct
    {
    }
}
