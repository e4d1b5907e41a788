/*
 * Defines a block-diagram node that reads a variable described by a VariableNodeConfiguration,
 * with optional terminals that follow that configuration. Error in, data out and error out are
 * added in Init. The timeout input and timed-out output are present only while BlockOnData is set,
 * and the timestamp output only while ShowTimestamp is set. Create supplies a default
 * configuration before Init, Init adds the matching terminals, and the property setter adds or
 * removes the optional ones when the configuration later changes. SetIconViewGeometry grows the
 * icon for each optional row, and BuildDfirNode hands the configuration to a
 * StaticVariableReadNode.
 */
using NationalInstruments.Restricted.DataComms.DataTypes;
using System;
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
    /// The Static DCOM Variable Read VI node.
    /// </summary>
    public class StaticVariableRead : Node, IDfirBuilderNodeProvider
    {
        #region Constructors / Node Overrides

        /// <summary>
        /// Constructs a new instance of <see cref="StaticVariableRead"/>.
        /// </summary>
        protected StaticVariableRead()
        {
            // The configuration is still null here, so this lays out the bare 100 by 30 icon; Init
            // repeats the layout once the configuration is known.
            SetIconViewGeometry();

            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Implements <see cref="IXmlParserFactory"/>.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static StaticVariableRead Create(IElementCreateInfo elementCreateInfo)
        {
            // The configuration is assigned through the property before Init, and because the old
            // value is null the setter only stores it. Init then adds the optional terminals
            // exactly once. Both BlockOnData and ShowTimestamp default to true, so a new node
            // starts with timeout, timed-out and timestamp terminals.
            StaticVariableRead node = new StaticVariableRead()
            {
                VariableNodeConfiguration = new VariableNodeConfiguration
                {
                    Name = "localhost:process:Variable",
                    DataType = PFTypes.Double,
                    IsRelative = false,
                    Write = false,
                    BlockOnData = true,
                    ShowTimestamp = true,
                    CustomRule = string.Empty,
                    IsSingleProcess = false,
                    AllowTimestamp = true,
                    NetworkConfiguration = new VariableNodeConfiguration.NetworkConfig
                    {
                        UseBuffering = false,
                        SingleWriter = false,
                        BuffSize = 10,
                        ElementSize = 20,
                        PointsPerWaveform = 30
                    }
                }
            };
            node.Init(elementCreateInfo);
            return node;
        }

        /// <exclude />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            _components.Add(_errInTerminal);
            _components.Add(_dataOutTerminal);
            _components.Add(_errOutTerminal);

            // With a null configuration only the three fixed terminals are added.
            if (VariableNodeConfiguration != null && VariableNodeConfiguration.BlockOnData)
            {
                _components.Add(_timeoutTerminal);
                _components.Add(_timedoutTerminal);
            }

            if (VariableNodeConfiguration != null && VariableNodeConfiguration.ShowTimestamp)
            {
                _components.Add(_timestampTerminal);
            }

            // Layout is redone here because the constructor ran it before any configuration
            // existed.
            SetIconViewGeometry();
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
                // Reference comparison: assigning the same instance does nothing, while any other
                // instance, even with equal settings, counts as a change.
                if (_variableNodeConfiguration != value)
                {
                    // With no previous configuration nothing is added or removed, which is why
                    // Init attaches the optional terminals for a new node.
                    if (_variableNodeConfiguration != null)
                    {
                        // Old and new flags are compared so terminals are added only on an
                        // off-to-on change and removed only on on-to-off, with a null new value
                        // counting as off. For example, BlockOnData going from true to false
                        // removes timeout and timed out, while true to true leaves them alone.
                        if (_variableNodeConfiguration.BlockOnData && (value == null || !value.BlockOnData))
                        {
                            RemoveComponent(_timeoutTerminal);
                            RemoveComponent(_timedoutTerminal);
                        }
                        else if (!_variableNodeConfiguration.BlockOnData && value != null && value.BlockOnData)
                        {
                            AddComponent(_timeoutTerminal);
                            AddComponent(_timedoutTerminal);
                        }

                        // The same transition rule applies to the timestamp output, independently
                        // of the blocking pair.
                        if (_variableNodeConfiguration.ShowTimestamp && (value == null || !value.ShowTimestamp))
                        {
                            RemoveComponent(_timestampTerminal);
                        }
                        else if (!_variableNodeConfiguration.ShowTimestamp && value != null && value.ShowTimestamp)
                        {
                            AddComponent(_timestampTerminal);
                        }
                    }

                    // The previous value is kept so the transaction can record both the old and
                    // the new configuration.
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
        /// property setter, so the terminal changes above apply.
        /// </summary>
        public static readonly PropertySymbol VariableNodeConfigurationPropertySymbol =
                ExposeStaticProperty<StaticVariableRead>("VariableNodeConfiguration",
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
            // An initialize pass lays out either the icon or the list view depending on the
            // template, while a structure-only pass rearranges just the list-view outputs.
            if (hints.HasFlag(EnsureViewHints.Initialize))
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else
            {
                if (hints.HasFlag(EnsureViewHints.Structure))
                {
                    ArrangeListViewOutputs();
                }
            }
        }

        private void SetIconViewGeometry()
        {
            // yUnits counts the optional rows, one for blocking and one for timestamp, so it is 0,
            // 1 or 2.
            uint yUnits = 0;
            if (VariableNodeConfiguration != null)
            {
                if (VariableNodeConfiguration.BlockOnData)
                {
                    yUnits += 1;
                }
                if (VariableNodeConfiguration.ShowTimestamp)
                {
                    yUnits += 1;
                }
            }

            // Height grows by 10 per optional row: with both flags set yUnits is 2 and the icon is
            // 100 by 50; with neither it stays 100 by 30.
            Bounds = new SMRect(Left, Top, NodeWidth, NodeHeight + yUnits * 10);

            if (VariableNodeConfiguration != null && VariableNodeConfiguration.BlockOnData)
            {
                // Timeout and timed out face each other at slot 2, just below data out at slot 1.
                _timeoutTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumIconTerminal, 2u);
                _timedoutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumIconTerminal, NodeWidth, 2u);
            }

            if (VariableNodeConfiguration != null && VariableNodeConfiguration.ShowTimestamp)
            {
                // The timestamp takes slot yUnits + 1: slot 3 when blocking is also on (yUnits 2),
                // slot 2 when it is the only option (yUnits 1).
                _timestampTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumIconTerminal, NodeWidth, yUnits + 1);
            }

            // The error pair takes slot yUnits + 2, below every optional row: slot 2 with no
            // options, 3 with one, 4 with both.
            _errInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumIconTerminal, yUnits + 2u);
            _dataOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumIconTerminal, NodeWidth, 1);
            _errOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumIconTerminal, NodeWidth, yUnits + 2u);
        }

        #endregion

        #region Terminals

        /// <summary>
        /// The error-in terminal for the Static DCOM Variable node.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get { return _errInTerminal; }
        }

        /// <summary>
        /// The error-out terminal for the Static DCOM Variable node.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get { return _errOutTerminal; }
        }

        /// <summary>
        /// The data-out terminal for the Static DCOM Variable node.
        /// </summary>
        public NodeTerminal DataOutTerminal
        {
            get { return _dataOutTerminal; }
        }

        #endregion

        #region Node Components

        private readonly NodeTerminal _errInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, StaticVariableBaseNode.ErrorInTerminalName);
        /// <summary>
        /// Typed Double, the same type as the DataType in Create's default configuration.
        /// </summary>
        private readonly NodeTerminal _dataOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, StaticVariableBaseNode.DataOutTerminalName);
        private readonly NodeTerminal _errOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, StaticVariableBaseNode.ErrorOutTerminalName);
        /// <summary>
        /// These three are created up front but join the components only when the configuration
        /// turns them on.
        /// </summary>
        private readonly NodeTerminal _timeoutTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, StaticVariableBaseNode.TimeOutTerminalName);
        private readonly NodeTerminal _timedoutTerminal = new NodeTerminal(Direction.Output, PFTypes.Boolean, StaticVariableBaseNode.TimedOutTerminalName);
        private readonly NodeTerminal _timestampTerminal = new NodeTerminal(Direction.Output, PFTypes.Timestamp, StaticVariableBaseNode.TimestampTerminalName);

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
            return new StaticVariableReadNode(null, terminalInfo, VariableNodeConfiguration);
        }

        #endregion

        #region Private constants

        private const string ElementName = "StaticVariableRead";

        #endregion
    }
}
