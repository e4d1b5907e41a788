using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{

    /* Primitive: To More Specific Class */
    public class ToMoreSpecificClassPrimitive : Primitive
    { 
        /// <summary>
        /// The static resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 8016; // To More Specific Class
                
        /// <summary>
        /// The static type specific data (like prototype) for this primitive.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        
        /// <summary>
        /// The static type specific terminal data (like prototype) for this primitive.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;
                
        /// <summary>
        /// Initializes the <see cref="ToMoreSpecificClassPrimitive"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ToMoreSpecificClassPrimitive()
        {
            // Five entries, with both outputs before the three inputs. The constructor creates
            // terminals in exactly this order, and the properties index into it.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            // Output 0 is the reference cast to the more specific class.
            terminalData.Add(new TypeSpecificTerminalData("specific class reference", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Object)); // specific class reference
            // Output 1 carries the Error result. It is typed from the Error class, not a builtin
            // scalar.
            terminalData.Add(new TypeSpecificTerminalData("error out", 1, 4, false, true, false, false, false, false, false, BuiltinDataType.FromType(typeof(Error)))); // error out
            // Input 2 gives the class to cast to.
            terminalData.Add(new TypeSpecificTerminalData("target class", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Object)); // target class
            // Input 3 is the reference to cast. Unlike the target class it sets the eighth flag,
            // which it shares with error in.
            terminalData.Add(new TypeSpecificTerminalData("reference", 3, -1, true, false, true, false, false, true, false, BuiltinDataType.Object)); // reference
            // Input 4 is the incoming Error. Both its direction flags are true, where every other
            // input has the first true and the second false.
            terminalData.Add(new TypeSpecificTerminalData("error in", 4, -1, true, true, false, false, false, true, false, BuiltinDataType.FromType(typeof(Error)))); // error in
            // Set before building the primitive data, which receives this list.
            _terminalData = terminalData;
            // The total of 5 terminals, with 3 inputs and 2 outputs, must match the list above and
            // the bound checked in GetStaticTypeSpecificTerminalData.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.ClassAndReference, 117, "To More Specific Class", StaticResourceId, 5, 3, 2, 4816, 16, 1, false, _terminalData, true, false, false);
        }
        
        /// <summary>
        /// The creation order of the five terminals sets Terminals[0..4]. Reordering these calls
        /// would mismatch every property below.
        /// </summary>
        private ToMoreSpecificClassPrimitive(Diagram diagram) : base(diagram)
        {
            // Index 0 for SpecificClassReferenceTerminal.
            CreateTerminal(Direction.Output); // specific class reference
            // Index 1 for ErrorOutTerminal.
            CreateTerminal(Direction.Output); // error out
            // Index 2 for TargetClassTerminal.
            CreateTerminal(Direction.Input); // target class
            // Index 3 for ReferenceTerminal.
            CreateTerminal(Direction.Input); // reference
            // Index 4 for ErrorInTerminal.
            CreateTerminal(Direction.Input); // error in
        }

        /// <summary>
        /// Terminals are copied by the base from nodeToCopy, so none are created here.
        /// </summary>
        private ToMoreSpecificClassPrimitive(Diagram newParentDiagram, ToMoreSpecificClassPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        /// <summary>
        /// Creates a new instance of <see cref="ToMoreSpecificClassPrimitive"/>.
        /// </summary>
        /// <param name="diagram">Diagram used for construction.</param>
        /// <returns>Newly constructed instance of <see cref="ToMoreSpecificClassPrimitive"/></returns>
        public static new ToMoreSpecificClassPrimitive Create(Diagram diagram)
        {
            // 'new' hides the base Create.
            return new ToMoreSpecificClassPrimitive(diagram);
        }
                
        /// <inheritdoc />
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }
                
        /// <summary>
        /// Gets the static type specific data (like prototype) for this <see cref="ToMoreSpecificClassPrimitive"/>.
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
        /// Gets the static type specific terminal data (like prototype) for this <see cref="ToMoreSpecificClassPrimitive"/>.
        /// </summary>
        /// <param name="index">index of terminal to get data for</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(Int32 index)
        {
            var checkedIndex = index;
            // Indexes 0 to 4 are valid. Anything else raises ArgumentOutOfRange.
            Verifier.Verify(checkedIndex, (checkedIndex < 5 && !(checkedIndex < 0)), ExceptionGenerator.ArgumentOutOfRange, "index");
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
            ToMoreSpecificClassPrimitive newToMoreSpecificClassPrimitive = new ToMoreSpecificClassPrimitive((Diagram)newParentNode, this, copyInfo);
            return newToMoreSpecificClassPrimitive;
        }
        
        /// <returns>Terminal 'specific class reference'</returns>
        public Terminal SpecificClassReferenceTerminal
        {
            // The first output created.
            get { return Terminals[0]; }
        }
        
        /// <returns>Terminal 'error out'</returns>
        public Terminal ErrorOutTerminal
        {
            // The second output created.
            get { return Terminals[1]; }
        }
        
        /// <returns>Terminal 'target class'</returns>
        public Terminal TargetClassTerminal
        {
            // The first input created.
            get { return Terminals[2]; }
        }
        
        /// <returns>Terminal 'reference'</returns>
        public Terminal ReferenceTerminal
        {
            // The second input created.
            get { return Terminals[3]; }
        }
        
        /// <returns>Terminal 'error in'</returns>
        public Terminal ErrorInTerminal
        {
            // The last terminal created.
            get { return Terminals[4]; }
        }
    }
}
