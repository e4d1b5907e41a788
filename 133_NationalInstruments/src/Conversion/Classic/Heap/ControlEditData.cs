/*
 * Registers a heap class ID whose behavior comes entirely from TraversibleObj.
 */
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.ControlEditData)]
    public class ControlEditData : TraversibleObj
    {
    }
}
