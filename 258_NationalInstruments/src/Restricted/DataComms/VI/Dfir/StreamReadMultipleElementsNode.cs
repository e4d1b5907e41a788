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
    /// Represents a polymorphic Stream Read Multiple Elements DataCommsNode in a DFIR Diagram.
    /// </summary>
    internal class StreamReadMultipleElementsNode : StreamBaseNode
    {
        /// <summary>
        /// The name of the number of elements terminal.
        /// </summary>
        public const string NumberOfElementsTermName = "number of elements";

        /// <summary>
        /// The name of the coercion type terminal.
        /// </summary>
        public const string DataInTermName = "data in";

        /// <summary>
        /// Name of the timeout terminal.
        /// </summary>
        public const string TimeoutTermName = "timeout";

        /// <summary>
        /// Name of the data terminal.
        /// </summary>
        public const string DataOutTermName = "data out";

        /// <summary>
        /// Name of the timed out terminal.
        /// </summary>
        public const string TimedOutTermName = "timed out";

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamReadMultipleElementsNode"/> class.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="dependencies">The Dfir dependencies.</param>
        public StreamReadMultipleElementsNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
        : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Copy constructor for the <see cref="StreamReadMultipleElementsNode"/> class.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        public StreamReadMultipleElementsNode(Node parentNode, StreamReadMultipleElementsNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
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
            return new StreamReadMultipleElementsNode(newParentNode, this, copyInfo);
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
            // The read primitive is specialised on the propagated reference-in type, which
            // propagation may already have reset to the read stream reference type.
            var readPrimitive = StreamEndpointReadMultiplePrimitiveWrapper.Create(diagram, GetTerminalByName(ReferenceInTermName).DataType);

            // The primitive's data type terminal takes a variant. A wired, non-variant data in is
            // converted to a variant first. An unwired or already-variant data in goes to the else
            // branch.
            if (GetTerminalByName(DataInTermName).IsConnected && GetTerminalByName(DataInTermName).DataType != PFTypes.Variant)
            {
                var toVariant = ToVariantPrimitive.Create(diagram);
                toVariant.InputTerminal.DataType = GetTerminalByName(DataInTermName).DataType;
                // Only the converted value is wired into the primitive. The original typed
                // terminal maps onto the conversion's input.
                toVariant.OutputTerminal.WireTogether(readPrimitive.DataTypeTerm, default(SourceModelIdSource));
                terminalAssociator.AssociateTerminalByIdentifier(DataInTermName, toVariant.InputTerminal);
            }
            else
            {
                // With nothing wired, a default variant constant is supplied. A wired variant maps
                // directly, with no conversion.
                terminalAssociator.AssociateOrWireConstantWithValue(GetTerminalByName(DataInTermName), readPrimitive.DataTypeTerm, PFTypes.Variant.CreateDefaultValue(), PFTypes.Variant, diagram);
            }

            // The primitive always returns a variant. A typed data out needs a conversion back. A
            // variant data out skips it and maps straight to the primitive.
            if (GetTerminalByName(DataOutTermName).DataType != PFTypes.Variant)
            {
                var fromVariant = VariantToDataPrimitive.Create(diagram);
                // The type terminal and data terminal both get the propagated data out type, so
                // the conversion yields exactly that type, for example an array of Int32.
                fromVariant.TypeTerminal.DataType = fromVariant.ValueOutTerminal.DataType = GetTerminalByName(DataOutTermName).DataType;

                readPrimitive.DataOutTerm.WireTogether(fromVariant.VariantInTerminal, default(SourceModelIdSource));
                // The read's error out feeds the conversion's error in. A read failure and a
                // conversion failure therefore leave through one chain.
                readPrimitive.ErrorOutTerm.WireTogether(fromVariant.ErrorInTerminal, default(SourceModelIdSource));

                terminalAssociator.AssociateTerminalByIdentifier(DataOutTermName, fromVariant.ValueOutTerminal);
                // In this branch the node's error out comes from the conversion, not the read
                // primitive. Wiring it to the primitive would bypass conversion errors.
                ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, readPrimitive.ErrorInTerm, fromVariant.ErrorOutTerminal, Resources.ContextHelp_resources.StreamReadMultipleElements_Name);
            }
            else
            {
                ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, readPrimitive.ErrorInTerm, readPrimitive.ErrorOutTerm, Resources.ContextHelp_resources.StreamReadMultipleElements_Name);
                terminalAssociator.AssociateTerminalByIdentifier(DataOutTermName, readPrimitive.DataOutTerm);
            }

            // An unwired element count gets the int constant -1.
            terminalAssociator.AssociateOrWireConstantWithValue(GetTerminalByName(NumberOfElementsTermName), readPrimitive.ElementsTerm, -1, diagram);

            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTermName, readPrimitive.ReferenceInTerm);
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(ReferenceInTermName, ReferenceOutTermName);
            // An unwired timeout falls back to DefaultTimeoutValue.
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
            var readStreamNode = (StreamReadMultipleElementsNode)node;

            var refInTerm = readStreamNode.GetTerminalByName(ReferenceInTermName);
            var refOutTerm = readStreamNode.GetTerminalByName(ReferenceOutTermName);
            var dataOutTerm = readStreamNode.GetTerminalByName(DataOutTermName);
            var dataInTerm = readStreamNode.GetTerminalByName(DataInTermName);

            refInTerm.TestRequiredTerminalConnected();
            refInTerm.PullInputType();
            dataInTerm.PullInputType();

            var refInType = refInTerm.DataType;

            // There are two possible types for 'refInType'. One is the stream endpoint interface, from which we can get all the type info we need
            // The other is the base interface, which must be strongly typed with a feedback node of some kind. In that case, we'll get the data type
            // off the feedback node, and set the wire type to variant, to support heterogenous data from other processes.
            if(refInType.IsStreamEndpointInterface() && refInType.IsReadBaseInterface())
            {
                // A typed read endpoint fixes the element type. Data in and data out both take it
                // unchanged, and whatever was wired to data in is overridden.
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
                        // An unwired data in becomes a variant, which also makes data out a
                        // variant. Decomposition then wires a default variant constant and skips
                        // both conversions.
                        dataInTerm.DataType = PFTypes.Variant;
                    }

                    if (dataInTerm.DataType != PFTypes.Variant)
                    {
                        // A typed element becomes an array on output, because this node returns
                        // several elements. For example, data in Int32 gives data out as an array
                        // of Int32.
                        dataOutTerm.DataType = dataInTerm.DataType.MakeArray();
                    }
                    else
                    {
                        dataOutTerm.DataType = dataInTerm.DataType;
                    }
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
