/*
 * Defines a block-diagram node that writes a variable through error in, data in and error out
 * terminals on a 100 by 30 icon. Create builds the node and runs Init, which installs a default
 * write configuration and adds the three terminals. The configuration changes neither the terminal
 * set nor the icon size, so its setter only stores the value and records the change in the
 * transaction. At compile time BuildDfirNode passes that configuration to a
 * StaticVariableWriteNode.
 */
using NationalInstruments.Restricted.DataComms.DataTypes;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// The Static DCOM Variable Write VI node.
    /// </summary>
    public class StaticVariableWrite : Node, IDfirBuilderNodeProvider
    {
        #region Constructors / Node Overrides

        /// <summary>
        /// Constructs a new instance of <see cref="StaticVariableWrite"/>.
        /// </summary>
        protected StaticVariableWrite()
        {
            // Field initializers have already created the terminals, so hotspots can be set here
            // before Init runs.
            SetIconViewGeometry();

            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Implements <see cref="IXmlParserFactory"/>.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static StaticVariableWrite Create(IElementCreateInfo elementCreateInfo)
        {
            StaticVariableWrite node = new StaticVariableWrite();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <exclude />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // Set through the property, so installing the defaults is enlisted in the transaction
            // like any later edit. They mark a write (Write true) with no timestamp and no network
            // settings, and set real-time buffering with 4 FIFO elements, 1 array element and 1
            // point per waveform.
            VariableNodeConfiguration = new VariableNodeConfiguration
            {
                Name = "localhost:process:Variable",
                BlockOnData = true,
                IsRelative = false,
                Write = true,
                ShowTimestamp = false,
                AllowTimestamp = false,
                CustomRule = null,
                IsSingleProcess = true,
                NetworkConfiguration = null,
                RealTimeConfiguration = new VariableNodeConfiguration.RealTimeConfig
                {
                    UseBuffer = true,
                    FifoElements = 4,
                    ArrayElements = 1,
                    PointsPerWaveforms = 1
                }
            };
            // This terminal set does not depend on any configuration field.
            _components.Add(_errInTerminal);
            _components.Add(_dataInTerminal);
            _components.Add(_errOutTerminal);
        }

        #endregion

        #region Persisted Properties

        private VariableNodeConfiguration _variableNodeConfiguration;

        internal VariableNodeConfiguration VariableNodeConfiguration
        {
            get
            {
                return _variableNodeConfiguration;
            }
            set
            {
                // Reference comparison: only assigning a different instance is stored and
                // recorded.
                if (_variableNodeConfiguration != value)
                {
                    // The old value is kept for the transaction record; no terminals depend on the
                    // configuration, so nothing is added or removed.
                    VariableNodeConfiguration oldPath = _variableNodeConfiguration;
                    _variableNodeConfiguration = value;

                    // Enlists the change as a semantic property edit; the callback it supplies
                    // assigns the field directly.
                    TransactionRecruiter.EnlistPropertyItem(this, "VariableNodeConfiguration", oldPath, _variableNodeConfiguration, (c, _) => _variableNodeConfiguration = c, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Publishes the configuration as a persisted property serialized by
        /// VariableNodeConfigurationSerializer; its setter casts the value and goes through the
        /// property setter.
        /// </summary>
        public static readonly PropertySymbol VariableNodeConfigurationPropertySymbol =
                ExposeStaticProperty<StaticVariableWrite>("VariableNodeConfiguration",
                obj => obj.VariableNodeConfiguration,
                (obj, value) => obj.VariableNodeConfiguration = (VariableNodeConfiguration)value,
                    new VariableNodeConfigurationSerializer());

        /// <exclude/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName); }
        }
        #endregion

        #region Views

        private const float NodeWidth = 100f;
        private const float NodeHeight = 30f;

        /// <exclude />
        public override void EnsureView(EnsureViewHints hints)
        {
            // An initialize pass picks the icon or list layout by template, while a structure-only
            // pass rearranges just the list-view outputs.
            if (hints.HasFlag(EnsureViewHints.Initialize))
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else
            {
                if (hints.HasFlag(EnsureViewHints.Structure))
                    ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // The size ignores the configuration: data in sits at input slot 1, and error in and
            // error out face each other at slot 2.
            Bounds = new SMRect(Left, Top, NodeWidth, NodeHeight);
            _errInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumIconTerminal, 2);
            _errOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumIconTerminal, NodeWidth, 2);
            _dataInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumIconTerminal, 1);
        }

        #endregion

        #region Terminals

        /// <summary>
        /// The error-in terminal for the Static DCOM Write Variable node.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get { return _errInTerminal; }
        }

        /// <summary>
        /// The error-out terminal for the Static DCOM Write Variable node.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get { return _errOutTerminal; }
        }

        /// <summary>
        /// The data-in terminal for the Static DCOM Write Variable node.
        /// </summary>
        public NodeTerminal DataInTerminal
        {
            get { return _dataInTerminal; }
        }

        #endregion

        #region Node Components

        private readonly NodeTerminal _errInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, StaticVariableBaseNode.ErrorInTerminalName);
        /// <summary>
        /// Typed Double, like the data output of the read node.
        /// </summary>
        private readonly NodeTerminal _dataInTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, StaticVariableBaseNode.DataInTerminalName);
        private readonly NodeTerminal _errOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, StaticVariableBaseNode.ErrorOutTerminalName);

        private OwnerComponentCollection _components;

        /// <summary>
        /// See <see cref="Element.Components"/>
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _components; }
        }

        #endregion

        #region IDfirBuilderNodeProvider Members

        /// <summary>
        /// See <see cref="IDfirBuilderNodeProvider"/>.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The DFIR node is given the terminal info and the current configuration object.
            return new StaticVariableWriteNode(null, terminalInfo, VariableNodeConfiguration);
        }
        #endregion

        #region Private constants

        private const string ElementName = "StaticVariableWrite";

        #endregion
    }
}
