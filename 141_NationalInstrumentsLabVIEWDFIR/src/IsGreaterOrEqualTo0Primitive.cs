using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Greater than or equal to 0 terminals do not have ConnectorPanePosition because they are inline terminals.
    /// </summary>
    public class IsGreaterOrEqualTo0Primitive : Primitive
    {
        /// <summary>
        /// The resource ID for this node. This is the node's unique id and will never change.
        /// </summary>
        public const int StaticResourceId = 1114;

        /// <summary>
        /// Shared by every instance. Both fields are filled once in the static constructor and
        /// never replaced.
        /// </summary>
        static private TypeSpecificPrimitiveData _primitiveData;
        static private List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static IsGreaterOrEqualTo0Primitive()
        {
            // Entries are added in index order, and each entry's index argument equals its
            // position, since lookups index this list directly.
            List<TypeSpecificTerminalData> primDataTypeSpecificTerminalData = new List<TypeSpecificTerminalData>();

            // Index 0 is the Boolean result and the only output. The constructor creates the
            // output terminal first so Terminals[0] matches this entry.
            primDataTypeSpecificTerminalData.Add(new TypeSpecificTerminalData("x >= 0?", 0, -1, false, true, false, false, false, false, false, (NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Boolean)));
            // The single Double input sits at index 1; there is no second operand because the
            // comparison is against zero.
            primDataTypeSpecificTerminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, (NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double)));

            // Assigned before the primitive data is built, because the same list is passed into
            // it.
            _terminalData = primDataTypeSpecificTerminalData;

            // The list passed here holds two entries; GetStaticTypeSpecificTerminalData accepts
            // only indices 0 and 1 to match.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Comparison, 55, "Greater Or Equal To 0?", IsGreaterOrEqualTo0Primitive.StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
        }

        private IsGreaterOrEqualTo0Primitive(Diagram diagram) : base(diagram)
        {
            // Creation order fixes the indices: output at 0, x at 1. XTerminal and the result
            // accessor depend on it.
            this.CreateTerminal(Direction.Output);
            this.CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// The copy constructor.
        /// </summary>
        private IsGreaterOrEqualTo0Primitive(Diagram newParentDiagram, IsGreaterOrEqualTo0Primitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new IsGreaterOrEqualTo0Primitive Primitive
        /// </summary>
        /// <param name="diagram">the diagram that is the parent diagram of this node</param>
        /// <returns>the newly created IsGreaterOrEqualTo0Primitive node</returns>
        static public IsGreaterOrEqualTo0Primitive Create(Diagram diagram)
        {
            IsGreaterOrEqualTo0Primitive newIsGreaterOrEqualTo0Primitive = new IsGreaterOrEqualTo0Primitive(diagram);
            return newIsGreaterOrEqualTo0Primitive;
        }
    
        
        
        /// <summary>
        /// The unique resource id for this type of node.
        /// </summary>
        override public int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Gets the static type specific data for this node
        /// </summary>
        static public TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get 
            { 
                return _primitiveData;
            }
        }

        /// <summary>
        /// gets the type specific data for this node
        /// </summary>
        override public TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return IsGreaterOrEqualTo0Primitive.StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Gets the static type specific terminal data for this node
        /// </summary>
        /// <param name="index">the index of the terminal in question</param>
        /// <returns>the type specific data on a terminal of this node</returns>
        static public TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Rejects indices outside 0 to 1 before the list is read, so a bad index gives an
            // argument-out-of-range error naming index.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the type specific data on a terminal of this node
        /// </summary>
        /// <param name="index">the index of the terminal in question</param>
        /// <returns> the type specific data on a terminal of this node</returns>
        override public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copies this node into a new diagram.
        /// </summary>
        /// <param name="newParentNode">The new parent diagram of this node.</param>
        /// <param name="copyInfo">The info for this copy operation, used to update any references to other nodes in the copied node.</param>
        override protected internal Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram; any other node type makes this cast throw
            // InvalidCastException.
            IsGreaterOrEqualTo0Primitive newIsGreaterOrEqualTo0Primitive = new IsGreaterOrEqualTo0Primitive((Diagram)newParentNode, this, copyInfo);
            
            return newIsGreaterOrEqualTo0Primitive;
        }

        /// <summary>
        /// Convenience property accessor for the terminal labeled "x >= 0?".
        /// </summary>
        public Terminal IsXGreaterThanEqualTo0Terminal
        {
            get
            {
                // Valid only because the constructor creates the output terminal before the input.
                return this.Terminals[0];
            }
        }

        /// <summary>
        /// Convenience property accessor for the terminal labeled "x".
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                return this.Terminals[1];
            }
        }

    }
}
