#region Using Directives

using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

#endregion

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Helper Heap Class that represents a FormulaBoxLine within a FormulaBox.
    /// </summary>
    [ClassID(ClassID.FormulaBoxLine)]
    public class FormulaBoxLine : BasicObject
    {
        /// <summary>
        /// Gets or sets the formula node instance.
        /// </summary>
        [HeapTagName(HeapTagName.ImplementingNode)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject? Node
        {
            // Stored as a scoped reference into the heap, so it is null if no node was recorded.
            get;
            set;
        }
    }
}
