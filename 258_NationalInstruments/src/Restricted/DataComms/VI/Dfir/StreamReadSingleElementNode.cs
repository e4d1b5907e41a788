using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Represents a polymorphic Stream Read Single Element DataCommsNode in a DFIR Diagram.
    /// </summary>
    internal class StreamReadSingleElementNode : StreamBaseNode
    {
        /// <summary>
        /// Name of the timeout terminal.
        /// </summary>
        public const string TimeoutTermName = "timeout";

        /// <summary>
        /// The name of the coercion type terminal.
        /// </summary>
        public const string DataInTermName = "data in";

        /// <summary>
        /// Name of the data terminal.
        /// </summary>
        public const string DataOutTermName = "data out";

        /// <summary>
        /// Name of the timed out terminal.
        /// </summary>
        public const string TimedOutTermName = "timed out";

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamReadSingleElementNode"/> class.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="dependencies">The Dfir dependencies.</param>
        public StreamReadSingleElementNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
        : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Copy constructor for the <see cref="StreamReadSingleElementNode"/> class.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        public StreamReadSingleElementNode(Node parentNode, StreamReadSingleElementNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// This is the copy function. Must be implemented in order to support diagram extraction.
        /// </summary>
        /// <param name="newParentNode">The new parent for the copied node. Will usually be a diagram.</param>
        /// <param name="copyInfo">Information about other nodes that may need to be copied if they are referenced by this node or one of its children. A copy
        /// needs to know what parts to copy along with any node belonging to the node being copied like a constant attached to an output terminal.</param>
        /// <returns>A new Node is returned that represents the copy, if copy is not supported, an InvalidOperationException must be thrown.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StreamReadSingleElementNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Decompose this node into lower level (closer to target independent) nodes.
        /// </summary>
        /// <param name="diagram">Diagram to decompose this node into.</param>
        /// <param name="terminalAssociator">Contains a mapping from the clone of this node to the decomposed version.</param>
        /// <param name="targetInfo">Info about the device this diagram will be compiled for.</param>
        /// <param name="cancellationToken">Cancellation information on this task.</param>
        /// <returns>Await-able Task.</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The read primitive is specialised on the propagated reference-in type, which may
            // already have been reset to the read stream reference type.
            var readPrimitive = StreamEndpointReadSinglePrimitiveWrapper.Create(diagram, GetTerminalByName(ReferenceInTermName).DataType);

            // The primitive's data type terminal takes a variant. A wired, non-variant data in is
            // converted first. An unwired or variant data in goes to the else branch.
            if (GetTerminalByName(DataInTermName).IsConnected && GetTerminalByName(DataInTermName).DataType != PFTypes.Variant)
            {
                var toVariant = ToVariantPrimitive.Create(diagram);
                toVariant.InputTerminal.DataType = GetTerminalByName(DataInTermName).DataType;
                toVariant.OutputTerminal.WireTogether(readPrimitive.DataTypeTerm, default(SourceModelIdSource));

                terminalAssociator.AssociateTerminalByIdentifier(DataInTermName, toVariant.InputTerminal);
            }
            else
            {
                // With nothing wired, a default variant constant is supplied.
                terminalAssociator.AssociateOrWireConstantWithValue(GetTerminalByName(DataInTermName), readPrimitive.DataTypeTerm, PFTypes.Variant.CreateDefaultValue(), PFTypes.Variant, diagram);
            }

            // The primitive returns a variant. A typed data out needs a conversion back, while a
            // variant data out maps straight to the primitive.
            if (GetTerminalByName(DataOutTermName).DataType != PFTypes.Variant)
            {
                var fromVariant = VariantToDataPrimitive.Create(diagram);
                // The type terminal and data terminal both get the propagated data out type, so
                // the conversion yields exactly the element type.
                fromVariant.TypeTerminal.DataType = fromVariant.ValueOutTerminal.DataType = GetTerminalByName(DataOutTermName).DataType;

                readPrimitive.DataOutTerm.WireTogether(fromVariant.VariantInTerminal, default(SourceModelIdSource));
                // The read's error out feeds the conversion's error in, so read and conversion
                // failures leave through one chain.
                readPrimitive.ErrorOutTerm.WireTogether(fromVariant.ErrorInTerminal, default(SourceModelIdSource));

                terminalAssociator.AssociateTerminalByIdentifier(DataOutTermName, fromVariant.ValueOutTerminal);
                // In this branch the node's error out comes from the conversion, not the read
                // primitive.
                ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, readPrimitive.ErrorInTerm, fromVariant.ErrorOutTerminal, Resources.ContextHelp_resources.StreamReadSingleElement_Name);
            }
            else
            {
                ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, readPrimitive.ErrorInTerm, readPrimitive.ErrorOutTerm, Resources.ContextHelp_resources.StreamReadSingleElement_Name);
                terminalAssociator.AssociateTerminalByIdentifier(DataOutTermName, readPrimitive.DataOutTerm);
            }

            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTermName, readPrimitive.ReferenceInTerm);
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(ReferenceInTermName, ReferenceOutTermName);
            // An unwired timeout falls back to DefaultTimeoutValue. Unlike the multiple-element
            // read, there is no element count to default.
            terminalAssociator.AssociateOrWireConstantWithValue(GetTerminalByName(TimeoutTermName), readPrimitive.TimeoutTerm, DefaultTimeoutValue, diagram);

            terminalAssociator.AssociateTerminalByIdentifier(TimedOutTermName, readPrimitive.TimedOutTerm);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Do type propagation for this node.
        /// </summary>
        /// <param name="node">The node to perform type propagation on.</param>
        /// <param name="typePropagationAccessor">The type propagation accessor.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// An async task.
        /// </returns>
        public override Task DoTypePropagationAsync(Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var readStreamNode = (StreamReadSingleElementNode)node;

            var refInTerm = readStreamNode.GetTerminalByName(ReferenceInTermName);
            var refOutTerm = readStreamNode.GetTerminalByName(ReferenceOutTermName);
            var dataOutTerm = readStreamNode.GetTerminalByName(DataOutTermName);
            var dataInTerm = readStreamNode.GetTerminalByName(DataInTermName);

            refInTerm.TestRequiredTerminalConnected();
            refInTerm.PullInputType();

            var refInType = refInTerm.DataType;

            // There are two possible types for 'refInType'. One is the stream endpoint interface, from which we can get all the type info we need
            // The other is the base interface, which must be strongly typed with a feedback node of some kind. In that case, we'll get the data type
            // off the feedback node, and set the wire type to variant, to support heterogenous data from other processes.
            if(refInType.IsStreamEndpointInterface() && refInType.IsReadBaseInterface())
            {
                // A typed read endpoint fixes the element type. Data in and data out both take it,
                // and a wired data in type is overridden.
                dataInTerm.DataType = refInType.GetReferenceElementType();
                dataOutTerm.DataType = dataInTerm.DataType;
            }
            else
            {
                dataInTerm.PullInputType();

                // Again, there are two possibilities of refInType - one is a stream endpoint interface, and one is a plain old stream endpoint interface; meaning
                // we have no idea what type is incoming from it - we must use a feedback to make that determination.
                if (refInType.IsStreamEndpointBaseInterface() && refInType.IsReadBaseInterface() && DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedStreamPrimitiveType, dataInTerm.DataType))
                {
                    if (dataInTerm.IsConnected == false)
                    {
                        // An unwired data in becomes a variant, so decomposition wires a default
                        // variant constant and skips both conversions.
                        dataInTerm.DataType = PFTypes.Variant;
                    }

                    // A single element keeps the data in type as is. For example, data in Int32
                    // gives data out Int32, with no array wrapping.
                    dataOutTerm.DataType = dataInTerm.DataType;
                }
                else
                {
                    // An unsupported reference or data type resets all three terminals to their
                    // defaults, so decomposition always receives a read stream reference.
                    refInTerm.DataType = ReadStreamReferenceDataType;
                    dataInTerm.DataType = DefaultDataType;
                    dataOutTerm.DataType = DefaultDataType;
                }
            }

            // The reference output is copied last, after any fallback, so it matches the final
            // input type.
            refOutTerm.DataType = refInTerm.DataType;

            return AsyncHelpers.CompletedTask;
        }
    }
}
