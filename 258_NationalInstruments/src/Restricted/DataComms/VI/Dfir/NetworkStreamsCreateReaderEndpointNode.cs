/*
 * Compiles the node that creates a network stream reader endpoint. DoTypePropagationAsync runs the
 * wiring checks, sets the allocation mode type, and picks the output reference type from the wired
 * element type. DecomposeAsync then replaces the node with a primitive wrapper and matches the
 * wrapper's terminals to this node's terminals by identifier. Decomposition reads the data type
 * terminal's type that propagation left behind, so it relies on propagation having run first. The
 * allocation mode type given at construction is used by both steps.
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
    internal class NetworkStreamsCreateReaderEndpointNode : NetworkStreamsBaseNode
    {
        /// <summary>
        /// Each of these properties looks its terminal up by name on every access; none of them
        /// caches the terminal.
        /// </summary>
        public Terminal AllocationModeTerminal => GetTerminalByName(AllocationModeTerminalName);
        public Terminal BufferSizeTerminal => GetTerminalByName(BufferSizeTerminalName);
        public Terminal WriterUrlTerminal => GetTerminalByName(WriterTerminalName);
        public Terminal ReaderNameTerminal => GetTerminalByName(ReaderNameTerminalName);

        /// <summary>
        /// Copy constructor used by CopyNodeInto. It adds nothing to what the base constructor
        /// takes from nodeToCopy.
        /// </summary>
        public NetworkStreamsCreateReaderEndpointNode(Node parentNode, NetworkStreamsCreateReaderEndpointNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// The allocation mode type passed here is later stamped on the allocation mode terminal
        /// and also handed to the primitive wrapper during decomposition.
        /// </summary>
        public NetworkStreamsCreateReaderEndpointNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, ValriTor networkStreamsElementAllocationModeDataType, ValriTor networkStreamsFlushAndWaitDataType, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, networkStreamsElementAllocationModeDataType, networkStreamsFlushAndWaitDataType, dependencies)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NetworkStreamsCreateReaderEndpointNode(newParentNode, this, copyInfo);
        }

        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The node argument is cast to this type, so passing any other node throws
            // InvalidCastException. All terminal reads and writes below go through that cast
            // instance.
            var thisNode = (NetworkStreamsCreateReaderEndpointNode)node;

            // The allocation mode terminal always gets the fixed type from construction, whatever
            // is wired to it.
            thisNode.AllocationModeTerminal.DataType = NetworkStreamsElementAllocationModeDataType;

            // Reader name, data type and buffer size are tested as required. Error in and error
            // out are only tested as recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(thisNode.ReaderNameTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(thisNode.DataTypeTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(thisNode.BufferSizeTerminal);

            SemanticAnalysisTools.TestRecommendedTerminalConnected(thisNode.ErrInTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(thisNode.ErrOutTerminal);

            // Pulls the type of the wire feeding the data type terminal, so the support check
            // below sees the wired element type.
            SemanticAnalysisTools.PullInputType(thisNode.DataTypeTerminal);
            if (thisNode.DataTypeTerminal.IsConnected)
            {
                if (!DataTypesUtilities.IsSupportedDataType(
                    DataTypesUtilities.IsSupportedNetworkStreamsPrimitiveType,
                    thisNode.DataTypeTerminal.DataType))
                {
                    // An unsupported element type is replaced by the default type, and the output
                    // gets the plain read reference instead of a specialized one.
                    thisNode.DataTypeTerminal.DataType = DefaultDataType;
                    thisNode.RefOutTerminal.DataType = ReadNetworkStreamsReferenceType;
                }
                else
                {
                    // Example: a supported wired element type T yields the generic read reference
                    // specialized on T.
                    thisNode.RefOutTerminal.DataType = ReferencesTypeUtilities.SpecializeReferenceType(ReadNetworkStreamsGenericReferenceType, thisNode.DataTypeTerminal.DataType);
                }
            }
            else
            {
                // With nothing wired, the data type terminal keeps whatever type it already had;
                // only the output reference falls back to the plain read reference.
                thisNode.RefOutTerminal.DataType = ReadNetworkStreamsReferenceType;
            }

            return AsyncHelpers.CompletedTask;
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The wrapper is built for the element type that type propagation left on the data
            // type terminal, plus the fixed allocation mode type.
            var dataTypeInput = DataTypeTerminal.DataType;

            var wrapper = NetworkStreamsCreateReaderPrimitiveWrapper.Create(diagram, dataTypeInput, NetworkStreamsElementAllocationModeDataType);

            // Nine identifiers are mapped onto the wrapper's matching terminals, so wires on this
            // node carry over. Timeout is mapped too, although this class exposes no property for
            // it.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, wrapper.RefOut);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, wrapper.ErrIn);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, wrapper.ErrOut);
            terminalAssociator.AssociateTerminalByIdentifier(DataTypeTerminalName, wrapper.DataType);
            terminalAssociator.AssociateTerminalByIdentifier(TimeoutTerminalName, wrapper.Timeout);
            terminalAssociator.AssociateTerminalByIdentifier(BufferSizeTerminalName, wrapper.BufferSize);
            terminalAssociator.AssociateTerminalByIdentifier(AllocationModeTerminalName, wrapper.AllocationMode);
            terminalAssociator.AssociateTerminalByIdentifier(WriterTerminalName, wrapper.WriterUrl);
            terminalAssociator.AssociateTerminalByIdentifier(ReaderNameTerminalName, wrapper.ReaderName);

            return AsyncHelpers.CompletedTask;
        }
    }
}
