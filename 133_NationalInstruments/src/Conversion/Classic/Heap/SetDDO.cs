/*
 * Empty DataDisplay subclass carrying the SetDDO class ID; it adds no members.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.SetDDO)]
    public class SetDDO : DataDisplay
    {
    }
}
