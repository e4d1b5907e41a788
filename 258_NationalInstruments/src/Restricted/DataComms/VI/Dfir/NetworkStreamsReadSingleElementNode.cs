/*
 * Compiles the operation that reads one element from a network stream reference. Type propagation
 * chooses between two modes. If the reference is unwired or fails IsNetworkStreamsGenericType, a
 * data type input is added at index 4 and sets the element type. Otherwise the reference supplies
 * the element type, and a leftover data type terminal is deleted when unwired or flagged with an
 * error when wired. The data output carries the element type unchanged, and DecomposeAsync builds
 * its wrapper from the reference type and the element type that propagation settled on.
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
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.Dfir.Direction;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class NetworkStreamsReadSingleElementNode : NetworkStreamsBaseNode
    {
        /// <summary>
        /// Creation and removal of the optional data type input both use this slot, so a terminal
        /// added in one pass is the one removed in a later pass.
        /// </summary>
        public const int DataTypeTerminalIndex = 4;

        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The cast throws InvalidCastException if the node argument has another type. Terminal
            // creation and removal below still go through this instance rather than the cast one.
            var thisNode = (NetworkStreamsReadSingleElementNode)node;
            // Set the reference terminal data type.
            SemanticAnalysisTools.TestRequiredTerminalConnected(thisNode.RefInTerminal);
            // Once the wired type is pulled, anything other than an accepted read stream type or a
            // string becomes the plain read reference. The mode test therefore sees only stream
            // types or a string.
            SemanticAnalysisTools.PullInputType(thisNode.RefInTerminal);
            if (!NetworkStreamsRefnumDataType.IsNetworkStreamsAcceptedReadDataType(thisNode.RefInTerminal.DataType)
                && thisNode.RefInTerminal.DataType != PFTypes.String)
            {
                thisNode.RefInTerminal.DataType = ReadNetworkStreamsReferenceType;
            }
            // Whatever type was stamped above, an unwired reference always lands in the
            // data-type-driven mode.
            if (!thisNode.RefInTerminal.IsConnected ||
                !NetworkStreamsRefnumDataType.IsNetworkStreamsGenericType(thisNode.RefInTerminal.DataType))
            {
                // Generic mode: Create the data type input terminal (index 4) and propagate the data types from it.
                if (!HasDataTypeTerminal)
                {
                    // The terminal is only added when missing, so running propagation again does
                    // not create a duplicate at index 4.
                    CreateTerminalAtIndex(Direction.Input, DefaultDataType, DataTypeTerminalIndex, DataTypeTerminalName);
                }
                // The data type terminal must be wired in this mode; its wired type is pulled and
                // then checked for support.
                SemanticAnalysisTools.TestRequiredTerminalConnected(thisNode.DataTypeTerminal);
                SemanticAnalysisTools.PullInputType(thisNode.DataTypeTerminal);
                if (!DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedNetworkStreamsPrimitiveType, thisNode.DataTypeTerminal.DataType))
                {
                    // Falling back to the default type keeps the output types below derived from a
                    // supported element type.
                    thisNode.DataTypeTerminal.DataType = DefaultDataType;
                }
                // Example: an element type T gives a data output of T itself, with no rank change,
                // and an output reference specialized on T.
                thisNode.DataOutTerminal.DataType = thisNode.DataTypeTerminal.DataType;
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
                        // The wired terminal is not deleted; instead it carries a semantic error
                        // naming the data type terminal.
                        var message = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.TerminalMustBeDisconnected);
                        message.AddAttribute(Resources.LocalizedStrings.TerminalError, DataTypeTerminalName);
                        DfirMessageHelper.SetDfirMessage(thisNode.DataTypeTerminal, message);
                    }
                }
                // Example: a reference typed on T gives a data output of exactly T, while the
                // reference type passes through unchanged to the output.
                var refElementType = ReferencesTypeUtilities.GetReferenceElementType(thisNode.RefInTerminal.DataType);
                thisNode.DataOutTerminal.DataType = refElementType;
                // create Read Strm Out refnum based of data type input terminal or strm in 
                thisNode.RefOutTerminal.DataType = thisNode.RefInTerminal.DataType;
            }
            // A string reference input overrides either branch: the output reference is rebuilt
            // from the data type terminal's type as a specialized generic read reference.
            if (thisNode.RefInTerminal.DataType == PFTypes.String)
            {
                thisNode.RefOutTerminal.DataType = ReferencesTypeUtilities.SpecializeReferenceType(ReadNetworkStreamsGenericReferenceType, thisNode.DataTypeTerminal.DataType);
            }
            return AsyncHelpers.CompletedTask;
        }

        public NetworkStreamsReadSingleElementNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, ValriTor networkStreamsElementAllocationModeDataType, ValriTor networkStreamsFlushAndWaitDataType, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, networkStreamsElementAllocationModeDataType, networkStreamsFlushAndWaitDataType, dependencies)
        {
        }

        public NetworkStreamsReadSingleElementNode(Node parentNode, NetworkStreamsReadSingleElementNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NetworkStreamsReadSingleElementNode(newParentNode, this, copyInfo);
        }

        public override Task DecomposeAsync(global::NationalInstruments.Dfir.Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The wrapper takes the reference type left by propagation. Its element type comes
            // from the data type terminal when that terminal exists, and otherwise from the
            // reference.
            var primitiveStreamsDataType = RefInTerminal.DataType;
            var dataTypeInput = HasDataTypeTerminal ?
                DataTypeTerminal.DataType :
                ReferencesTypeUtilities.GetReferenceElementType(RefInTerminal.DataType);

            // HasDataTypeTerminal is passed to the wrapper and also decides below whether the data
            // type identifier is bound.
            var wrapper = NetworkStreamsReadSinglePrimitiveWrapper.Create(diagram, primitiveStreamsDataType, dataTypeInput, HasDataTypeTerminal);

            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, wrapper.RefIn);
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, wrapper.RefOut);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, wrapper.ErrIn);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, wrapper.ErrOut);
            if (HasDataTypeTerminal)
            {
                terminalAssociator.AssociateTerminalByIdentifier(DataTypeTerminalName, wrapper.DataType);
            }
            // Timeout, timed-out and data identifiers are bound in both modes. Unlike the
            // multiple-element read, the wrapper's data terminal type is not overwritten here.
            terminalAssociator.AssociateTerminalByIdentifier(TimeoutTerminalName, wrapper.Timeout);
            terminalAssociator.AssociateTerminalByIdentifier(TimedOutTerminalName, wrapper.TimedOut);
            terminalAssociator.AssociateTerminalByIdentifier(DataOutTerminalName, wrapper.Data);

            return AsyncHelpers.CompletedTask;
        }
    }
}
