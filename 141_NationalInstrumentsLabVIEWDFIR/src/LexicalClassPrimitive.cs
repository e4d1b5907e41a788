using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node to model the LexicalClass primitive VI.
    /// </summary>
    public class LexicalClassPrimitive : Primitive
    {
        /// <summary>
        /// The static resource id for the LexicalClass primitive VI
        /// </summary>
        public const int StaticResourceId = 1126;
        /// <summary>
        /// Static, shared by all instances, and set once.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static LexicalClassPrimitive()
        {
            // The list order sets the indices: class number 0, char 1.
            var terminalData = new List<TypeSpecificTerminalData>();
            // The output is an Int16 class number, not a Boolean like the sibling character tests.
            terminalData.Add(new TypeSpecificTerminalData("class number", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Int16));
            terminalData.Add(new TypeSpecificTerminalData("char", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.String));
            _terminalData = terminalData;
            // Uses the String proc rather than Comparison, since the result is a number and not a
            // yes/no answer.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 67, "Lexical Class", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);        
        }

        private LexicalClassPrimitive(Diagram diagram) : base(diagram)
        {
            // Output is created first so that it gets index 0.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// The base constructor copies everything this node holds.
        /// </summary>
        private LexicalClassPrimitive(Diagram newParentDiagram, LexicalClassPrimitive nodeToCopy, NodeCopyInfo copyInfo) : 
            base (newParentDiagram, nodeToCopy, copyInfo)            
        {
        }

        /// <summary>
        /// Create a new node under the specified diagram.
        /// </summary>
        public static LexicalClassPrimitive Create(Diagram diagram)
        {
            return new LexicalClassPrimitive(diagram);
        }

        /// <summary>
        /// The resource id for the LexicalClass primitive node
        /// </summary>
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// The static type-specific data for the LexicalClass primitive VI. 
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// The type-specific data for the LexicalClass primitive VI. 
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        /// <summary>
        /// Retrieves the terminal's type-specific data.
        /// </summary>
        /// <param name="index">The index of the terminal to retrieve the data for.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(Int32 index)
        {
            // Only 0 and 1 are accepted.
            Verifier.Verify(index,
                            index < LexicalClassPrimitive._terminalData.Count && index >= 0,
                            ExceptionGenerator.ArgumentOutOfRange,
                            "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Retrieves the terminal's type-specific data.
        /// </summary>
        /// <param name="index">The index of the terminal to retrieve the data for.</param>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(Int32 index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copies this node.
        /// </summary>
        /// <param name="newParentNode">The parent node for the node being copied to.</param>
        /// <param name="copyInfo">NodeCopyInfo class which has the references of the objectmodel items.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram.
            return new LexicalClassPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        
         /// <summary>
         /// Gets the class number output terminal.
         /// </summary>
        public Terminal ClassNumberTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the char input terminal.
        /// </summary>
        public Terminal CharTerminal
        {
            get { return Terminals[1]; }
        }
    }
}
