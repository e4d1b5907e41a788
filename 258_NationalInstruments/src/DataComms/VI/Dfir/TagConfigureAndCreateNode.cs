using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.VI.Dfir;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Creates a tag refnum then configures and creates it with a TagConfigureNode and TagCreateNode
    /// </summary>
    public class TagConfigureAndCreateNode : TagBaseNode
    {
        #region Fields

        /// <summary>
        /// The data type input terminal name
        /// </summary>
        public static readonly string DataTypeInTerminalName = "type";

        /// <summary>
        /// The timestamps input terminal name
        /// </summary>
        public static readonly string TimestampsInTerminalName = "timestamps";

        /// <summary>
        /// The plugin input terminal name
        /// </summary>
        public static readonly string PluginTerminalName = "plugin";

        /// <summary>
        /// The deterministic access input terminal name
        /// </summary>
        public static readonly string DeterministicAccessInTerminalName = "deterministic access";

        /// <summary>
        /// The DataCommsProvider selects the underlying functionality
        /// </summary>
        private readonly DataCommsRefnumProvider _dataCommsProvider;
   
        #endregion

        #region Properties

        /// <summary>
        /// The terminal for data type
        /// </summary>
        public Terminal DataTypeTerminal
        {
            get
            {
                // Terminals are found by name rather than index because the plugin terminal exists
                // only under one readiness setting, which shifts the positions of the rest.
                return this.GetTerminalByName(DataTypeInTerminalName);
            }
        }

        /// <summary>
        /// The terminal for timestamps
        /// </summary>
        public Terminal TimestampTerminal
        {
            get
            {
                return this.GetTerminalByName(TimestampsInTerminalName);
            }
        }

        /// <summary>
        /// The terminal to specify the plugin
        /// </summary>
        public Terminal PluginTerminal
        {
            get
            {
                return this.GetTerminalByName(PluginTerminalName);
            }
        }

        /// <summary>
        /// The terminal to specify deterministic or dynamic access
        /// </summary>
        public Terminal DeterministicAccessTerminal
        {
            get
            {
                return this.GetTerminalByName(DeterministicAccessInTerminalName);
            }
        }
        
        #endregion Properties

        #region Node Construction and Copying

        /// <summary>
        /// The static factory method for creating a new TagConfigureAndCreateNode.
        /// </summary>
        /// <param name="parentDiagram">The parent <see cref="Diagram" /> for this node.</param>
        /// <param name="dataCommsProvider">The DataCommsProvider selects the underlying functionality</param>
        /// <param name="dependencies">Collection of DfirDependencies used to initialize LicenseDependencyNodes</param>
        /// <returns>The created TagConfigureAndCreateNode.</returns>
        public static TagConfigureAndCreateNode Create(
            Node parentDiagram, DataCommsRefnumProvider dataCommsProvider, IEnumerable<DfirDependency> dependencies)
        {
            var terminalInfo = new List<CommonPluginNodeTerminalInfo>();

            // Required scalar inputs
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Internal_ModifiedLabVIEW))
            {
                terminalInfo.Add(new CommonPluginNodeTerminalInfo
                {
                    Name = PluginTerminalName,
                    Direction = Direction.Input,
                    DataType = dataCommsProvider.TagPluginRefnum
                });
            }
            // ElementDataType is only the initial type. Type propagation replaces it with the
            // wired type, or falls back to it.
            terminalInfo.Add(new CommonPluginNodeTerminalInfo
            {
                Name = DataTypeInTerminalName,
                Direction = Direction.Input,
                DataType = ElementDataType
            });
            terminalInfo.Add(new CommonPluginNodeTerminalInfo
            {
                Name = TimestampsInTerminalName,
                Direction = Direction.Input,
                DataType = PFTypes.Boolean
            });
            terminalInfo.Add(new CommonPluginNodeTerminalInfo
            {
                Name = DeterministicAccessInTerminalName,
                Direction = Direction.Input,
                DataType = DataTypesUtilities.DeterministicAccessDataType
            });
            // Error in is created last among the inputs and error out last among the outputs,
            // after the reference out.
            terminalInfo.Add(new CommonPluginNodeTerminalInfo
            {
                Name = DataCommsBaseNode.ErrorInTermName,
                Direction = Direction.Input,
                DataType = PFTypes.Error
            });

            // Required scalar outputs
            terminalInfo.Add(new CommonPluginNodeTerminalInfo
            {
                Name = TagBaseNode.ReferenceOutTerminalName,
                Direction = Direction.Output,
                DataType = ReadWriteTagReferenceDataType
            });
            terminalInfo.Add(new CommonPluginNodeTerminalInfo
            {
                Name = DataCommsBaseNode.ErrorOutTermName,
                Direction = Direction.Output,
                DataType = PFTypes.Error
            });

            // The provider is kept on the node and handed to both decomposed nodes and to the
            // plugin type update.
            return new TagConfigureAndCreateNode(parentDiagram,
                new PluginNodeTerminalInfo(terminalInfo), dataCommsProvider, dependencies);
        }

        /// <summary>
        /// Constructs a TagConfigureAndCreateNode.
        /// </summary>
        /// <param name="parentNode">
        /// The <see cref="Node" /> to act as a parent of this newly created node.
        /// </param>
        /// <param name="terminalInfo">
        /// The information about the node's terminals.
        /// </param>
        /// <param name="dataCommsProvider">The DataCommsProvider selects the underlying functionality</param>
        /// <param name="dependencies">Collection of DfirDependencies used to initialize LicenseDependencyNodes</param>
        public TagConfigureAndCreateNode(Node parentNode, PluginNodeTerminalInfo terminalInfo,
            DataCommsRefnumProvider dataCommsProvider, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
            _dataCommsProvider = dataCommsProvider;
        }

        /// <summary>
        /// Constructs a copy of a TagConfigureAndCreateNode.
        /// </summary>
        /// <param name="parentNode">The parent node that this new node will be inserted into.</param>
        /// <param name="nodeToCopy">The node to copy from.</param>
        /// <param name="nodeCopyInfo">An object that contains information needed to copy
        /// nodes within a <see cref="IDataflowGraphComponent" /> inside Dataflow.</param>
        public TagConfigureAndCreateNode(Node parentNode, TagConfigureAndCreateNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // Copies share the same provider instance as the original.
            _dataCommsProvider = nodeToCopy._dataCommsProvider;
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TagConfigureAndCreateNode(newParentNode, this, copyInfo);
        }

        #endregion Node Construction and Copying

        #region Node Decomposition and Type Prop

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // The configure node is created with this node's provider and dependencies, so the
            // decomposed nodes keep the same licensing and plugin behaviour.
            var configureAndCreateNode = TagConfigureNode.Create(diagram, _dataCommsProvider, this.Dependencies);

            // This configuration type is derived from the type input and reused for the configure
            // output, the create input and the delete input, so all three agree.
            ValriTor configurationDataType = NationalInstruments.DataComms.DataTypes.TagRefnumTypes.MakeTagConfiguration(DataTypeTerminal.DataType);
            // The type input is associated to the configure node's initial value terminal, so the
            // value on the type wire becomes the initial value.
            configureAndCreateNode.InitialValueTerminal.DataType = DataTypeTerminal.DataType;
            configureAndCreateNode.ReferenceOutTerminal.DataType = configurationDataType;
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Internal_ModifiedLabVIEW))
            {
                configureAndCreateNode.PluginTerminal.DataType = PluginTerminal.DataType;
                terminalAssociator.AssociateTerminalByIdentifier(PluginTerminalName, configureAndCreateNode.PluginTerminal);
            }

            terminalAssociator.AssociateTerminalByIdentifier(DataTypeInTerminalName, configureAndCreateNode.InitialValueTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(TimestampsInTerminalName, configureAndCreateNode.TimestampTerminal);

            var tagCreateNode = TagCreateNode.Create(diagram, _dataCommsProvider, this.Dependencies);
            tagCreateNode.GetTerminalByName(ReferenceInTerminalName).DataType = configurationDataType;
            // The create node's reference out takes this node's propagated type, which includes
            // timestamps and any plugin-specific changes.
            tagCreateNode.GetTerminalByName(ReferenceOutTerminalName).DataType = this.GetTerminalByName(ReferenceOutTerminalName).DataType;

            // Configure feeds create on both the reference and the error wire, so create runs
            // after configuration and sees its errors.
            tagCreateNode.GetTerminalByName(ReferenceInTerminalName).WireTogether(configureAndCreateNode.GetTerminalByName(ReferenceOutTerminalName));
            tagCreateNode.GetTerminalByName(ErrorInTermName).WireTogether(configureAndCreateNode.GetTerminalByName(ErrorOutTermName));
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, tagCreateNode.GetTerminalByName(ReferenceOutTerminalName));

            // We need to delete configuration if Create fails so we don't leave dangling configurations
            var deleteConfiguration = DeleteConfigurationNode.Create(diagram);
            // Delete takes the reference from configure but its error from create, which orders it
            // after create.
            deleteConfiguration.ReferenceInTerminal.DataType = configurationDataType;
            deleteConfiguration.ReferenceInTerminal.WireTogether(configureAndCreateNode.GetTerminalByName(ReferenceOutTerminalName));
            deleteConfiguration.ErrorIn.WireTogether(tagCreateNode.GetTerminalByName(ErrorOutTermName));

            // The node's error in feeds the configure node and its error out comes from the delete
            // node, so the chain runs configure, then create, then delete.
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, configureAndCreateNode.GetTerminalByName(ErrorInTermName),
                deleteConfiguration.ErrorOut, ContextHelp_resources.TagConfigureAndCreate_Name);

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The node passed in must be a TagConfigureAndCreateNode, or the cast throws.
            var tagNode = (TagConfigureAndCreateNode) node;

            var elementTypeTerminal = tagNode.DataTypeTerminal;

            // The type input is required and the timestamps input only recommended. Each test is
            // applied to the terminal.
            SemanticAnalysisTools.TestRequiredTerminalConnected(elementTypeTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(tagNode.TimestampTerminal);

            // An unwired type input, or one not accepted by IsSupportedTagPrimitiveType, falls
            // back to ElementDataType, so the steps below always have a type.
            DataCommsNodeHelper.PullInputTypeOrSetDefaultIfWrongTypeOrNotConnected(elementTypeTerminal, 
                DataTypesUtilities.IsSupportedTagPrimitiveType, ElementDataType);

            // The endpoint always gets both read and write access. Timestamps and plugin changes
            // are added below.
            var configurationDataType = TagRefnumTypes.DefineTagEndpointGeneric()
                                                      .AddReadAccess()
                                                      .AddWriteAccess()
                                                      .SetGenericParameter(elementTypeTerminal.DataType);

            // Timestamps are added when the terminal's source constant is true, or when no
            // constant value is found, for example when unwired. Only a constant false leaves them
            // out.
            if ((DataCommsNodeHelper.TryGetBooleanValueOnSourceConstant(tagNode.TimestampTerminal) ?? true))
            {
                configurationDataType.AddTimestamps();
            }
            
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Internal_ModifiedLabVIEW))
            {
                SemanticAnalysisTools.TestRecommendedTerminalConnected(tagNode.PluginTerminal);

                // The plugin may further change the endpoint type, and this runs before CreateType
                // so the change is included.
                DataCommsNodeHelper.UpdateTagEndpointDataTypeBasedOnPlugin(tagNode.PluginTerminal, configurationDataType, _dataCommsProvider);
            }

            // CreateType runs after every addition, so the output type reflects timestamps and any
            // plugin changes.
            tagNode.ReferenceOutTerminal.DataType = configurationDataType.CreateType();
            return AsyncHelpers.CompletedTask;
        }

        #endregion
    }
}
