#region Using Directives

using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
#endregion

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// The Controller class for the ScriptNode (and derivative) classes.
    /// </summary>
    [ClassID(ClassID.ScriptNodeDCO)]
    [ClassID(ClassID.CBoxController)]
    [ClassID(ClassID.FormulaBoxController)]
    public class FormulaBoxController : BlockDiagramController
    {
        /// <summary>
        /// Gets or sets the variable name for this ScriptNode.
        /// </summary>
        [HeapTagName(HeapTagName.VariableName)]
        [TagDataType(TagDataType.Text)]
        [PropertyContextHeapClass((int)BasicObjectPropertyType.Value, typeof(Text))]
        public Text? VariableName
        {
            // Null when the heap gives no name for this terminal.
            get;
            set;
        }
    }
}
