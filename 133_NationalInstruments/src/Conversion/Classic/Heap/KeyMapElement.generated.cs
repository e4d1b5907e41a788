using System;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Representation of a CurrentGen LabVIEW KeyMapElement
    /// </summary>
    public class KeyMapElement
    {
        /// <summary>
        /// CurrentGen Virtual Key
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.VK)]
        [TagDataTypeAttribute(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public VirtualKey VKey
        {
            // One key binding: the key, or CharCode for Unicode keys, plus Mods, triggers Action
            // on Obj.
            get;
            set;
        }

        /// <summary>
        /// CurrentGen key Char Code (For Unicode keys)
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.ActiveDiagram)]
        [TagDataTypeAttribute(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int CharCode
        {
            get;
            set;
        }

        /// <summary>
        /// CurrentGen modifiers required for event
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.ActiveMarker)]
        [TagDataTypeAttribute(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int Mods
        {
            get;
            set;
        }

        /// <summary>
        /// CurrentGen Object
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.ActivePlot)]
        [TagDataTypeAttribute(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObjectNoOwner)]
        public BasicObject Obj
        {
            // Obj is scoped without an owner, so the binding refers to the object but does not own
            // it.
            get;
            set;
        }

        /// <summary>
        /// CurrentGen Object Action to be performed
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.ActiveThumb)]
        [TagDataTypeAttribute(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public KeyAction Action
        {
            get;
            set;
        }
    }
}
