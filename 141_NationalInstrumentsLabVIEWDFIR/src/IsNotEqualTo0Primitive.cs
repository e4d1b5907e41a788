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
    /// Node to model the IsNotEqualTo0 primitive VI.
    /// </summary>
    public class IsNotEqualTo0Primitive : Primitive
    {
        /// <summary>
        /// The static resource id for the IsNotEqualTo0 primitive VI
        /// </summary>
        public const int StaticResourceId = 1116;
        /// <summary>
        /// Shared by all instances; set once in the static constructor.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static IsNotEqualTo0Primitive()
        {
            // The order of these entries sets each terminal's index and must match the
            // CreateTerminal calls below.
            var terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("x != 0?", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
            // Double is the default input type.
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = terminalData;
            // The counts 2 and 1 match the one input and one output listed above.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Comparison, 57, "Not Equal To 0?", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);        
        }

        private IsNotEqualTo0Primitive(Diagram diagram) : base(diagram)
        {
            // Output first (index 0), then input (index 1), as the terminal properties below
            // expect.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Nothing to copy beyond what the base constructor copies.
        /// </summary>
        private IsNotEqualTo0Primitive(Diagram newParentDiagram, IsNotEqualTo0Primitive nodeToCopy, NodeCopyInfo copyInfo) : 
            base (newParentDiagram, nodeToCopy, copyInfo)            
        {
        }

        /// <summary>
        /// Create a new node under the specified diagram.
        /// </summary>
        public static IsNotEqualTo0Primitive Create(Diagram diagram)
        {
            return new IsNotEqualTo0Primitive(diagram);
        }

        /// <summary>
        /// The resource id for the IsNotEqualTo0 primitive node
        /// </summary>
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// The static type-specific data for the IsNotEqualTo0 primitive VI. 
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// The type-specific data for the IsNotEqualTo0 primitive VI. 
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
            // Only 0 and 1 are valid; any other index throws before the list is read.
            Verifier.Verify(index,
                            index < IsNotEqualTo0Primitive._terminalData.Count && index >= 0,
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
            // Throws InvalidCastException if the new parent is not a Diagram.
            return new IsNotEqualTo0Primitive((Diagram)newParentNode, this, copyInfo);
        }
        
         /// <summary>
         /// Gets the x != 0 output terminal.
         /// </summary>
        public Terminal IsXNotEqualTo0Terminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the x input terminal.
        /// </summary>
        public Terminal XTerminal
        {
            get { return Terminals[1]; }
        }
    }
}
