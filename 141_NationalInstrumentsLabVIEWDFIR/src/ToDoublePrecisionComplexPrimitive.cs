using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{

    /* Primitive: To Double Precision Complex */
    public class ToDoublePrecisionComplexPrimitive : Primitive
    { 
        /// <summary>
        /// The static resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1152; // To Double Precision Complex
                
        /// <summary>
        /// The static type specific data (like prototype) for this primitive.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        
        /// <summary>
        /// The static type specific terminal data (like prototype) for this primitive.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;
                
        /// <summary>
        /// Initializes the <see cref="ToDoublePrecisionComplexPrimitive"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ToDoublePrecisionComplexPrimitive()
        {
            // Entry order gives the terminal indexes: output at 0, input at 1. The constructor and
            // the terminal properties assume the same order.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            // The output is typed ComplexDouble, the result of converting the input number.
            terminalData.Add(new TypeSpecificTerminalData("double precision complex", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.ComplexDouble)); // double precision complex
            // The input is typed Double and is the only input.
            terminalData.Add(new TypeSpecificTerminalData("number", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double)); // number
            // Set before the primitive data is built, because that constructor receives
            // _terminalData.
            _terminalData = terminalData;
            // The terminal count of 2 must agree with the list above and with the bound in
            // GetStaticTypeSpecificTerminalData.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 47, "To Double Precision Complex", StaticResourceId, 2, 1, 1, 4837, 1, 0, false, _terminalData, true, false, false);
        }
        
        /// <summary>
        /// Creation order sets the Terminals indexes, so the output must come before the input.
        /// </summary>
        private ToDoublePrecisionComplexPrimitive(Diagram diagram) : base(diagram)
        {
            // Index 0 is read by DoublePrecisionComplexTerminal.
            CreateTerminal(Direction.Output); // double precision complex
            // Index 1 is read by NumberTerminal.
            CreateTerminal(Direction.Input); // number
        }

        /// <summary>
        /// Terminals come from the base copy of nodeToCopy, so none are created here.
        /// </summary>
        private ToDoublePrecisionComplexPrimitive(Diagram newParentDiagram, ToDoublePrecisionComplexPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        /// <summary>
        /// Creates a new instance of <see cref="ToDoublePrecisionComplexPrimitive"/>.
        /// </summary>
        /// <param name="diagram">Diagram used for construction.</param>
        /// <returns>Newly constructed instance of <see cref="ToDoublePrecisionComplexPrimitive"/></returns>
        public static new ToDoublePrecisionComplexPrimitive Create(Diagram diagram)
        {
            // 'new' hides the base Create. Callers need the static type to get this node.
            return new ToDoublePrecisionComplexPrimitive(diagram);
        }
                
        /// <inheritdoc />
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }
                
        /// <summary>
        /// Gets the static type specific data (like prototype) for this <see cref="ToDoublePrecisionComplexPrimitive"/>.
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
        /// Gets the static type specific terminal data (like prototype) for this <see cref="ToDoublePrecisionComplexPrimitive"/>.
        /// </summary>
        /// <param name="index">index of terminal to get data for</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(Int32 index)
        {
            var checkedIndex = index;
            // Accepts 0 and 1 only. Negative or larger values raise ArgumentOutOfRange.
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
            ToDoublePrecisionComplexPrimitive newToDoublePrecisionComplexPrimitive = new ToDoublePrecisionComplexPrimitive((Diagram)newParentNode, this, copyInfo);
            return newToDoublePrecisionComplexPrimitive;
        }
        
        /// <returns>Terminal 'double precision complex'</returns>
        public Terminal DoublePrecisionComplexTerminal
        {
            // The output created first in the constructor.
            get { return Terminals[0]; }
        }
        
        /// <returns>Terminal 'number'</returns>
        public Terminal NumberTerminal
        {
            // The input created second in the constructor.
            get { return Terminals[1]; }
        }
    }
}
