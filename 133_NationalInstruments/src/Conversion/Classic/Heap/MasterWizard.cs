/*
 * Holds the objects read from the WizList heap tag; the list is get-only, so reading adds to it
 * rather than replacing it.
 */
using System.Collections.Generic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.MasterWiz)]
    public class MasterWizard : TraversibleObj
    {
        [HeapTagName(HeapTagName.WizList)]
        [TagDataType(TagDataType.List)]
        public List<BasicObject> WizList { get; } = new List<BasicObject>();
    }
}
