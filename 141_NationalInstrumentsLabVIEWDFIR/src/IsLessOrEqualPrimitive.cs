using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Less or equal terminals do not have ConnectorPanePosition because they are inline terminals.
    /// </summary>
    public class IsLessOrEqualPrimitive : Primitive, IHasCompareAggregatesProperty
    {
        /// <summary>
        /// The resource ID for this node. This is the node's unique id and will never change.
        /// </summary>
        public const int StaticResourceId = 1104;

        /// <summary>
        /// Shared by every instance. Both fields are filled once in the static constructor and
        /// never replaced.
        /// </summary>
        static private TypeSpecificPrimitiveData _primitiveData;
        static private List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static IsLessOrEqualPrimitive()
        {
            // Entries are added in index order, and each entry's index argument equals its
            // position in the list, since lookups read it by terminal index.
            List<TypeSpecificTerminalData> primDataTypeSpecificTerminalData = new List<TypeSpecificTerminalData>();

            // Index 0 is the Boolean result and the only output. The constructor creates the
            // output terminal first, so Terminals[0] lines up with this entry.
            primDataTypeSpecificTerminalData.Add(new TypeSpecificTerminalData("x <= y?", 0, -1, false, true, false, false, false, false, false, (NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Boolean)));
            // y comes before x: index 1 is y and index 2 is x. YTerminal and XTerminal depend on
            // this order, so swapping these lines alone would mislabel the inputs.
            primDataTypeSpecificTerminalData.Add(new TypeSpecificTerminalData("y", 1, -1, true, false, true, false, false, false, false, (NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double)));
            primDataTypeSpecificTerminalData.Add(new TypeSpecificTerminalData("x", 2, -1, true, false, true, false, false, false, false, (NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double)));

            // Assigned before the primitive data is built, because the same list is passed into
            // it.
            _terminalData = primDataTypeSpecificTerminalData;

            // The list passed here holds three entries; GetStaticTypeSpecificTerminalData accepts
            // exactly indices 0 to 2 to match.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Comparison, 22, "Less Or Equal?", IsLessOrEqualPrimitive.StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, true);
        }

        private IsLessOrEqualPrimitive(Diagram diagram) : base(diagram)
        {
            // A new node starts with whole-aggregate comparison off. Only the copy constructor can
            // start a node with another value.
            this.CompareAggregates = false;

            // Creation order fixes the indices: output at 0, then y at 1 and x at 2, matching the
            // static data and the accessors.
            this.CreateTerminal(Direction.Output);
            this.CreateTerminal(Direction.Input);
            this.CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// The copy constructor.
        /// </summary>
        private IsLessOrEqualPrimitive(Diagram newParentDiagram, IsLessOrEqualPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
        {
            // Copied explicitly so the new node keeps the source node's setting rather than
            // starting from false.
            this.CompareAggregates = nodeToCopy.CompareAggregates;
        }

        /// <summary>
        /// Creates a new IsLessOrEqualPrimitive Primitive
        /// </summary>
        /// <param name="diagram">the diagram that is the parent diagram of this node</param>
        /// <returns>the newly created IsLessOrEqualPrimitive node</returns>
        static public IsLessOrEqualPrimitive Create(Diagram diagram)
        {
            IsLessOrEqualPrimitive newIsLessOrEqualPrimitive = new IsLessOrEqualPrimitive(diagram);
            return newIsLessOrEqualPrimitive;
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
                return IsLessOrEqualPrimitive.StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Gets the static type specific terminal data for this node
        /// </summary>
        /// <param name="index">the index of the terminal in question</param>
        /// <returns>the type specific data on a terminal of this node</returns>
        static public TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Rejects indices outside 0 to 2 before the list is read, so a bad index gives an
            // argument-out-of-range error naming index.
            Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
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
            IsLessOrEqualPrimitive newIsLessOrEqualPrimitive = new IsLessOrEqualPrimitive((Diagram)newParentNode, this, copyInfo);
            
            return newIsLessOrEqualPrimitive;
        }

        /// <summary>
        /// The selected property value for the property CompareAggregates
        /// </summary>
        public bool CompareAggregates { get; set; }

        /// <summary>
        /// Convenience property accessor for the terminal labeled "x <= y?".
        /// </summary>
        public Terminal IsXLessThanEqualToYTerminal
        {
            get
            {
                // Valid only because the constructor creates the output terminal before the
                // inputs.
                return this.Terminals[0];
            }
        }

        /// <summary>
        /// Convenience property accessor for the terminal labeled "y".
        /// </summary>
        public Terminal YTerminal
        {
            get
            {
                return this.Terminals[1];
            }
        }

        /// <summary>
        /// Convenience property accessor for the terminal labeled "x".
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                return this.Terminals[2];
            }
        }

    }
}
