using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{

    /* Primitive: To Lower Case */
    /// <summary>
    /// Creates an all lower case version of a string. 
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "LowerCase", Justification = "TODO")]
    public class ToLowerCasePrimitive : Primitive
    { 
        /// <summary>
        /// The static resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1189; // To Lower Case
                
        /// <summary>
        /// The static type specific data (like prototype) for this primitive.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        
        /// <summary>
        /// The static type specific terminal data (like prototype) for this primitive.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;
                
        /// <summary>
        /// Initializes the <see cref="ToLowerCasePrimitive"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ToLowerCasePrimitive()
        {
            // Entry order gives the indexes: result string at 0, source string at 1. Keep it in
            // step with the constructor.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            // The output is a String holding the lower case result.
            terminalData.Add(new TypeSpecificTerminalData("all lower case string", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.String)); // all lower case string
            // The input String to be lowered.
            terminalData.Add(new TypeSpecificTerminalData("string", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.String)); // string
            // Set before the primitive data, which is built from this list.
            _terminalData = terminalData;
            // The count of 2 must equal the list length and the verifier bound.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 71, "To Lower Case", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);
        }
        
        /// <summary>
        /// Terminals are created in list order, output before input.
        /// </summary>
        private ToLowerCasePrimitive(Diagram diagram) : base(diagram)
        {
            // Index 0 for AllLowerCaseStringTerminal.
            CreateTerminal(Direction.Output); // all lower case string
            // Index 1 for StringTerminal.
            CreateTerminal(Direction.Input); // string
        }

        /// <summary>
        /// Terminals come from the base copy of nodeToCopy, so none are created here.
        /// </summary>
        private ToLowerCasePrimitive(Diagram newParentDiagram, ToLowerCasePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        /// <summary>
        /// Creates a new instance of <see cref="ToLowerCasePrimitive"/>.
        /// </summary>
        /// <param name="diagram">Diagram used for construction.</param>
        /// <returns>Newly constructed instance of <see cref="ToLowerCasePrimitive"/></returns>
        public static new ToLowerCasePrimitive Create(Diagram diagram)
        {
            // 'new' hides the base Create.
            return new ToLowerCasePrimitive(diagram);
        }
                
        /// <inheritdoc />
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }
                
        /// <summary>
        /// Gets the static type specific data (like prototype) for this <see cref="ToLowerCasePrimitive"/>.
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
        /// Gets the static type specific terminal data (like prototype) for this <see cref="ToLowerCasePrimitive"/>.
        /// </summary>
        /// <param name="index">index of terminal to get data for</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(Int32 index)
        {
            var checkedIndex = index;
            // Only 0 and 1 are valid. Anything else raises ArgumentOutOfRange.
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
            // The parent must be a Diagram, or the cast throws.
            ToLowerCasePrimitive newToLowerCasePrimitive = new ToLowerCasePrimitive((Diagram)newParentNode, this, copyInfo);
            return newToLowerCasePrimitive;
        }
        
        /// <returns>Terminal 'all lower case string'</returns>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "LowerCase", Justification = "TODO")]
        public Terminal AllLowerCaseStringTerminal
        {
            // The output created first in the constructor.
            get { return Terminals[0]; }
        }
        
        /// <returns>Terminal 'string'</returns>
        public Terminal StringTerminal
        {
            // The input created second in the constructor.
            get { return Terminals[1]; }
        }
    }
}
