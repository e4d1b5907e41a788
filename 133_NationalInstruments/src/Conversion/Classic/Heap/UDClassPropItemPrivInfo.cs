using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Private info need to support the Find Class Private Dynamic Prop node.
    /// Stored in the private data of UDClassDDO.
    /// </summary>
    [ClassID(ClassID.UDClassPropItemPrivInfo)]
    public class UDClassPropItemPrivInfo : PrivateDataHelper
    {
        /// <summary>
        /// The data size.
        /// </summary>
        [HeapTagName(HeapTagName.UDClassItemDataSize)]
        [TagDataType(TagDataType.Int32)]
        [ClassicSource("//labview/branches/2010/dev/source/heapobjs/UDClassPropItemPrivInfo.cpp#4", Symbol = "UDClassPropItemPrivInfo::GetSavableTags")]
        public int DataSize { get; set; }

        /// <summary>
        /// The property name.
        /// </summary>
        [HeapTagName(HeapTagName.UDClassItemPropName)]
        [TagDataType(TagDataType.LongPascalString)]
        [ClassicSource("//labview/branches/2010/dev/source/heapobjs/UDClassPropItemPrivInfo.cpp#4", Symbol = "UDClassPropItemPrivInfo::GetSavableTags")]
        public string PropertyName { get; set; }
    }
}
