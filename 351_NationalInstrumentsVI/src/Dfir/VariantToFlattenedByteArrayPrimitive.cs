using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A DFIR representation of a LabVIEW NXG Variant To Flattened Array Primitive.
    /// </summary>
    public sealed class VariantToFlattenedByteArrayPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// The terminal indices used by the properties below follow this order: variant 0, type
        /// string 1, data string 2. Only the variant input is optional. The output types are fixed
        /// and are never propagated here.
        /// </summary>
        static private readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData
            = new []
                {
                    new CommonPluginNodeTerminalInfo()
                    {
                        // This list is static and shared by all nodes, so it must not be changed
                        // for a single instance.
                        Name = "variant",
                        Direction = Direction.Input,
                        Usage = TerminalUsage.Optional,
                        DataType = SolvaNia.Variant
                    },
                    new CommonPluginNodeTerminalInfo()
                    {
                        Name = "type string",
                        Direction = Direction.Output,
                        Usage = TerminalUsage.Required,
                        DataType = SolvaNia.Int16Array1D // The Type is always only a LabVIEW NXG representation of an Int16 Array1D
                    },
                    new CommonPluginNodeTerminalInfo()
                    {
                        Name = "data string",
                        Direction = Direction.Output,
                        Usage = TerminalUsage.Required,
                        DataType = SolvaNia.UInt8Array1D // The Data is always only a LabVIEW NXG representation of a Byte Array1D
                    }
                };

        // A private constructor so that new nodes are created using the static creation function
        // Also forwards the node data to his base constructors.
        private VariantToFlattenedByteArrayPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy constructor takes a Diagram. CopyNodeInto casts its parent to Diagram, so a
        /// parent that is not a Diagram throws InvalidCastException.
        /// </summary>
        private VariantToFlattenedByteArrayPrimitive(Diagram newParentDiagram, VariantToFlattenedByteArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of the 'Variant To Flattened Array Primitive' node.
        /// </summary>
        /// <param name="diagram">Diagram that will contain the new node.</param>
        /// <returns>Node that was created.</returns>
        static public VariantToFlattenedByteArrayPrimitive Create(Diagram diagram)
        {
            // Every node gets the same shared terminal description.
            return new VariantToFlattenedByteArrayPrimitive(diagram);
        }

        /// <summary>
        /// Gets the 'variant' terminal.
        /// </summary>
        public Terminal VariantInTerminal => Terminals[0];

        /// <summary>
        /// Gets the 'type string' terminal.
        /// </summary>
        public Terminal TypeArrayTerminal => Terminals[1];

        /// <summary>
        /// Gets the 'data string' terminal.
        /// </summary>
        public Terminal ByteArrayOutTerminal => Terminals[2];

        /// <summary>
        /// Creates a copy of this node and inserts it into the given parent.
        /// </summary>
        /// <param name="newParentNode">The node (Diagram, VIBlockDiagram, etc.) into which to insert the new node.</param>
        /// <param name="copyInfo">Information about the purpose of the node copy, including indicators of what to copy, and
        /// a map of the old elements to the new ones.</param>
        /// <returns>The newly created node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast requires that the new parent is a Diagram.
            return new VariantToFlattenedByteArrayPrimitive((Diagram)newParentNode, this, copyInfo);
        }
    }
}
