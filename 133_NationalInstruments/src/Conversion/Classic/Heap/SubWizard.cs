/*
 * Describes a heap record with two tagged lists: a locked signal list that its special parser
 * reads past and does not keep, and a list of locked heap objects.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.SubWizard)]
    public class SubWizard : TraversibleObj
    {
        #region Heap Tag Properties

        [HeapTagName(HeapTagName.LockedSignalList)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special4)]
        [SpecialParserType("ReadAndIgnoreStructArraySpecialParser")]
        public Object LockedSignalList { get; set; }

        [HeapTagName(HeapTagName.LockedObjectList)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        public List<BasicObject> LockedObjectList { get; } = new List<BasicObject>();
        #endregion
    }
}
