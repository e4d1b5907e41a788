/*
 * Compiler node for writing several elements to a network stream. DoTypePropagationAsync settles
 * the reference in, reference out and data terminal types. It either builds the reference from the
 * data, an array whose rank is lowered by one to give the stream element, or takes the data type
 * from a connected reference. DecomposeAsync then replaces the node with a
 * NetworkStreamsWriteMultiplePrimitiveWrapper and maps each outer terminal onto it by identifier.
 * The copy constructor and CopyNodeInto clone the node under a new parent.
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
    internal class NetworkStreamsWriteMultipleElementsNode : NetworkStreamsBaseNode
    {
        public NetworkStreamsWriteMultipleElementsNode(
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo,
            ValriTor networkStreamsElementAllocationModeDataType,
            ValriTor networkStreamsFlushAndWaitDataType,
            System.Collections.Generic.IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, networkStreamsElementAllocationModeDataType, networkStreamsFlushAndWaitDataType, dependencies)
        {
        }

        public NetworkStreamsWriteMultipleElementsNode(Node parentNode, NetworkStreamsWriteMultipleElementsNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NetworkStreamsWriteMultipleElementsNode(newParentNode, this, copyInfo);
        }
        
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var writeNetworkStreams = (NetworkStreamsWriteMultipleElementsNode)node;
            
            SemanticAnalysisTools.TestRequiredTerminalConnected(writeNetworkStreams.RefInTerminal);
            SemanticAnalysisTools.PullInputType(writeNetworkStreams.RefInTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(writeNetworkStreams.DataTypeTerminal);

            //Convert data to dynamic data types
            if (!NetworkStreamsRefnumDataType.IsNetworkStreamsAcceptedWriteDataType(writeNetworkStreams.RefInTerminal.DataType) &&
                writeNetworkStreams.RefInTerminal.DataType != PFTypes.String)
            {
                // A reference type that is neither an accepted write type nor String is replaced
                // with the generic write reference type. String is kept so the check at the end
                // can rebuild its output.
                writeNetworkStreams.RefInTerminal.DataType = WriteNetworkStreamsGenericReferenceType;
            }

            // The data drives the types unless the reference is connected and its type passes
            // IsNetworkStreamsGenericType. Only in that case does the else branch copy the
            // reference through and derive the data type from it.
            if (!writeNetworkStreams.RefInTerminal.IsConnected ||
                !NetworkStreamsRefnumDataType.IsNetworkStreamsGenericType(writeNetworkStreams.RefInTerminal.DataType))
            {
                // Specialize the data type
                SemanticAnalysisTools.PullInputType(writeNetworkStreams.DataTypeTerminal);
                // Falls back to an array of DefaultDataType when the data is not an array, or when
                // its element type is itself an array that IsSupportedDataType rejects.
                if (!writeNetworkStreams.DataTypeTerminal.DataType.IsArray()
                    || (writeNetworkStreams.DataTypeTerminal.DataType.GetElementType().IsArray()
                        && !DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedNetworkStreamsPrimitiveType,
                            writeNetworkStreams.DataTypeTerminal.DataType)))
                {
                    writeNetworkStreams.DataTypeTerminal.DataType = DefaultDataType.MakeArray();
                }
                // The generic reference is specialized with the data type lowered by one rank. For
                // example, a rank-2 data array of some element gives a rank-1 array of that
                // element as the stream element.
                writeNetworkStreams.RefOutTerminal.DataType =
                    ReferencesTypeUtilities.SpecializeReferenceType(WriteNetworkStreamsGenericReferenceType,
                        MakeArrayWithSmallerRank(writeNetworkStreams.DataTypeTerminal.DataType));
            }
            else
            {
                writeNetworkStreams.RefOutTerminal.DataType = writeNetworkStreams.RefInTerminal.DataType;
                // The reference's element type goes through IncrementRank, the counterpart of
                // MakeArrayWithSmallerRank, to become the data terminal type.
                writeNetworkStreams.DataTypeTerminal.DataType = ReferencesTypeUtilities.GetReferenceElementType(writeNetworkStreams.RefInTerminal.DataType)
                    .IncrementRank();
            }
            // Only a String reference survives the first check unchanged. Its output reference is
            // rebuilt from the data type, whichever branch ran.
            if (writeNetworkStreams.RefInTerminal.DataType ==
                PFTypes.String)
            {
                writeNetworkStreams.RefOutTerminal.DataType =
                    ReferencesTypeUtilities.SpecializeReferenceType(WriteNetworkStreamsGenericReferenceType,
                        MakeArrayWithSmallerRank(writeNetworkStreams.DataTypeTerminal.DataType));
            }
            return AsyncHelpers.CompletedTask;
        }

        //This method is used to make the type for the reference type parameter
        private ValriTor MakeArrayWithSmallerRank(ValriTor dataType)
        {
            // Keeps the element type and lowers the rank by one: a rank-3 array yields a rank-2
            // array of the same element.
            return dataType.GetElementType().MakeArray(dataType.GetRank() - 1);
        }
        
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            ValriTor refType = RefInTerminal.DataType;
            // The wrapper takes the data type's dereferenced type as its element type. Its
            // DataType terminal is then set to the node's full data type before being mapped onto
            // the outer data terminal.
            ValriTor elementType = DataTypeTerminal.DataType.GetDereferenceType();

            var writeSinglePrimitiveWrapper = NetworkStreamsWriteMultiplePrimitiveWrapper.Create(diagram, refType, elementType);
            writeSinglePrimitiveWrapper.DataType.DataType = DataTypeTerminal.DataType;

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
