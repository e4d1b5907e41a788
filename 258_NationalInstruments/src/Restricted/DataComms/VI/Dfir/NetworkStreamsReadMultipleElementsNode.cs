/*
 * Compiles the operation that reads several elements from a network stream reference. Type
 * propagation runs in one of two modes. When the reference input is unwired, or its type fails
 * IsNetworkStreamsGenericType, a data type input at index 4 is created and drives the element
 * type. Otherwise the element type comes from the reference, and an existing data type terminal is
 * removed if unwired or marked with an error if wired. In both modes the data output holds the
 * element type passed through IncrementRank, and DecomposeAsync copies that computed type onto the
 * wrapper's data terminal.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.SourceModel;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.Dfir.Direction;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class NetworkStreamsReadMultipleElementsNode : NetworkStreamsBaseNode
    {
        /// <summary>
        /// The optional data type input is both created and removed at this slot. Using the same
        /// index for both keeps the terminal added in one pass the one deleted in a later pass.
        /// </summary>
        public const int DataTypeTerminalIndex = 4;

        public NetworkStreamsReadMultipleElementsNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, ValriTor networkStreamsElementAllocationModeDataType, ValriTor networkStreamsFlushAndWaitDataType, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, networkStreamsElementAllocationModeDataType, networkStreamsFlushAndWaitDataType, dependencies)
        {
        }

        public NetworkStreamsReadMultipleElementsNode(Node parentNode, NetworkStreamsReadMultipleElementsNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NetworkStreamsReadMultipleElementsNode(newParentNode, this, copyInfo);
        }

        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Casting the node argument throws InvalidCastException for any other node type. Yet
            // HasDataTypeTerminal, CreateTerminalAtIndex and RemoveTerminalAtIndex below act on
            // this instance.
            var thisNode = (NetworkStreamsReadMultipleElementsNode)node;
            // Set the reference terminal data type.
            SemanticAnalysisTools.TestRequiredTerminalConnected(thisNode.RefInTerminal);
            // After the pull, any type that is neither an accepted read stream type nor a string
            // is replaced with the plain read reference. This leaves only stream types or a string
            // for the mode test.
            SemanticAnalysisTools.PullInputType(thisNode.RefInTerminal);
            if (!NetworkStreamsRefnumDataType.IsNetworkStreamsAcceptedReadDataType(thisNode.RefInTerminal.DataType)
                && thisNode.RefInTerminal.DataType != PFTypes.String)
            {
                thisNode.RefInTerminal.DataType = ReadNetworkStreamsReferenceType;
            }
            // An unwired reference always selects the data-type-driven mode, whatever type was
            // stamped on it above.
            if (!thisNode.RefInTerminal.IsConnected ||
                !NetworkStreamsRefnumDataType.IsNetworkStreamsGenericType(thisNode.RefInTerminal.DataType))
            {
                // Generic mode: Create the data type input terminal (index 4) and propagate the data types from it.
                if (!HasDataTypeTerminal)
                {
                    // The terminal is created only when it is missing, so repeated propagation
                    // passes never add a second terminal at index 4.
                    CreateTerminalAtIndex(Direction.Input, DefaultDataType, DataTypeTerminalIndex, DataTypeTerminalName);
                }
                // In this mode the data type terminal, whether just created or already present, is
                // tested as required, and its wired type is pulled before validation.
                SemanticAnalysisTools.TestRequiredTerminalConnected(thisNode.DataTypeTerminal);
                SemanticAnalysisTools.PullInputType(thisNode.DataTypeTerminal);
                if (!DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedNetworkStreamsPrimitiveType, thisNode.DataTypeTerminal.DataType))
                {
                    // An unsupported element type is replaced by the default type before the
                    // output types are derived from it.
                    thisNode.DataTypeTerminal.DataType = DefaultDataType;
                }
                // Example: an element type T on the data type terminal gives a data output of T
                // with its rank raised by one, and an output reference specialized on T.
                thisNode.DataOutTerminal.DataType = thisNode.DataTypeTerminal.DataType.IncrementRank();
                thisNode.RefOutTerminal.DataType = ReferencesTypeUtilities.SpecializeReferenceType(ReadNetworkStreamsGenericReferenceType, thisNode.DataTypeTerminal.DataType);
            }
            else
            {
                // Typed mode: Check for and delete the optional wired data type input terminal, if present. Set the other terminal types based on the reference refnum.
                if (HasDataTypeTerminal)
                {
                    // If the data type input terminal is disconnected, then delete it.
                    if (!thisNode.DataTypeTerminal.IsConnected)
                    {
                        RemoveTerminalAtIndex(DataTypeTerminalIndex);
                    }
                    // If the data type terminal is connected, then place a message on it are present, directing the function. We will not delete in this scenario as the user could be confused.
                    else
                    {
                        // The wired terminal stays in place and carries a semantic error that
                        // names the data type terminal.
                        var message = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.TerminalMustBeDisconnected);
                        message.AddAttribute(Resources.LocalizedStrings.TerminalError, DataTypeTerminalName);
                        DfirMessageHelper.SetDfirMessage(thisNode.DataTypeTerminal, message);
                    }
                }
                // Here the element type comes from the reference. Example: a reference typed on T
                // gives a data output of T raised by IncrementRank, while the reference itself
                // passes through unchanged.
                thisNode.DataOutTerminal.DataType = ReferencesTypeUtilities.GetReferenceElementType(thisNode.RefInTerminal.DataType).IncrementRank();
                // create Read Abs Out refnum based of data type input terminal or strm in 
                thisNode.RefOutTerminal.DataType = thisNode.RefInTerminal.DataType;
            }
            // A string reference input overrides whichever branch ran: the output reference is
            // rebuilt as the generic read reference specialized on the data type terminal's type.
            if (thisNode.RefInTerminal.DataType == PFTypes.String)
            {
                thisNode.RefOutTerminal.DataType = ReferencesTypeUtilities.SpecializeReferenceType(ReadNetworkStreamsGenericReferenceType, thisNode.DataTypeTerminal.DataType);
            }
            return AsyncHelpers.CompletedTask;
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Decomposition reads only types left by propagation. The element type comes from the
            // data type terminal when one exists, and otherwise from the reference.
            var primitiveStreamsDataType = RefInTerminal.DataType;
            var dataTypeInput = HasDataTypeTerminal ?
                DataTypeTerminal.DataType :
                ReferencesTypeUtilities.GetReferenceElementType(RefInTerminal.DataType);

            // The same HasDataTypeTerminal flag given to the wrapper decides below whether the
            // data type identifier is associated.
            var wrapper = NetworkStreamsReadMultiplePrimitiveWrapper.Create(diagram, primitiveStreamsDataType, dataTypeInput, HasDataTypeTerminal);

            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, wrapper.RefIn);
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, wrapper.RefOut);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, wrapper.ErrIn);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, wrapper.ErrOut);
            if (HasDataTypeTerminal)
            {
                terminalAssociator.AssociateTerminalByIdentifier(DataTypeTerminalName, wrapper.DataType);
            }
            // The wrapper's data terminal is given the ranked output type computed during
            // propagation before it is bound to the data output identifier.
            wrapper.Data.DataType = DataOutTerminal.DataType;
            // Timeout, timed-out, data and element-count identifiers are bound in both modes.
            terminalAssociator.AssociateTerminalByIdentifier(TimeoutTerminalName, wrapper.Timeout);
            terminalAssociator.AssociateTerminalByIdentifier(TimedOutTerminalName, wrapper.TimedOut);
            terminalAssociator.AssociateTerminalByIdentifier(DataOutTerminalName, wrapper.Data);
            terminalAssociator.AssociateTerminalByIdentifier(NumberOfElementsTerminalName, wrapper.ElementsNumber);

            return AsyncHelpers.CompletedTask;
        }
    }
}
