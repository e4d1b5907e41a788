using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{

    /* Primitive: To Extended Precision Complex */
    public class ToExtendedPrecisionComplexPrimitive : Primitive
    { 
        /// <summary>
        /// The static resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1154; // To Extended Precision Complex
                
        /// <summary>
        /// The static type specific data (like prototype) for this primitive.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        
        /// <summary>
        /// The static type specific terminal data (like prototype) for this primitive.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;
                
        /// <summary>
        /// Initializes the <see cref="ToExtendedPrecisionComplexPrimitive"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ToExtendedPrecisionComplexPrimitive()
        {
            // Entry order gives the terminal indexes: output 0, input 1. This must match the
            // constructor.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            // The output is declared as ComplexDouble.
            terminalData.Add(new TypeSpecificTerminalData("extended precision complex", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.ComplexDouble)); // extended precision complex
            // Input of type Double.
            terminalData.Add(new TypeSpecificTerminalData("number", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double)); // number
            // Set before the primitive data constructor, which is passed this list.
            _terminalData = terminalData;
            // The count of 2 must match the entries above and the verifier bound.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 48, "To Extended Precision Complex", StaticResourceId, 2, 1, 1, 4837, 1, 0, false, _terminalData, true, false, false);
        }
        
        /// <summary>
        /// Creation order must match the list order, output first.
        /// </summary>
        private ToExtendedPrecisionComplexPrimitive(Diagram diagram) : base(diagram)
        {
            // Index 0 for ExtendedPrecisionComplexTerminal.
            CreateTerminal(Direction.Output); // extended precision complex
            // Index 1 for NumberTerminal.
            CreateTerminal(Direction.Input); // number
        }

        /// <summary>
        /// No terminals are created, because the base copies them from nodeToCopy.
        /// </summary>
        private ToExtendedPrecisionComplexPrimitive(Diagram newParentDiagram, ToExtendedPrecisionComplexPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        /// <summary>
        /// Creates a new instance of <see cref="ToExtendedPrecisionComplexPrimitive"/>.
        /// </summary>
        /// <param name="diagram">Diagram used for construction.</param>
        /// <returns>Newly constructed instance of <see cref="ToExtendedPrecisionComplexPrimitive"/></returns>
        public static new ToExtendedPrecisionComplexPrimitive Create(Diagram diagram)
        {
            // 'new' hides the base Create.
            return new ToExtendedPrecisionComplexPrimitive(diagram);
        }
                
        /// <inheritdoc />
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }
                
        /// <summary>
        /// Gets the static type specific data (like prototype) for this <see cref="ToExtendedPrecisionComplexPrimitive"/>.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }
        
        /// <inheritdoc />
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }
        
        /// <summary>
        /// Gets the static type specific terminal data (like prototype) for this <see cref="ToExtendedPrecisionComplexPrimitive"/>.
        /// </summary>
        /// <param name="index">index of terminal to get data for</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(Int32 index)
        {
            var checkedIndex = index;
            // Indexes 0 and 1 only. Others raise ArgumentOutOfRange.
            Verifier.Verify(checkedIndex, (checkedIndex < 2 && !(checkedIndex < 0)), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[(Int32)index];
        }
        
        /// <inheritdoc />
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(Int32 index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
        
        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Requires a Diagram parent, or the cast throws.
            ToExtendedPrecisionComplexPrimitive newToExtendedPrecisionComplexPrimitive = new ToExtendedPrecisionComplexPrimitive((Diagram)newParentNode, this, copyInfo);
            return newToExtendedPrecisionComplexPrimitive;
        }
        
        /// <returns>Terminal 'extended precision complex'</returns>
        public Terminal ExtendedPrecisionComplexTerminal
        {
            // The output created first.
            get { return Terminals[0]; }
        }
        
        /// <returns>Terminal 'number'</returns>
        public Terminal NumberTerminal
        {
            // The input created second.
            get { return Terminals[1]; }
        }
    }
}
