 /*
  * Declares an empty PoserInterface subclass tagged with the ArraySplitPoserInterface class ID,
  * which gives that ID its own type while every member comes from PoserInterface.
  */
 using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ ClassicSourceAttribute( @"//labview/branches/2013/dev/source/heapobjs/DecomposeArraySplitNode.cpp#1", Symbol = @"ArraySplitPoserInterface" ),
    ClassIDAttribute(ClassID.ArraySplitPoserInterface)]
    public class ArraySplitPoserInterface : PoserInterface
    {
    }
}
