/*
 * Holds heap data for a .NET item: a data size and two flag sets read as Int32 tags, and the
 * item's type read as a string tag, with no conversion logic of its own.
 */
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.DnetItemInfo)]
    public class DotNetItemInfo : PrivateDataHelper
    {
        [HeapTagName(HeapTagName.DotNetItemDataSize)]
        [TagDataType(TagDataType.Int32)]
        public int DotNetItemDataSize { get; set; }

        [HeapTagName(HeapTagName.DotNetItemObjMgrFlags)]
        [TagDataType(TagDataType.Int32)]
        public int DotNetItemObjectManagerFlags { get; set; }

        [HeapTagName(HeapTagName.DotNetItemDotNetFlags)]
        [TagDataType(TagDataType.Int32)]
        public int DotNetItemDotNetFlags { get; set; }

        [HeapTagName(HeapTagName.DotNetItemType)]
        [TagDataType(TagDataType.String)]
        public string DotNetItemType { get; set; }
    }
}
