/*
 * Replaces a single tag node with a chain that creates a tag configuration, makes a proxy from it,
 * then deletes the configuration. Create assembles the terminal list. DoTypePropagationAsync
 * derives the output reference type from the data type input and the constant values on the write
 * access and timestamps inputs. DecomposeAsync wires a configure node, a create proxy node and a
 * delete configuration node together by reference and error wires. It maps the outer terminals
 * onto them, so the reference type must already be propagated before decomposition. The provider
 * given at creation is kept in a field and used by both steps.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Restricted.DataComms.Resources;
using DataCommsTypes = NationalInstruments.DataComms.DataTypes;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Configure and create combination node for tags
    /// </summary>
    public class TagProxyConfigureAndCreateNode : TagBaseNode
    {
        /// <summary>
        /// Provider passed to Create and the first constructor; copies share the same instance.
        /// DecomposeAsync hands it to the configure and proxy nodes, and type propagation uses it
        /// to adjust the endpoint type from the plugin.
        /// </summary>
        private DataCommsRefnumProvider _dataCommsProvider;

        /// <summary>
        /// Input terminal of data type.
        /// </summary>
        public static readonly string DataTypeInTerminalName = "type";

        /// <summary>
        /// Input terminal of timestamps.
        /// </summary>
        public static readonly string TimestampsInTerminalName = "timestamps";

        /// <summary>
        /// Input terminal of plugin.
        /// </summary>
        public static readonly string PluginTerminalName = "plugin";

        /// <summary>
        /// Input terminal of deterministic access.
        /// </summary>
        public static readonly string DeterministicAccessInTerminalName = "deterministic access";

        /// <summary>
        /// Data Type Terminal
        /// </summary>
        public Terminal DataTypeTerminal
        {
            // Terminals are looked up by name rather than index because the plugin terminal is
            // added only under a readiness check, so positions of the remaining terminals shift.
            get { return GetTerminalByName(DataTypeInTerminalName); }
        }

        /// <summary>
        /// Timestamps terminal
        /// </summary>
        public Terminal TimestampTerminal
        {
            get { return GetTerminalByName(TimestampsInTerminalName); }
        }

        /// <summary>
        /// Plugin terminal
        /// </summary>
        public Terminal PluginTerminal
        {
            get { return GetTerminalByName(PluginTerminalName); }
        }

        /// <summary>
        /// Deterministic access get terminal
        /// </summary>
        public Terminal DeterministicAccessTerminal
        {
            get { return GetTerminalByName(DeterministicAccessInTerminalName); }
        }

        /// <summary>
        /// Write Access get terminal
        /// </summary>
        public Terminal WriteAccessTerminal
        {
            // Uses the proxy node's terminal name, so DecomposeAsync can associate this outer
            // terminal with the proxy terminal of the same identifier.
            get { return GetTerminalByName(TagCreateProxyNode.WriteAccessInTerminalName); }
        }

        /// <summary>
        /// Creates an <see cref="TagProxyConfigureAndCreateNode"/> and adds it to the specified parent diagram.
        /// </summary>
        public static TagProxyConfigureAndCreateNode Create(Node parentDiagram, DataCommsRefnumProvider dataCommsProvider, IEnumerable<SignatureDependency> signatureDependencies)
        {
            // The order is: the optional plugin input, then type, deterministic access,
            // timestamps, write access and error in, then reference out and error out.
            IList<CommonPluginNodeTerminalInfo> terminalInfos = new List<CommonPluginNodeTerminalInfo>();
#pragma warning disable 618
            // The same readiness check guards every use of the plugin terminal in DecomposeAsync
            // and DoTypePropagationAsync; all three must agree, since those methods read the
            // terminal created here.
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Discouraged))
            {
                terminalInfos.Add(new CommonPluginNodeTerminalInfo
                {
                    Name = PluginTerminalName,
                    DataType = dataCommsProvider.TagPluginRefnum,
                    Direction = Direction.Input
                });
            }
#pragma warning restore 618
            terminalInfos.Add(new CommonPluginNodeTerminalInfo { Name = DataTypeInTerminalName, Direction = Direction.Input, DataType = ElementDataType });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo { Name = DeterministicAccessInTerminalName, Direction = Direction.Input, DataType = DataTypesUtilities.DeterministicAccessDataType });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo { Name = TimestampsInTerminalName, Direction = Direction.Input, DataType = PFTypes.Boolean });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo { Name = TagCreateProxyNode.WriteAccessInTerminalName, Direction = Direction.Input, DataType = PFTypes.Boolean });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo { Name = ErrorInTermName, Direction = Direction.Input, DataType = PFTypes.Error });
            // Placeholder type only; DoTypePropagationAsync replaces it with the type built from
            // the inputs.
            terminalInfos.Add(new CommonPluginNodeTerminalInfo { Name = ReferenceOutTerminalName, Direction = Direction.Output, DataType = ReadTagReferenceDataType });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo { Name = ErrorOutTermName, Direction = Direction.Output, DataType = PFTypes.Error });
            return new TagProxyConfigureAndCreateNode(parentDiagram, new PluginNodeTerminalInfo(terminalInfos), dataCommsProvider, signatureDependencies);
        }

        public TagProxyConfigureAndCreateNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, DataCommsRefnumProvider dataCommsProvider, IEnumerable<DfirDependency> dependencies) : base(parentNode, terminalInfo, dependencies)
        {
            _dataCommsProvider = dataCommsProvider;
        }

        public TagProxyConfigureAndCreateNode(Node parentNode, TagProxyConfigureAndCreateNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // The provider reference is shared with the source node, not recreated.
            _dataCommsProvider = nodeToCopy._dataCommsProvider;
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TagProxyConfigureAndCreateNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The configuration reference type is derived from the propagated data type input; the
            // same value types the configure output, the proxy input and the delete input.
            var configureNode = TagConfigureNode.Create(diagram, _dataCommsProvider, Dependencies);
            ValriTor readTagType = TagRefnumTypes.MakeTagConfiguration(DataTypeTerminal.DataType);
            configureNode.InitialValueTerminal.DataType = DataTypeTerminal.DataType;
            configureNode.ReferenceOutTerminal.DataType = readTagType;

#pragma warning disable 618
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Discouraged))
            {
                configureNode.PluginTerminal.DataType = PluginTerminal.DataType;
                terminalAssociator.AssociateTerminalByIdentifier(PluginTerminalName, configureNode.PluginTerminal);
            }
#pragma warning restore 618
            // The outer type terminal feeds the configure node's initial value, whose data type
            // was set just above to match.
            terminalAssociator.AssociateTerminalByIdentifier(DataTypeInTerminalName, configureNode.InitialValueTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(TimestampsInTerminalName, configureNode.TimestampTerminal);

            // The proxy's output takes this node's propagated reference type, so outer wires keep
            // the same type after decomposition.
            var proxyNode = TagCreateProxyNode.Create(diagram, _dataCommsProvider, Dependencies);
            proxyNode.GetTerminalByName(TagBaseNode.ReferenceInTerminalName).DataType = readTagType;
            proxyNode.GetTerminalByName(TagBaseNode.ReferenceOutTerminalName).DataType = this.GetTerminalByName(TagBaseNode.ReferenceOutTerminalName).DataType;
            WiringHelpers.WireTogether(proxyNode.GetTerminalByName(TagBaseNode.ReferenceInTerminalName), configureNode.GetTerminalByName(TagBaseNode.ReferenceOutTerminalName));
            // Errors flow from configure to proxy to delete, which orders the three nodes; the
            // delete node's error out is passed to the helper below as the final error.
            WiringHelpers.WireTogether(proxyNode.GetTerminalByName(ErrorInTermName), configureNode.GetTerminalByName(ErrorOutTermName));
            terminalAssociator.AssociateTerminalByIdentifier(TagBaseNode.ReferenceOutTerminalName, proxyNode.GetTerminalByName(TagBaseNode.ReferenceOutTerminalName));
            terminalAssociator.AssociateTerminalByIdentifier(TagCreateProxyNode.WriteAccessInTerminalName, proxyNode.GetTerminalByName(TagCreateProxyNode.WriteAccessInTerminalName));
            // The delete node reads the same configuration reference as the proxy; its error input
            // comes from the proxy, so it runs only after the proxy is created.
            var deleteNode = DeleteConfigurationNode.Create(diagram);
            deleteNode.ReferenceInTerminal.DataType = readTagType;
            WiringHelpers.WireTogether(deleteNode.ReferenceInTerminal, configureNode.GetTerminalByName(TagBaseNode.ReferenceOutTerminalName));
            WiringHelpers.WireTogether(deleteNode.ErrorIn, proxyNode.GetTerminalByName(ErrorOutTermName));
            // The helper feeds the configure node's error in from the outer error in, or from a
            // default error constant when that input is unwired. It routes the delete node's error
            // out through an error source node to the outer error out.
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, configureNode.GetTerminalByName(ErrorInTermName), deleteNode.ErrorOut, NationalInstruments.Restricted.DataComms.Resources.ContextHelp_resources.TagProxyConfigureAndCreate_Name);
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var typedNode = (TagProxyConfigureAndCreateNode)node;
            var dataTypeTerminal = typedNode.DataTypeTerminal;
            Terminal writeTerminal = typedNode.GetTerminalByName(TagCreateProxyNode.WriteAccessInTerminalName);
            // Only the type is required; write access and timestamps are recommended because an
            // unwired input falls back to enabling the feature.
            SemanticAnalysisTools.TestRequiredTerminalConnected(dataTypeTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(writeTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(typedNode.TimestampTerminal);

            ValriTor defaultType = ElementDataType; 
            // An unwired input or an unsupported primitive type resets the terminal to the element
            // data type, so the builder always gets a usable generic parameter.
            DataCommsNodeHelper.PullInputTypeOrSetDefaultIfWrongTypeOrNotConnected(dataTypeTerminal, DataTypesUtilities.IsSupportedTagPrimitiveType, defaultType);
            DataCommsTypeBuilderBase typeBuilder = TagRefnumTypes.DefineTagEndpointGeneric().AddReadAccess().SetGenericParameter(dataTypeTerminal.DataType);
            // Null means the value is not known at compile time. Null or true adds write access;
            // only a constant false gives a read-only endpoint. For example, a wired but
            // non-constant boolean still yields a read/write type.
            bool? writeAccess = DataCommsNodeHelper.TryGetBooleanValueOnSourceConstant(writeTerminal);
            if (!writeAccess.HasValue || writeAccess.Value)
            {
                typeBuilder.AddWriteAccess();
            }

            // The timestamps input follows the same rule as write access: only a constant false
            // leaves timestamps out.
            bool? timestamps = DataCommsNodeHelper.TryGetBooleanValueOnSourceConstant(typedNode.TimestampTerminal);
            if (!timestamps.HasValue || timestamps.Value)
            {
                typeBuilder.AddTimestamps();
            }
            
#pragma warning disable 618
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Discouraged))
            {
                SemanticAnalysisTools.TestRecommendedTerminalConnected(typedNode.PluginTerminal);
                // The plugin may further change the builder before the type is created.
                DataCommsNodeHelper.UpdateTagEndpointDataTypeBasedOnPlugin(PluginTerminal, typeBuilder, _dataCommsProvider);
            }
#pragma warning restore 618

            // This type is later copied onto the proxy's reference output during DecomposeAsync.
            typedNode.ReferenceOutTerminal.DataType = typeBuilder.CreateType();
            return AsyncHelpers.CompletedTask;
        }
    }
}
