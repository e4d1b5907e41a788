/*
 * Heap class for a LabVIEW key map list, holding its key bindings as a list read from the Bindings
 * tag.
 */
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Heap class representing LabVIEW KeyMapList
    /// </summary>
    [ClassIDAttribute(ClassID.KeyMapList)]
    public class KeyMapList : TraversibleObj
    {
        /// <summary>
        /// Passed with typeof(KeyMapElement) to PropertyContextHeapClass on Bindings, pairing heap
        /// class 700 with the element type of that list.
        /// </summary>
        private const int KeyMapElementHeapClass = 700;

        /// <summary>
        /// CurrentGen KeyMap Bindings
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.Bindings)]
        [TagDataTypeAttribute(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        [PropertyContextHeapClass(KeyMapElementHeapClass, typeof(KeyMapElement))]
        public List<KeyMapElement> Bindings { get; } = new List<KeyMapElement>();
    }
}
