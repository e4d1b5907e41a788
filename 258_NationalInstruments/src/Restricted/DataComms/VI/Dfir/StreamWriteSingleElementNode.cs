using System.Collections.Generic;
using NationalInstruments.Core;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Plug-in node that writes one element to a stream endpoint. It works like the
    /// multiple-element node, but data in is a single element rather than an array.
    /// </summary>
    internal class StreamWriteSingleElementNode : StreamBaseNode
    {
        #region TerminalNames

        /// <summary>"data in" Terminal Name of the data in terminal</summary>        
        public const string DataInTermName = "data in";

        /// <summary>"timeout" Terminal Name of the timeout terminal</summary>
        public const string TimeoutTermName = "timeout";

        /// <summary>"timed out" Terminal Name of the timed out terminal</summary>
        public const string TimedOutTermName = "timed out";

        #endregion

        /// <summary>
        /// Constructor to StreamWriteSingleElementNode class.
        /// </summary>
        public StreamWriteSingleElementNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Constructor for Copy.
        /// </summary>
        public StreamWriteSingleElementNode(Node parentNode, StreamWriteSingleElementNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a copy of this node in the destination diagram.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StreamWriteSingleElementNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Decomposes the node into primitives
        /// </summary>
        /// <param name="diagram">Diagram to which decomposed primitives are added</param>
        /// <param name="terminalAssociator">Terminal associator for associating node terminal to primitive terminals</param>
        /// <param name="targetInfo">Holds target specific information used for decomposition.</param>
        /// <param name="cancellationToken">Cancellation Token for the compile.</param>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The reason for it having its own ScriptErrorSourceGenerationHelpfunction is because the DataType for the data in terminal can be on any known data type

            ValriTor dataInTermType = GetTerminalByName(DataInTermName).DataType;

            // The wrapper is built from the reference in type, so the primitive matches the
            // endpoint the node was typed against.
            var streamEndpointWriteSinglePrimitiveWrapper = StreamEndpointWriteSinglePrimitiveWrapper.Create(diagram, GetTerminalByName(StreamBaseNode.ReferenceInTermName).DataType);

            // Conversion to variant is needed only for a wired, non-variant data in. Otherwise the
            // node's data in is associated directly with the primitive.
            if (GetTerminalByName(DataInTermName).IsConnected && GetTerminalByName(DataInTermName).DataType != PFTypes.Variant)
            {
                // use an IL to convert things to a type that will be compatible with the primitive
                ToVariantPrimitive toVariant = ToVariantPrimitive.Create(diagram);
                terminalAssociator.AssociateTerminalByIdentifier(DataInTermName, toVariant.InputTerminal);
                // The conversion input gets the data in type that was read at the start of this
                // method.
                toVariant.InputTerminal.DataType = dataInTermType;
                WiringHelpers.WireTogether(toVariant.OutputTerminal, streamEndpointWriteSinglePrimitiveWrapper.DataInTerm);
            }
            else
            {
                terminalAssociator.AssociateTerminalByIdentifier(DataInTermName, streamEndpointWriteSinglePrimitiveWrapper.DataInTerm);
            }

            terminalAssociator.AssociateTerminalByIdentifier(StreamBaseNode.ReferenceInTermName, streamEndpointWriteSinglePrimitiveWrapper.ReferenceInTerm);
            // Reference out passes reference in through, because the primitive has no reference
            // output of its own.
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(StreamBaseNode.ReferenceInTermName, StreamBaseNode.ReferenceOutTermName);
            // An unwired timeout is replaced by a constant holding DefaultTimeoutValue.
            terminalAssociator.AssociateOrWireConstantWithValue(GetTerminalByName(TimeoutTermName), streamEndpointWriteSinglePrimitiveWrapper.TimeoutTerm, DefaultTimeoutValue, diagram);
            terminalAssociator.AssociateTerminalByIdentifier(TimedOutTermName, streamEndpointWriteSinglePrimitiveWrapper.TimedOutTerm);
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, streamEndpointWriteSinglePrimitiveWrapper.ErrorInTerm, streamEndpointWriteSinglePrimitiveWrapper.ErrorOutTerm, ContextHelp_resources.StreamWriteSingleElement_Name);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Does the type propagation for this node.
        /// </summary>
        /// <param name="node">Instance of this plug-in node.</param>
        /// <param name="typePropagationAccessor">Object holding information necessary to complete the type propagation.</param>
        /// <param name="cancellationToken">Cancellation Token for the compile.</param>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var streamWriteSingleElementNode = (StreamWriteSingleElementNode)node;
            Terminal referenceIn = streamWriteSingleElementNode.GetTerminalByName(StreamBaseNode.ReferenceInTermName);
            Terminal referenceOut = streamWriteSingleElementNode.GetTerminalByName(StreamBaseNode.ReferenceOutTermName);
            Terminal dataIn = streamWriteSingleElementNode.GetTerminalByName(DataInTermName);

            // Test if the terminals are connected.
            referenceIn.TestRequiredTerminalConnected();
            // Data in is required as well as the reference. Both are reported before any types are
            // set.
            dataIn.TestRequiredTerminalConnected();

            // pull the reference type from its source
            referenceIn.PullInputType();

            ValriTor referenceTerminalDataType = referenceIn.DataType;

            // A typed write endpoint dictates data in as its bare element type. For example, a
            // Double element type gives Double, not a Double array.
            if (referenceTerminalDataType.IsStreamEndpointInterface() && referenceTerminalDataType.IsWriteInterface())
            {
                // We are not setting the data in type to Anything since visible defaults change the type
                // as needed before compile. We need the type of the data to depend on the type of the reference wire - it can change with defaults
                dataIn.DataType = referenceTerminalDataType.GetReferenceElementType();
            }
            else
            {
                // pull the data type
                dataIn.PullInputType();

                // if neither the data type nor the reference type is of the supported ref type then change the data type
                if (!(referenceTerminalDataType.IsStreamEndpointBaseInterface() && referenceTerminalDataType.IsWriteBaseInterface() && DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedStreamPrimitiveType, dataIn.DataType)))
                {
                    // The reference and data types are reset as a pair, so an unsupported element
                    // type never stays beside a valid reference, or the other way round.
                    referenceIn.DataType = StreamBaseNode.WriteStreamReferenceDataType;
                    dataIn.DataType = StreamBaseNode.DefaultDataType;
                }
            }

            // set the reference out type
            referenceOut.DataType = referenceIn.DataType;

            return AsyncHelpers.CompletedTask;
        }
    }
}
