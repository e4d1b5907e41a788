using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataComms.DataTypes;

using ContextHelpResource = NationalInstruments.Restricted.DataComms.Resources.ContextHelp_resources;

using NationalInstruments.Restricted.DataComms.VI.Dfir;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;
using Direction = NationalInstruments.Dfir.Direction;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Takes a tag configuration and an error in, and yields a read-write tag reference and an
    /// error out. It decomposes into a create-endpoint step chained to an integer property set.
    /// </summary>
    public class TagCreateNode : TagBaseNode
    {
        /// <summary>
        /// Used during type propagation to look up endpoint classes. The copy constructor shares
        /// the same provider with the new node.
        /// </summary>
        private DataCommsRefnumProvider _dataCommsProvider;

        /// <summary>
        /// Create a TagCreateNode.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        /// <param name="dataCommsProvider">The data comms refnum provider</param>
        /// <returns>The Create node.</returns>
        public static TagCreateNode Create(Node parentDiagram, DataCommsRefnumProvider dataCommsProvider, IEnumerable<DfirDependency> dependencies)
        {
            IList<CommonPluginNodeTerminalInfo> terminalList = new List<CommonPluginNodeTerminalInfo>();

            // Add Config Input
            terminalList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ReferenceInTerminalName,
                Direction = Direction.Input,
                DataType = TagConfigurationGenericDataType
            });

            // Add Error In Terminal.
            terminalList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ErrorInTermName,
                Direction = Direction.Input,
                DataType = PFTypes.Error
            });

            // Add Reference Out Terminal.
            terminalList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ReferenceOutTerminalName,
                Direction = Direction.Output,
                DataType = ReadWriteTagReferenceDataType
            });

            // Add Error Out Terminal.
            terminalList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ErrorOutTermName,
                Direction = Direction.Output,
                DataType = PFTypes.Error
            });

            return new TagCreateNode(parentDiagram, new PluginNodeTerminalInfo(terminalList), dataCommsProvider, dependencies);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagCreateNode"/> class.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="dataCommsProvider">The data comms refnum provider</param>
        public TagCreateNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, DataCommsRefnumProvider dataCommsProvider, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
            _dataCommsProvider = dataCommsProvider;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagCreateNode"/> class for cut/paste or new version.
        /// </summary>
        /// <param name="parentNode">The parent diagram</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>.
        public TagCreateNode(
            Node parentNode,
            TagCreateNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            _dataCommsProvider = nodeToCopy._dataCommsProvider;
        }

        /// <summary>
        /// Creates a new node by copying this node.
        /// </summary>
        /// <param name="newParentNode">The new parent.</param>
        /// <param name="copyInfo">Information about where the node is being copied.</param>
        /// <returns>A copy of this node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TagCreateNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Decompose a node, expanding it to a fully primitive diagram. Connection terminalAssociator with decompose wire branches
        /// that were passed in.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="terminalAssociator">terminalAssociator to use to move connections from original expandable nodes to decomposition result.</param>
        /// <param name="targetInfo">The target info.</param>
        /// <param name="cancellationToken">A compile cancellation token.</param>
        /// <returns>Returns an asynchronous task.</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // These terminals are found by name, so the names must match those declared in Create.
            var configurationInTerminal = GetTerminalByName(ReferenceInTerminalName);
            var referenceOutTerminal = GetTerminalByName(ReferenceOutTerminalName);

            // Variant is the fallback when the configuration carries no element type.
            // In that case the initial value constant and terminal are Variant.
            var dataType = PFTypes.Variant;
            if (configurationInTerminal.DataType.HasReferenceElementType())
            {
                dataType = configurationInTerminal.DataType.GetReferenceElementType();
            }

            // The endpoint starts write-only and stopped. Its configuration and reference types
            // are copied from this node, so the result keeps the types worked out in type
            // propagation.
            var createEndpoint = CreateEndpointNode.Create(diagram, DataCommsEndpointState.WriteonlyStopped);
            createEndpoint.ConfigurationInTerminal.DataType = configurationInTerminal.DataType;
            createEndpoint.RefOutTerminal.DataType = referenceOutTerminal.DataType;
            createEndpoint.InitialValueTerminal.DataType = dataType;
            // Moves the wire on this node's configuration input onto the create step's input.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, createEndpoint.ConfigurationInTerminal);

            // The node has no initial value input, so the endpoint always starts from the element
            // type's default value.
            var initialValueConstant = Constant.Create(diagram, dataType.CreateDefaultValue(), dataType);
            WiringHelpers.WireTogether(initialValueConstant.OutputTerminal, createEndpoint.InitialValueTerminal, SourceModelIdSource.Generated);

            // Access is fixed by this constant because the node has no access input.
            var accessConstant = Constant.Create(diagram, (ushort)2, DataTypesUtilities.AccessDataType);
            WiringHelpers.WireTogether(accessConstant.OutputTerminal, createEndpoint.AccessTerminal, SourceModelIdSource.Generated);

            // The property set takes the created reference and the create step's error out. This
            // places it after the endpoint is created.
            var setLinkingRolePropertyNode = EndpointSetPropertyPrimitiveWrapper.Create(diagram, EndpointSetPropertyCase.SetInt32, referenceOutTerminal.DataType);
            WiringHelpers.WireTogether(createEndpoint.RefOutTerminal, setLinkingRolePropertyNode.RefInTerm, SourceModelIdSource.Generated);
            WiringHelpers.WireTogether(createEndpoint.ErrorOut, setLinkingRolePropertyNode.ErrorInTerm, SourceModelIdSource.Generated);

            // Property name, value and usage are all constants, so every created tag gets the same
            // linking role setting.
            var linkingRoleStringConstant = Constant.Create(diagram, DataCommsConstants.LinkingRoleEndpointPropertyName);
            WiringHelpers.WireTogether(linkingRoleStringConstant.OutputTerminal, setLinkingRolePropertyNode.PropertyNameInTerm, SourceModelIdSource.Generated);

            var linkingRoleValueConstant = Constant.Create(diagram, 1);
            WiringHelpers.WireTogether(linkingRoleValueConstant.OutputTerminal, setLinkingRolePropertyNode.ValueInTerm, SourceModelIdSource.Generated);

            var propertyUsageConstant = Constant.Create(diagram, (ushort)1);
            WiringHelpers.WireTogether(propertyUsageConstant.OutputTerminal, setLinkingRolePropertyNode.PropertyUsageTerm, SourceModelIdSource.Generated);

            // Reference out comes straight from the create step. Only the error chain passes
            // through the property set.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, createEndpoint.RefOutTerminal);

            // Report errors from script.
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, createEndpoint.ErrorIn, setLinkingRolePropertyNode.ErrorOutTerm, ContextHelpResource.TagCreate_Name);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Update the output types of this node based on the input types.
        /// </summary>
        /// <param name="node">The node whose types will be propagated.</param>
        /// <param name="typePropagationAccessor">The type propagation accessor</param>
        /// <param name="cancellationToken">A compile cancellation token.</param>
        /// <returns>A task that represents the TypePropagation.</returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Throws InvalidCastException if the node is not a TagCreateNode.
            var tagCreateNode = (TagCreateNode)node;

            Terminal configurationInTerminal = tagCreateNode.GetTerminalByName(TagBaseNode.ReferenceInTerminalName);
            Terminal referenceOutTerminal = tagCreateNode.GetTerminalByName(TagBaseNode.ReferenceOutTerminalName);

            // Require configuration to be connected
            configurationInTerminal.TestRequiredTerminalConnected();
            // Use upstream information on configuration
            configurationInTerminal.PullInputType();

            // Check if the configuration is completely unspecified
            if (!configurationInTerminal.DataType.IsTagConfiguration())
            {
                // Any input that is not a tag configuration is reset to the generic configuration.
                // The steps below can then rely on a configuration type.
                configurationInTerminal.DataType = TagConfigurationGenericDataType;
            }

            // Calculate the output type based on the input type
            var endpointTypeBuilder = TagRefnumTypes.DefineTagEndpoint();

            // Set the type of reference out
            ValriTor elementType;
            // With a known element type the output is generic over that element. Otherwise the
            // generic parameter stays unset, and the non-generic class is looked up below.
            if (configurationInTerminal.DataType.TryGetReferenceElementType(out elementType))
            {
                endpointTypeBuilder.SetRootConstraint(TagInterfaces.TagEndpointGenericType);
                endpointTypeBuilder.SetGenericParameter(elementType);
            }

            // Get the specific type of configuration
            var refnumClass = configurationInTerminal.DataType.GetRefnumUdrClass();
            // Configuration class names map to endpoint classes by swapping the suffix, e.g.
            // "X_Configuration" becomes "X_Endpoint". The match ignores case, but the new suffix
            // is always "_Endpoint". Without the suffix, the root constraint set above is kept.
            const string configurationSuffix = "_Configuration";
            if (refnumClass.EndsWith(configurationSuffix, StringComparison.OrdinalIgnoreCase))
            {
                // Lookup endpoint class.
                refnumClass = refnumClass.Substring(0, refnumClass.Length - configurationSuffix.Length) +  "_Endpoint";

                // A generic class is fetched only when a generic parameter was set above.
                ValriTor endpointType = endpointTypeBuilder.GenericParameter.IsUnset()
                    ? _dataCommsProvider.GetClass(refnumClass)
                    : _dataCommsProvider.GetGenericClass(refnumClass);
                // Replaces any root constraint set from the element type above.
                endpointTypeBuilder.SetRootConstraint(endpointType);
            }

            // Optional interfaces on the configuration carry over to the endpoint. Read and write
            // access are added in every case.
            if (configurationInTerminal.DataType.IsTagConfigurationDeterministicAccessInterface())
            {
                endpointTypeBuilder.AddDeterministicAccess();
            }
            if (configurationInTerminal.DataType.IsTagConfigurationTimestampsInterface())
            {
                endpointTypeBuilder.AddTimestamps();
            }
            endpointTypeBuilder.AddReadAccess()
                    .AddWriteAccess();

            // The output type is rebuilt on each pass from the current input type.
            referenceOutTerminal.DataType = endpointTypeBuilder.CreateType();

            return AsyncHelpers.CompletedTask;
        }
    }
}
