using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Restricted.DataComms.VI.SourceModel
{
    /// <summary>
    /// Source model element for stream configure node
    /// </summary>
    internal class StreamConfigure : StreamBase
    {
        /// <summary>
        ///  Name of the XML element for this type.
        /// </summary>
        private const string ElementName = "StreamConfigure";

        /// <summary>
        /// Height of the node
        /// </summary>
        public const float NodeHeight = 50f;

        /// <summary>
        /// This is not readonly only because it is assigned in the constructor body, after field
        /// initializers have created the terminals.
        /// </summary>
        private OwnerComponentCollection _components;

        private readonly NodeTerminal _dataTypeTerminal =
            new NodeTerminal(Direction.Input, StreamBaseNode.DefaultDataType, "Data Type");

        private readonly NodeTerminal _deterministicAccessTerminal = new NodeTerminal(Direction.Input, DataTypesUtilities.DeterministicAccessDataType, "Deterministic");

        private readonly NodeTerminal _bufferSizeTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt32, "Buffer Size");

        private readonly NodeTerminal _elementAllocationModeTerminal = 
            new NodeTerminal(Direction.Input, DataTypesUtilities.ElementAllocationModeType, "Element Allocation Mode");

        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);

        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, StreamBaseNode.StreamConfigurationReferenceDataType, StreamBaseNode.ReferenceOutTermName);

        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// The connected fixed pin multiple port node terminals on this node
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<StreamConfigure>(
                PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        
        /// <summary>
        /// Private constructor
        /// </summary>
        private StreamConfigure()
        {
            // initialize its bound;
            SetIconViewGeometry();
            this._components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Initializes this instance;
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static StreamConfigure Create(IElementCreateInfo elementCreateInfo)
        {
            // Parsing goes through this factory, registered for the element name and namespace.
            // The private constructor ensures Init always runs.
            var node = new StreamConfigure();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Initialize the StreamConfigure source model element.
        /// </summary>
        /// <param name="info">Information for initializing a element</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Inputs are added in the same order as their hotspot rows 0 to 4, followed by the two
            // outputs.
            this._components.Add(this._dataTypeTerminal);
            this._components.Add(this._deterministicAccessTerminal);
            this._components.Add(this._bufferSizeTerminal);
            this._components.Add(this._elementAllocationModeTerminal);
            this._components.Add(this._errorInTerminal);
            this._components.Add(this._refOutTerminal);
            this._components.Add(this._errorOutTerminal);

            // Declares dependencies on the configuration and stream-configuration type definitions
            // this node's refnums use.
            this.QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.ConfigurationQualifiedName));
            this.QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.StreamConfigurationQualifiedName));

        }

        /// <summary>
        /// Get the Xml element name.
        /// </summary>
        public override XName XmlElementName =>  XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms");

        /// <summary>
        /// Gets the RefOut terminal of Stream Configure
        /// </summary>
        public NodeTerminal RefOutTerminal => this._refOutTerminal;

        /// <inheritdoc/>
        public override IEnumerable<Element> Components => this._components;

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Choosing a template rebuilds the whole layout. A state change alone only re-arranges
            // the list-view outputs.
            if (hints.HasFlag(EnsureViewHints.Template))
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasFlag(EnsureViewHints.MustReflectNewObjectState))
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets production view geometry.  Let that geometry be what was 
        /// defined by the prototype view, just move the hotspots as needed.  
        /// Arrange the terminals.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            // The node is 40 wide and 50 high. Outputs sit at x 40, the right edge, on rows 0 and
            // 4, so reference out lines up with Data Type and error out lines up with error in.
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40f, NodeHeight);
            this._dataTypeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size24, 0);
            this._deterministicAccessTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size24, 1);
            this._bufferSizeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size24, 2);
            this._elementAllocationModeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size24, 3);
            this._errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size24, 4);
            this._refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Size24, 40, 0);
            this._errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Size24, 40, 4);
        }

        /// <summary>
        /// Build DFIR node based on this source model element.
        /// </summary>
        /// <param name="terminalInfo">The collection of terminal information for individual terminals on the source node.</param>
        /// <param name="helper">Provides context to the extender while building the DFIR plugin node. (Ex: Build Spec).</param>
        /// <returns>DFIR node.</returns>
        public override NationalInstruments.Dfir.Node BuildDfirNode(
            PluginNodeTerminalInfo terminalInfo,
            IPluginNodeDfirBuilderHelper helper)
        {
            // Dependencies come from the build spec in the helper, so the compiled node reflects
            // the target being built.
            return new StreamConfigureNode(null, terminalInfo, this.CreateDependencies(helper.BuildSpec));
        }
    }
}
