#region Using Directives

using System.ComponentModel.Composition;

using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
#endregion

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Class representing a flat sequence tunnel.
    /// </summary>
    [ClassID(ClassID.FlatSequenceTunnel)]
    public class FlatSequenceTunnel : SequenceTunnel
    {
        /// <summary>
        /// Gets or sets the matching flat sequence tunnel (located in an earlier frame of the flat sequence structure).
        /// </summary>
        [HeapTagName(HeapTagName.Mate)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject? Mate
        {
            // Null when no mate was read from the heap; the flat sequence conversion then leaves
            // this tunnel unmatched and fails.
            get;
            set;
        }
    }
}
