/*
 * Abstract base for heap private-data entries, carrying a dataspace offset, a dataspace type index
 * and a type tag.
 */
using System;
using NationalInstruments.Conversion;
using NationalInstruments.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// The type tag maps to DeprecatedType, which always reads 0 and drops any value written to it,
    /// so the tag has no effect on the object whether or not it is present.
    /// </summary>
    [ClassID(ClassID.PrivateDataHelper)]
    public abstract class PrivateDataHelper : TraversibleObj
    {
        // the offset is to the Prop name which is eventually to be converted
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        // always -1
        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        // ignore
        [HeapTagName(HeapTagName.Type)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]                              // sometimes missing
        public int DeprecatedType { get { return 0; } set { ; } }
    }
}
