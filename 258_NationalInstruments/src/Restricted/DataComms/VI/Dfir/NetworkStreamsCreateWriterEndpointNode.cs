/*
 * Compiles the node that creates a network stream writer endpoint. During type propagation it
 * fixes the allocation mode type, checks the required and recommended wires, and derives the
 * output reference from the wired element type. Decomposition swaps the node for a primitive
 * wrapper built from that element type and ties each terminal identifier to the wrapper's
 * terminal. Because DecomposeAsync reads the data type terminal's type, it depends on
 * DoTypePropagationAsync having set it. The allocation mode type passed at construction feeds both
 * steps.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class NetworkStreamsCreateWriterEndpointNode : NetworkStreamsBaseNode
    {
        /// <summary>
        /// These properties resolve their terminals by name each time they are read; nothing is
        /// cached.
        /// </summary>
        public Terminal AllocationModeTerminal => GetTerminalByName(AllocationModeTerminalName);
        public Terminal BufferSizeTerminal => GetTerminalByName(BufferSizeTerminalName);
        public Terminal ReaderUrlTerminal => GetTerminalByName(ReaderTerminalName);
        public Terminal WriterNameTerminal => GetTerminalByName(WriterNameTerminalName);


        /// <summary>
        /// Stores the allocation mode type through the base constructor. That type is later
        /// assigned to the allocation mode terminal and given to the wrapper.
        /// </summary>
        public NetworkStreamsCreateWriterEndpointNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, ValriTor networkStreamsElementAllocationModeDataType, ValriTor networkStreamsFlushAndWaitDataType, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, networkStreamsElementAllocationModeDataType, networkStreamsFlushAndWaitDataType, dependencies)
        {
        }

        /// <summary>
        /// Copy constructor that CopyNodeInto calls; everything it takes from nodeToCopy comes from
        /// the base constructor.
        /// </summary>
        public NetworkStreamsCreateWriterEndpointNode(Node parentNode, NetworkStreamsCreateWriterEndpointNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NetworkStreamsCreateWriterEndpointNode(newParentNode, this, copyInfo);
        }

        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Casting the node argument throws InvalidCastException for any other node type. All
            // later terminal access uses this cast instance.
            var thisNode = (NetworkStreamsCreateWriterEndpointNode)node;

            // Whatever is wired, the allocation mode terminal is set to the fixed type from
            // construction.
            thisNode.AllocationModeTerminal.DataType = NetworkStreamsElementAllocationModeDataType;

            // Writer name, data type and buffer size are tested as required. Error in and error
            // out are tested only as recommended, and the reader URL is not tested here.
            SemanticAnalysisTools.TestRequiredTerminalConnected(thisNode.WriterNameTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(thisNode.DataTypeTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(thisNode.BufferSizeTerminal);

            SemanticAnalysisTools.TestRecommendedTerminalConnected(thisNode.ErrInTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(thisNode.ErrOutTerminal);

            // Pulling the input type first lets the support check read the type of the wire
            // feeding the data type terminal.
            SemanticAnalysisTools.PullInputType(thisNode.DataTypeTerminal);
            if (thisNode.DataTypeTerminal.IsConnected)
            {
                if (!DataTypesUtilities.IsSupportedDataType(
                    DataTypesUtilities.IsSupportedNetworkStreamsPrimitiveType,
                    thisNode.DataTypeTerminal.DataType))
                {
                    // When the element type is unsupported, the data type terminal falls back to
                    // the default type and the output reference to the plain, unspecialized write
                    // reference.
                    thisNode.DataTypeTerminal.DataType = DefaultDataType;
                    thisNode.RefOutTerminal.DataType = WriteNetworkStreamsReferenceType;
                }
                else
                {
                    // Example: a wired, supported element type T gives a write reference
                    // specialized on T.
                    thisNode.RefOutTerminal.DataType = ReferencesTypeUtilities.SpecializeReferenceType(WriteNetworkStreamsGenericReferenceType, thisNode.DataTypeTerminal.DataType);
                }
            }
            else
            {
                // When nothing is wired, only the output reference is reset; the data type
                // terminal's current type is left as it is.
                thisNode.RefOutTerminal.DataType = WriteNetworkStreamsReferenceType;
            }

            return AsyncHelpers.CompletedTask;
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Decomposition uses the element type left on the data type terminal by propagation,
            // together with the construction-time allocation mode type.
            var dataTypeInput = DataTypeTerminal.DataType;

            var wrapper = NetworkStreamsCreateWriterPrimitiveWrapper.Create(diagram, dataTypeInput, NetworkStreamsElementAllocationModeDataType);

            // Each identifier is bound to the wrapper terminal of the same role, so existing wires
            // move onto the wrapper. Timeout is bound even though this class has no property for
            // it.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, wrapper.RefOut);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, wrapper.ErrIn);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, wrapper.ErrOut);
            terminalAssociator.AssociateTerminalByIdentifier(DataTypeTerminalName, wrapper.DataType);
            terminalAssociator.AssociateTerminalByIdentifier(TimeoutTerminalName, wrapper.Timeout);
            terminalAssociator.AssociateTerminalByIdentifier(BufferSizeTerminalName, wrapper.BufferSize);
            terminalAssociator.AssociateTerminalByIdentifier(AllocationModeTerminalName, wrapper.AllocationMode);
            terminalAssociator.AssociateTerminalByIdentifier(ReaderTerminalName, wrapper.ReaderUrl);
            terminalAssociator.AssociateTerminalByIdentifier(WriterNameTerminalName, wrapper.WriterName);

            return AsyncHelpers.CompletedTask;
        }
    }
}
