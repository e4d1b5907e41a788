/*
 * Compiler node for writing one element to a network stream. It follows the same two phases as the
 * multiple-element node, but its data terminal holds a single element rather than an array.
 * DoTypePropagationAsync either specializes the generic write reference from the data type or, for
 * a connected reference whose type passes IsNetworkStreamsGenericType, takes the data type from
 * the reference's element type. DecomposeAsync builds a NetworkStreamsWriteSinglePrimitiveWrapper
 * and maps the node's terminals onto it by identifier.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class NetworkStreamsWriteSingleElementNode : NetworkStreamsBaseNode
    {
        public NetworkStreamsWriteSingleElementNode(
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo,
            ValriTor networkStreamsElementAllocationModeDataType,
            ValriTor networkStreamsFlushAndWaitDataType,
            System.Collections.Generic.IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, networkStreamsElementAllocationModeDataType,
                networkStreamsFlushAndWaitDataType, dependencies)
        {
        }

        public NetworkStreamsWriteSingleElementNode(Node parentNode,
            NetworkStreamsWriteSingleElementNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NetworkStreamsWriteSingleElementNode(newParentNode, this, copyInfo);
        }

        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            var writeNetworkStreams = (NetworkStreamsWriteSingleElementNode) node;

            // Only the reference type is pulled here. The data type is pulled later, and only on
            // the path where the data drives the types.
            SemanticAnalysisTools.TestRequiredTerminalConnected(writeNetworkStreams.RefInTerminal);
            SemanticAnalysisTools.PullInputType(writeNetworkStreams.RefInTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(writeNetworkStreams.DataTypeTerminal);

            //Convert data to dynamic data types
            if (!NetworkStreamsRefnumDataType.IsNetworkStreamsAcceptedWriteDataType(writeNetworkStreams.
                RefInTerminal.DataType) &&
                !(writeNetworkStreams.RefInTerminal.DataType == PFTypes.String))
            {
                // Reference types that are not accepted, other than String, are reset to the
                // generic write reference. String is kept for the override at the end.
                writeNetworkStreams.RefInTerminal.DataType = WriteNetworkStreamsGenericReferenceType;
            }


            // The data drives the types unless the reference is both connected and generic
            // according to IsNetworkStreamsGenericType.
            if (!writeNetworkStreams.RefInTerminal.IsConnected ||
                !NetworkStreamsRefnumDataType.IsNetworkStreamsGenericType(writeNetworkStreams.RefInTerminal.DataType))
            {
                // Specialize the data type
                SemanticAnalysisTools.PullInputType(writeNetworkStreams.DataTypeTerminal);
                // There is no array requirement here: any data type that IsSupportedDataType
                // rejects, arrays included, is replaced by DefaultDataType itself.
                if (
                    !DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedNetworkStreamsPrimitiveType,
                        writeNetworkStreams.DataTypeTerminal.DataType))
                {
                    writeNetworkStreams.DataTypeTerminal.DataType = DefaultDataType;
                }
                // The data type is used directly as the stream element, with no change of rank.
                writeNetworkStreams.RefOutTerminal.DataType =
                    ReferencesTypeUtilities.SpecializeReferenceType(WriteNetworkStreamsGenericReferenceType,
                        writeNetworkStreams.DataTypeTerminal.DataType);
            }
            else
            {
                writeNetworkStreams.RefOutTerminal.DataType = writeNetworkStreams.RefInTerminal.DataType;
                // The data terminal takes the reference's element type unchanged.
                writeNetworkStreams.DataTypeTerminal.DataType =
                    ReferencesTypeUtilities.GetReferenceElementType(writeNetworkStreams.RefInTerminal.DataType);
            }
            // A String reference always has its output reference rebuilt from the data type,
            // overriding whichever branch ran.
            if (writeNetworkStreams.RefInTerminal.DataType == PFTypes.String)
            {
                writeNetworkStreams.RefOutTerminal.DataType =
                    ReferencesTypeUtilities.SpecializeReferenceType(WriteNetworkStreamsGenericReferenceType,
                        writeNetworkStreams.DataTypeTerminal.DataType);
            }
            return AsyncHelpers.CompletedTask;
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            ValriTor refType = RefInTerminal.DataType;
            // The data type goes to the wrapper unchanged, without GetDereferenceType, and the
            // wrapper's DataType terminal is not retyped here.
            ValriTor elementType = DataTypeTerminal.DataType;

            var writeSinglePrimitiveWrapper = NetworkStreamsWriteSinglePrimitiveWrapper.Create(diagram, refType, elementType);

            // Each outer terminal, found by its identifier, is associated with the wrapper
            // terminal that replaces it. All seven outer terminals are mapped.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, writeSinglePrimitiveWrapper.RefIn);
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, writeSinglePrimitiveWrapper.RefOut);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, writeSinglePrimitiveWrapper.ErrIn);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, writeSinglePrimitiveWrapper.ErrOut);

            terminalAssociator.AssociateTerminalByIdentifier(DataTypeTerminalName, writeSinglePrimitiveWrapper.DataType);
            terminalAssociator.AssociateTerminalByIdentifier(TimeoutTerminalName, writeSinglePrimitiveWrapper.Timeout);
            terminalAssociator.AssociateTerminalByIdentifier(TimedOutTerminalName, writeSinglePrimitiveWrapper.TimedOut);

            return AsyncHelpers.CompletedTask;
        }
    }
}
