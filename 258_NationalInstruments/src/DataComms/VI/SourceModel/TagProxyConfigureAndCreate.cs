/*
 * Defines the source-model node that configures and creates a tag proxy, producing a read/write
 * tag reference and error out. Terminals are built as fields, but only the ones Init adds to the
 * component collection are exposed through Components, and two of those additions depend on a
 * code-readiness check and a feature toggle. Init also registers type-definition dependencies on
 * the configuration, tag configuration and plugin types. SetIconViewGeometry lays the terminals
 * out on a 40 by 40 icon, and BuildDfirNode turns the element into a
 * TagProxyConfigureAndCreateNode for compilation.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using System.Xml.Linq;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataComms.VI.Dfir;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// Define a new Data Communication Tag Configure &amp; Create node.
    /// </summary>
    public class TagProxyConfigureAndCreate : TagBase
    {
        /// <summary> XML element name. </summary>
        private const string ElementName = "TagProxyConfigureAndCreate";

        /// <summary>
        /// Holds exactly the terminals that Components returns; it is created empty in the
        /// constructor and filled in Init, so its contents reflect the readiness and toggle state
        /// at the time Init runs.
        /// </summary>
        private OwnerComponentCollection _components;

        /// <summary>
        /// Exposed only when code readiness for state variables is allowed; otherwise it stays out
        /// of the component collection.
        /// </summary>
        private readonly NodeTerminal _pluginTerminal = new NodeTerminal(Direction.Input, TagBaseNode.TagPluginBaseDataType, TagProxyConfigureAndCreateNode.PluginTerminalName);

        private readonly NodeTerminal _dataTypeInTerminal = new NodeTerminal(Direction.Input, TagBaseNode.ElementDataType, TagProxyConfigureAndCreateNode.DataTypeInTerminalName);
        private readonly NodeTerminal _timestampsInTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, TagProxyConfigureAndCreateNode.TimestampsInTerminalName);
        /// <summary>
        /// Exposed only while the deterministic access feature toggle is on.
        /// </summary>
        private readonly NodeTerminal _deterministicAccessInTerminal = new NodeTerminal(Direction.Input, DataTypesUtilities.DeterministicAccessDataType, TagProxyConfigureAndCreateNode.DeterministicAccessInTerminalName);
        /// <summary>
        /// Its terminal name is taken from TagCreateProxyNode rather than from
        /// TagProxyConfigureAndCreateNode, unlike the other inputs.
        /// </summary>
        private readonly NodeTerminal _requestWriteAccessInTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, TagCreateProxyNode.WriteAccessInTerminalName);
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);

        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, TagBaseNode.ReadWriteTagReferenceDataType, TagBaseNode.ReferenceOutTerminalName);
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);

        
        /// <summary>
        /// Private, so instances come from Create, which runs Init right after construction; the
        /// collection must exist before Init adds to it.
        /// </summary>
        private TagProxyConfigureAndCreate()
        {
            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Static method to create the element.
        /// </summary>
        /// <returns> The element </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static TagProxyConfigureAndCreate Create(IElementCreateInfo elementCreateInfo)
        {
            var newElement = new TagProxyConfigureAndCreate();
            // Without this call the node would expose no terminals and register no type-definition
            // dependencies.
            newElement.Init(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Inits the specified element create info.
        /// </summary>
        /// <param name="info">The element create info.</param>
        protected override void Init(IElementCreateInfo info)
        {
            // Base initialization runs before any terminal is added or any dependency is
            // registered.
            base.Init(info);
            if (CodeReadinessSupport.AllowReadiness(Core.CodeReadiness.StateVariables))
            {
                _components.Add(_pluginTerminal);
            }
            // The order of these Add calls sets the order Components yields. With both conditions
            // false there are six terminals: data type, timestamps, write access, error in,
            // reference out, error out; with both true there are eight, the plugin first and
            // deterministic access after data type.
            _components.Add(_dataTypeInTerminal);
            if (FeatureToggles.DataCommsFeatureToggles.IsDeterministicAccessEnabled)
            {
                _components.Add(_deterministicAccessInTerminal);
            }
            _components.Add(_timestampsInTerminal);
            _components.Add(_requestWriteAccessInTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_errorOutTerminal);

            // Registers the configuration, tag configuration and plugin type definitions as
            // qualified dependencies of this node.
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.ConfigurationQualifiedName));
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.TagConfigurationQualifiedName));
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.PluginQualifiedName));
        }

        /// <summary> XML element name. </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms"); }
        }

        /// <summary>
        /// The reference out terminal
        /// </summary>
        public NodeTerminal RefOutTerminal
        {
            get { return _refOutTerminal; }
        }

        /// <summary>
        /// Gets the sub-components of this <see cref="TagProxyConfigureAndCreate"/> element.
        /// </summary>
        /// <value>
        /// The components of this <see cref="TagProxyConfigureAndCreate"/> element.
        /// </value>
        public override IEnumerable<Element> Components => _components;

        /// <summary>
        /// Changes the geometry of the terminals on the bounds box as needed.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            // Inputs sit on the left edge in rows 0 to 3 and outputs on the right edge at x 40 in
            // rows 0 and 3. The plugin terminal goes on the top edge and the write access request
            // on the bottom edge. Hotspots are set even for terminals that Init left out of the
            // collection.
            Bounds = new SMRect(Left, Top, 40, 40);
            _dataTypeInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size16x16, 0);
            _timestampsInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size16x16, 1);
            _deterministicAccessInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size16x16, 2);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size16x16, 3);
            _pluginTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Size16x16, 1);
            _requestWriteAccessInTerminal.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Size16x16, 1, 40);
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Size16x16, 40, 0);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Size16x16, 40, 3);
        }

        /// <summary>
        /// Builds the Dfir node created by this source model node
        /// </summary>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The refnum provider is built from the target scope that owns this element, so the
            // compiled node resolves refnum types against that scope.
            return new TagProxyConfigureAndCreateNode(
                null,
                terminalInfo,
                new DataCommsRefnumProvider(this.GetOwningTargetScope().TargetScope),
                CreateDependencies(helper.BuildSpec));
        }

        /// <summary>
        /// The property symbol for serializing and un-serializing NodeTerminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TagProxyConfigureAndCreate>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
