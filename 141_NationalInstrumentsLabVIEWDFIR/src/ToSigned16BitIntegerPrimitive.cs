using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{

    /* Primitive: To Signed 16-bit Integer */
    public class ToSigned16BitIntegerPrimitive : Primitive
    { 
        /// <summary>
        /// The static resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1141; // To Signed 16-bit Integer
                
        /// <summary>
        /// The static type specific data (like prototype) for this primitive.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        
        /// <summary>
        /// The static type specific terminal data (like prototype) for this primitive.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;
                
        /// <summary>
        /// Initializes the <see cref="ToSigned16BitIntegerPrimitive"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ToSigned16BitIntegerPrimitive()
        {
            // Index order is output 0, input 1, matching the constructor and the properties.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            // The output is Int16, so the result can hold only values from -32768 to 32767.
            terminalData.Add(new TypeSpecificTerminalData("16bit integer", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Int16)); // 16bit integer
            // Input of type Double.
            terminalData.Add(new TypeSpecificTerminalData("number", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double)); // number
            // Assigned before the primitive data constructor, which takes this list.
            _terminalData = terminalData;
            // The count of 2 must equal the list length and the verifier bound.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 36, "To Signed 16-bit Integer", StaticResourceId, 2, 1, 1, 4837, 1, 0, false, _terminalData, true, false, false);
        }
        
        /// <summary>
        /// Creation order must follow the list, output first.
        /// </summary>
        private ToSigned16BitIntegerPrimitive(Diagram diagram) : base(diagram)
        {
            // Index 0 for SixteenBitIntegerTerminal.
            CreateTerminal(Direction.Output); // 16bit integer
            // Index 1 for NumberTerminal.
            CreateTerminal(Direction.Input); // number
        }

        /// <summary>
        /// Terminals come from the base copy, so none are created here.
        /// </summary>
        private ToSigned16BitIntegerPrimitive(Diagram newParentDiagram, ToSigned16BitIntegerPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        /// <summary>
        /// Creates a new instance of <see cref="ToSigned16BitIntegerPrimitive"/>.
        /// </summary>
        /// <param name="diagram">Diagram used for construction.</param>
        /// <returns>Newly constructed instance of <see cref="ToSigned16BitIntegerPrimitive"/></returns>
        public static new ToSigned16BitIntegerPrimitive Create(Diagram diagram)
        {
            // Hides the base Create with 'new'.
            return new ToSigned16BitIntegerPrimitive(diagram);
        }
                
        /// <inheritdoc />
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }
                
        /// <summary>
        /// Gets the static type specific data (like prototype) for this <see cref="ToSigned16BitIntegerPrimitive"/>.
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
        /// Gets the static type specific terminal data (like prototype) for this <see cref="ToSigned16BitIntegerPrimitive"/>.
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
            // The cast throws unless the parent is a Diagram.
            ToSigned16BitIntegerPrimitive newToSigned16BitIntegerPrimitive = new ToSigned16BitIntegerPrimitive((Diagram)newParentNode, this, copyInfo);
            return newToSigned16BitIntegerPrimitive;
        }
        
        /// <returns>Terminal '16bit integer'</returns>
        public Terminal SixteenBitIntegerTerminal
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
