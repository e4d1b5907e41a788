/*
 * Empty DataDisplay subclass carrying the MapDDO class ID, adding nothing.
 */
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.MapDDO)]
    public class MapDDO : DataDisplay
    {
    }
}
