using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{

    /* Primitive: To Double Precision Float */
    public class ToDoublePrecisionFloatPrimitive : Primitive
    { 
        /// <summary>
        /// The static resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1147; // To Double Precision Float
                
        /// <summary>
        /// The static type specific data (like prototype) for this primitive.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        
        /// <summary>
        /// The static type specific terminal data (like prototype) for this primitive.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;
                
        /// <summary>
        /// Initializes the <see cref="ToDoublePrecisionFloatPrimitive"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ToDoublePrecisionFloatPrimitive()
        {
            // The list index is the terminal index. The constructor and the properties rely on
            // output 0 and input 1.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            // The output is Double, the same type as the input.
            terminalData.Add(new TypeSpecificTerminalData("double precision float", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Double)); // double precision float
            // Input of type Double.
            terminalData.Add(new TypeSpecificTerminalData("number", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double)); // number
            // Must be set before building the primitive data, which takes this list.
            _terminalData = terminalData;
            // The terminal count of 2 here, the list length and the verifier bound all have to
            // agree.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 44, "To Double Precision Float", StaticResourceId, 2, 1, 1, 4837, 1, 0, false, _terminalData, true, false, false);
        }
        
        /// <summary>
        /// Terminal creation order fixes the Terminals indexes used by the properties below.
        /// </summary>
        private ToDoublePrecisionFloatPrimitive(Diagram diagram) : base(diagram)
        {
            // Index 0 for DoublePrecisionFloatTerminal.
            CreateTerminal(Direction.Output); // double precision float
            // Index 1 for NumberTerminal.
            CreateTerminal(Direction.Input); // number
        }

        /// <summary>
        /// The base copy supplies the terminals, so none are created here.
        /// </summary>
        private ToDoublePrecisionFloatPrimitive(Diagram newParentDiagram, ToDoublePrecisionFloatPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        /// <summary>
        /// Creates a new instance of <see cref="ToDoublePrecisionFloatPrimitive"/>.
        /// </summary>
        /// <param name="diagram">Diagram used for construction.</param>
        /// <returns>Newly constructed instance of <see cref="ToDoublePrecisionFloatPrimitive"/></returns>
        public static new ToDoublePrecisionFloatPrimitive Create(Diagram diagram)
        {
            // Hides the base Create with 'new'.
            return new ToDoublePrecisionFloatPrimitive(diagram);
        }
                
        /// <inheritdoc />
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }
                
        /// <summary>
        /// Gets the static type specific data (like prototype) for this <see cref="ToDoublePrecisionFloatPrimitive"/>.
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
        /// Gets the static type specific terminal data (like prototype) for this <see cref="ToDoublePrecisionFloatPrimitive"/>.
        /// </summary>
        /// <param name="index">index of terminal to get data for</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(Int32 index)
        {
            var checkedIndex = index;
            // Only 0 and 1 are valid. Anything else fails with ArgumentOutOfRange.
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
            // The cast throws if the parent is not a Diagram.
            ToDoublePrecisionFloatPrimitive newToDoublePrecisionFloatPrimitive = new ToDoublePrecisionFloatPrimitive((Diagram)newParentNode, this, copyInfo);
            return newToDoublePrecisionFloatPrimitive;
        }
        
        /// <returns>Terminal 'double precision float'</returns>
        public Terminal DoublePrecisionFloatTerminal
        {
            // The first terminal created, which is the output.
            get { return Terminals[0]; }
        }
        
        /// <returns>Terminal 'number'</returns>
        public Terminal NumberTerminal
        {
            // The second terminal created, which is the input.
            get { return Terminals[1]; }
        }
    }
}
