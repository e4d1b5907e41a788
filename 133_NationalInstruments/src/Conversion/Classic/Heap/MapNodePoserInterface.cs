/*
 * Empty PoserInterface subclass carrying the MapNodePoserInterface class ID; it adds no members,
 * so it has exactly the behavior of PoserInterface.
 */
using engModel = NationalInstruments;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.SourceModel;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.MapNodePoserInterface)]
    public class MapNodePoserInterface : PoserInterface
    {
    }
}
