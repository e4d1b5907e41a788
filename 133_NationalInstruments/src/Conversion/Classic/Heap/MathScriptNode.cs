using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// This should map to a Script Node - this class is used on the diagram itself
    /// </summary>
    [ClassID(ClassID.MathScriptNode)]
    public class MathScriptNode : FormulaBox
    {
        /// <summary>
        /// Each Match Node and Script Node has a companion Math Diagram
        /// </summary>
        [HeapTagName(HeapTagName.CompanionDiagram)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject CompanionDiag { get; set; }

        [HeapTagName(HeapTagName.Version)]
        [TagDataType(TagDataType.Int32)]
        public int Version { get; set; }

        /// <summary>
        /// The tags on this property and the three below are paired, so either tag in a pair fills
        /// the same property.
        /// </summary>
        [HeapTagName(HeapTagName.VariantDCO)]
        [HeapTagName(HeapTagName.StaticStateCollisionIndex)]
        [TagDataType(TagDataType.Int32)]
        public int StaticState { get; set; }

        [HeapTagName(HeapTagName.ValueDCO)]
        [HeapTagName(HeapTagName.FuncNameCollisionIndex)]
        [TagDataType(TagDataType.String)]
        public string FuncName { get; set; }

        [HeapTagName(HeapTagName.TypeDCO)]
        [HeapTagName(HeapTagName.MFilePathCollisionIndex)]
        [TagDataType(TagDataType.Path)]
        public LVPath MFilePath { get; set; }

        [HeapTagName(HeapTagName.InputDataDCO)]
        [HeapTagName(HeapTagName.RecursiveFuncCollisionIndex)]
        [TagDataType(TagDataType.String)]
        public string RecursiveFunc { get; set; }

        /// <summary>
        /// Always true, so every node of this class is converted as a script node.
        /// </summary>
        public override bool ConvertToMScriptNode
        {
            get
            {
                return true;
            }
        }
    }

#region Data Controllers
    /// <summary>
    /// Data controller of the script node, carrying the connector types and the string array shape.
    /// </summary>
    [ClassID(ClassID.MathScriptNodeDCO)]
    public class MathScriptNodeDCO : FormulaBoxController
    {
        /// <summary>
        /// Connectors and their types
        /// </summary>
        [HeapTagName(HeapTagName.ListOfPossibleMathScriptTypes)]
        [TagDataType(TagDataType.TypeID)]
        public Classic.Types.BaseType ListOfTypes { get; set; }

        // if true, the object we need to construct that matchscriptnode array is a PascalString cell array (rather than a PString)
        [HeapTagName(HeapTagName.MathScriptNodeDCOArrayOfStringsIsCellArray)]
        [TagDataType(TagDataType.FirstType)]
        public bool IsCellArray { get; set; }
    }
#endregion data controllers
}
