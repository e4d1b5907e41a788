/*
 * Empty PoserInterface subclass carrying the VariantAttributePoserInterface class ID; it adds no
 * members of its own.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassicSource("//labview/branches/2016/dev/source/heapobjs/DecomposeVariantAttributeNode.cpp")]
    [ClassID(ClassID.VariantAttributePoserInterface)]
    public class VariantAttributePoserInterface : PoserInterface
    {
    }
}
