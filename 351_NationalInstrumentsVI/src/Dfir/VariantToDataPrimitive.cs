using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A DFIR representation of a Variant To Data Primitive.
    /// </summary>
    public sealed class VariantToDataPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// The terminal indices used by the properties below follow this order: error in 0, error
        /// out 1, variant 2, type 3, data 4. The variant input is the only optional one. Every type
        /// starts out as Variant and is narrowed during propagation.
        /// </summary>
        static private readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData
            = new[]
                {
                    new CommonPluginNodeTerminalInfo()
                    {
                        // All nodes share this static list, so it must not be changed for a single
                        // instance.
                        Name = "error in",
                        Direction = Direction.Input,
                        Usage = TerminalUsage.Required,
                        DataType = SolvaNia.Error
                    },
                    new CommonPluginNodeTerminalInfo()
                    {
                        Name = "error out",
                        Direction = Direction.Output,
                        Usage = TerminalUsage.Required,
                        DataType = SolvaNia.Error
                    },
                    new CommonPluginNodeTerminalInfo()
                    {
                        Name = "variant",
                        Direction = Direction.Input,
                        Usage = TerminalUsage.Optional,
                        DataType = SolvaNia.Variant
                    },
                    new CommonPluginNodeTerminalInfo()
                    {
                        Name = "type",
                        Direction = Direction.Input,
                        Usage = TerminalUsage.Required,
                        DataType = SolvaNia.Variant
                    },
                    new CommonPluginNodeTerminalInfo()
                    {
                        Name = "data",
                        Direction = Direction.Output,
                        Usage = TerminalUsage.Required,
                        DataType = SolvaNia.Variant
                    },
                };

        // A private constructor so that new nodes are created using the static creation function
        // Also forwards the node data to his base constructors.
        private VariantToDataPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy constructor takes a Diagram. CopyNodeInto casts its parent to Diagram, so
        /// copying into a parent that is not a Diagram throws InvalidCastException.
        /// </summary>
        private VariantToDataPrimitive(Diagram newParentDiagram, VariantToDataPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of the 'Variant To Data Primitive' node.
        /// </summary>
        /// <param name="diagram">Diagram that will contain the new node.</param>
        /// <returns>Node that was created.</returns>
        static public VariantToDataPrimitive Create(Diagram diagram)
        {
            // Every node gets the same shared terminal description.
            return new VariantToDataPrimitive(diagram);
        }

        /// <summary>
        /// Gets the 'error in' terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[0];

        /// <summary>
        /// Gets the 'error out' terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[1];

        /// <summary>
        /// Gets the 'variant' terminal.
        /// </summary>
        public Terminal VariantInTerminal => Terminals[2];

        /// <summary>
        /// Gets the 'type' terminal.
        /// </summary>
        public Terminal TypeTerminal => Terminals[3];

        /// <summary>
        /// Gets the 'data' terminal.
        /// </summary>
        public Terminal ValueOutTerminal => Terminals[4];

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
            return new VariantToDataPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Called when type needs to be propagated.
        /// </summary>
        /// <param name="typePropagationAccessor">The ITypePropagationAccessor</param>
        /// <param name="cancellationToken">The CompileCancellationToken</param>
        /// <returns>The asynchronous task</returns>
        public async override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation runs first. The data, type and variant terminals are then set
            // here, which overrides whatever the base gave them.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // When type is wired, the type wired there drives the output. When it is not, the
            // first consumer of the data output drives it, and Variant is used if there is none.
            if (TypeTerminal.IsConnected)
            {
                SemanticAnalysisTools.PullInputType(TypeTerminal);
                // The output takes exactly the wired type. For example, a wired Int32 type makes
                // data an Int32.
                ValueOutTerminal.DataType = TypeTerminal.DataType;

                // When the variant input is unwired, it simply mirrors the requested type, so the
                // node has a type on every terminal.
                if (!VariantInTerminal.IsConnected)
                {
                    VariantInTerminal.DataType = TypeTerminal.DataType;
                }
                else
                {
                    ValriTor variantTerminalType = VariantInTerminal.ConnectedTerminal.DataType;
                    // A wired variant array whose rank matches an array type keeps its own wired
                    // type. For example, a 2D Variant array feeding a 2D Double array type.
                    if (IsTypeTerminalCompatibleWithInput(variantTerminalType, TypeTerminal.DataType))
                    {
                        SemanticAnalysisTools.PullInputType(VariantInTerminal);
                    }
                    else if (!variantTerminalType.IsVariant())
                    {
                        VariantInTerminal.DataType = TypeTerminal.DataType;
                    }
                }
            }
            else
            {
                // Only the first sink counts. With several sinks of different types, the sink
                // listed first decides the output type.
                bool hasSink = ValueOutTerminal.GetImmediateSinkTerminals().Any();
                ValueOutTerminal.DataType = hasSink ? ValueOutTerminal.GetImmediateSinkTerminals().ElementAt(0).DataType : SolvaNia.Variant;
                // The type terminal follows the output, so both agree even though nothing is wired
                // to type.
                TypeTerminal.DataType = ValueOutTerminal.DataType;

                // A wired input keeps its source type. An unwired one mirrors the output.
                if (VariantInTerminal.IsConnected)
                {
                    VariantInTerminal.DataType = VariantInTerminal.ConnectedTerminal.DataType;
                }
                else
                {
                    VariantInTerminal.DataType = ValueOutTerminal.DataType;
                }
            }
        }

        /// <summary>
        /// This is true only when the input is a Variant array of any rank and the type is an array
        /// of the same rank. For example, 1D Variant with 1D String is true, and 1D Variant with 2D
        /// String is false.
        /// </summary>
        private static bool IsTypeTerminalCompatibleWithInput(ValriTor variantTerminalType, ValriTor typeTerminalType)
        {
            return variantTerminalType.IsArrayOfTypeAnyDimensions(SolvaNia.Variant) && typeTerminalType.IsArray() && 
                typeTerminalType.GetRank() == variantTerminalType.GetRank();
        }
    }
}
