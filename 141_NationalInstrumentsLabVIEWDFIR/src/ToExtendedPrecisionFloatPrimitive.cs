using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{

    /* Primitive: To Extended Precision Float */
    public class ToExtendedPrecisionFloatPrimitive : Primitive
    { 
        /// <summary>
        /// The static resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1149; // To Extended Precision Float
                
        /// <summary>
        /// The static type specific data (like prototype) for this primitive.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        
        /// <summary>
        /// The static type specific terminal data (like prototype) for this primitive.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;
                
        /// <summary>
        /// Initializes the <see cref="ToExtendedPrecisionFloatPrimitive"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ToExtendedPrecisionFloatPrimitive()
        {
            // Index order is output 0, input 1. The constructor and properties assume it.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            // The output is declared as Double.
            terminalData.Add(new TypeSpecificTerminalData("extended precision float", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Double)); // extended precision float
            // Input of type Double.
            terminalData.Add(new TypeSpecificTerminalData("number", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double)); // number
            // Assigned before building the primitive data, which takes this list.
            _terminalData = terminalData;
            // The count of 2 ties to the list length and the verifier bound.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 45, "To Extended Precision Float", StaticResourceId, 2, 1, 1, 4837, 1, 0, false, _terminalData, true, false, false);
        }
        
        /// <summary>
        /// Creation order fixes the indexes used by the terminal properties.
        /// </summary>
        private ToExtendedPrecisionFloatPrimitive(Diagram diagram) : base(diagram)
        {
            // Index 0 for ExtendedPrecisionFloatTerminal.
            CreateTerminal(Direction.Output); // extended precision float
            // Index 1 for NumberTerminal.
            CreateTerminal(Direction.Input); // number
        }

        /// <summary>
        /// Terminals come from the base copy, so none are created here.
        /// </summary>
        private ToExtendedPrecisionFloatPrimitive(Diagram newParentDiagram, ToExtendedPrecisionFloatPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        /// <summary>
        /// Creates a new instance of <see cref="ToExtendedPrecisionFloatPrimitive"/>.
        /// </summary>
        /// <param name="diagram">Diagram used for construction.</param>
        /// <returns>Newly constructed instance of <see cref="ToExtendedPrecisionFloatPrimitive"/></returns>
        public static new ToExtendedPrecisionFloatPrimitive Create(Diagram diagram)
        {
            // Hides the base Create with 'new'.
            return new ToExtendedPrecisionFloatPrimitive(diagram);
        }
                
        /// <inheritdoc />
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }
                
        /// <summary>
        /// Gets the static type specific data (like prototype) for this <see cref="ToExtendedPrecisionFloatPrimitive"/>.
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
        /// Gets the static type specific terminal data (like prototype) for this <see cref="ToExtendedPrecisionFloatPrimitive"/>.
        /// </summary>
        /// <param name="index">index of terminal to get data for</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(Int32 index)
        {
            var checkedIndex = index;
            // Only 0 and 1 pass. Others raise ArgumentOutOfRange.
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
            // Throws if newParentNode is not a Diagram.
            ToExtendedPrecisionFloatPrimitive newToExtendedPrecisionFloatPrimitive = new ToExtendedPrecisionFloatPrimitive((Diagram)newParentNode, this, copyInfo);
            return newToExtendedPrecisionFloatPrimitive;
        }
        
        /// <returns>Terminal 'extended precision float'</returns>
        public Terminal ExtendedPrecisionFloatTerminal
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
