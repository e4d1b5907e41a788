/*
 * Holds the parsed metadata for one property item: dataspace and type offsets, type descriptors,
 * the raw item name and its code. The owning PropItem fills in the qualified name after binary
 * parsing, and PropertyNode finds the enclosing PropNode through the ancestor chain.
 */
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using BaseType = NationalInstruments.Conversion.Classic.Types.BaseType;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.PropItemInfo)]
    public class PropItemInfo : PrivateDataHelper
    {
        [HeapTagName(HeapTagName.OmidDSOffset)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.IgnoredInt32)]
        public int OmidDSOffset { get; set; }

        [HeapTagName(HeapTagName.OmidTDOffset)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int OmidTMIndex { get; set; }

        // Not shipping, but exists for internal tools
        [HeapTagName(HeapTagName.OmidTypeDesc)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.TypeID)]
        public BaseType OmidTypeDesc { get; set; }

        [HeapTagName(HeapTagName.DataTypeDesc)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.TypeID)]
        public BaseType DataTypeDesc { get; set; }

        /// <summary>
        /// Raw name from the heap. PropItem.OnBinaryParsingFinished parses it into
        /// QualifiedPropertyItemName, and PropNode uses it to label accessor placeholders.
        /// </summary>
        [HeapTagName(HeapTagName.PropItemName)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.String)]
        public string PropertyItemName { get; set; }

        [HeapTagName(HeapTagName.PropItemCode)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int PropertyItemCode { get; set; }

        QualifiedName _qualifiedPropertyItemName = QualifiedName.Empty;
        /// <summary>
        /// Stays unset until the owning PropItem finishes binary parsing.
        /// </summary>
        public QualifiedName QualifiedPropertyItemName { get; set; }

        public PropNode PropertyNode
        {
            get
            {
                // Takes the first PropNode among the ancestors; First throws
                // InvalidOperationException when there is none.
                return Ancestors.OfType<PropNode>().First();
            }
        }
    }
}
