using System.Threading.Tasks;
using NationalInstruments.Core;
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
    /// Plug-in node that writes an array of elements to a stream endpoint. Type propagation ties
    /// the data in type to the reference type, and decomposition lowers the node to the
    /// write-multiple primitive wrapper.
    /// </summary>
    internal class StreamWriteMultipleElementsNode : StreamBaseNode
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
        /// Constructor to StreamWriteMultipleElementsNode class.
        /// </summary>
        public StreamWriteMultipleElementsNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, System.Collections.Generic.IEnumerable<DfirDependency> dependencies) : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Constructor for Copy.
        /// </summary>
        public StreamWriteMultipleElementsNode(Node parentNode, StreamWriteMultipleElementsNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a copy of this node in the destination diagram.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StreamWriteMultipleElementsNode(newParentNode, this, copyInfo);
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
            // The reason for it having its own ScriptErrorSourceGenerationHelper is because the DataType for the data in terminal can be on any known data type

            var streamEndpointWriteMultiplePrimitiveWrapper = StreamEndpointWriteMultiplePrimitiveWrapper.Create(diagram, GetTerminalByName(StreamBaseNode.ReferenceInTermName).DataType);

            // A to-variant conversion is inserted only when data in is wired with a non-variant
            // type. An unwired or already variant data in maps straight onto the primitive's data
            // in.
            if (GetTerminalByName(DataInTermName).IsConnected && GetTerminalByName(DataInTermName).DataType != PFTypes.Variant)
            {
                // use an IL to convert things to a type that will be compatible with the primitive
                ToVariantPrimitive toVariant = ToVariantPrimitive.Create(diagram);
                // The conversion input takes the node's data in type, so any element array the
                // wire carries is accepted as is.
                toVariant.InputTerminal.DataType = GetTerminalByName(DataInTermName).DataType;
                WiringHelpers.WireTogether(toVariant.OutputTerminal, streamEndpointWriteMultiplePrimitiveWrapper.DataInTerm);
                terminalAssociator.AssociateTerminalByIdentifier(DataInTermName, toVariant.InputTerminal);
            }
            else
            {
                terminalAssociator.AssociateTerminalByIdentifier(DataInTermName, streamEndpointWriteMultiplePrimitiveWrapper.DataInTerm);
            }

            // Reference out is not produced by the primitive. It is tied to reference in, so the
            // same reference passes through the node.
            terminalAssociator.AssociateTerminalByIdentifier(StreamBaseNode.ReferenceInTermName, streamEndpointWriteMultiplePrimitiveWrapper.ReferenceInTerm);
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(StreamBaseNode.ReferenceInTermName, StreamBaseNode.ReferenceOutTermName);
            // When timeout is unwired, a constant holding DefaultTimeoutValue is wired into the
            // primitive instead.
            terminalAssociator.AssociateOrWireConstantWithValue(GetTerminalByName(TimeoutTermName), streamEndpointWriteMultiplePrimitiveWrapper.TimeoutTerm, DefaultTimeoutValue, diagram);
            terminalAssociator.AssociateTerminalByIdentifier(TimedOutTermName, streamEndpointWriteMultiplePrimitiveWrapper.TimedOutTerm);
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, streamEndpointWriteMultiplePrimitiveWrapper.ErrorInTerm, streamEndpointWriteMultiplePrimitiveWrapper.ErrorOutTerm, ContextHelp_resources.StreamWriteMultipleElements_Name);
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
            var streamWriteMultipleElementsNode = (StreamWriteMultipleElementsNode)node;
            Terminal referenceIn = streamWriteMultipleElementsNode.GetTerminalByName(StreamBaseNode.ReferenceInTermName);
            Terminal referenceOut = streamWriteMultipleElementsNode.GetTerminalByName(StreamBaseNode.ReferenceOutTermName);
            Terminal dataIn = streamWriteMultipleElementsNode.GetTerminalByName(DataInTermName);

            // Reference in and data in are both required. The reference type must be pulled before
            // it is inspected below.
            referenceIn.TestRequiredTerminalConnected();
            dataIn.TestRequiredTerminalConnected();
            referenceIn.PullInputType();

            ValriTor referenceTerminalDataType = referenceIn.DataType;

            // For a typed write endpoint, data in is forced to an array of the reference's element
            // type, whatever its source carries. For example, an Int32 element type gives an Int32
            // array.
            if (referenceTerminalDataType.IsStreamEndpointInterface() && referenceTerminalDataType.IsWriteInterface())
            {
                // We are not setting the data in type to Anything since visible defaults change the type
                // as needed before compile.
                dataIn.DataType = referenceTerminalDataType.GetReferenceElementType().MakeArray();
            }
            else
            {
                dataIn.PullInputType();
                // Any other reference is kept only if it is a write base endpoint and data in is
                // an array of a supported stream element type. Anything else falls back to the
                // defaults.
                if (!(referenceTerminalDataType.IsStreamEndpointBaseInterface() && referenceTerminalDataType.IsWriteBaseInterface()
                    && dataIn.DataType.IsArray() && DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedStreamPrimitiveType, dataIn.DataType.GetElementType())))
                {
                    // Both terminals are reset together, so the fallback always pairs the default
                    // write reference with an array of the default element type.
                    referenceIn.DataType = StreamBaseNode.WriteStreamReferenceDataType;
                    dataIn.DataType = StreamBaseNode.DefaultDataType.MakeArray();
                }
            }

            // Reference out always mirrors reference in, including after the fallback above.
            referenceOut.DataType = referenceIn.DataType;

            return AsyncHelpers.CompletedTask;
        }
    }
}
