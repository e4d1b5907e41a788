/*
 * Defines a node that sets a named attribute on a waveform and reports whether an existing value
 * was replaced. It has seven fixed terminals, three outputs followed by four inputs, laid out on a
 * 40-by-40 icon or in a list according to EnsureView hints. The waveform terminal's data type is
 * the node's owned type. Setting it records an undo item and retypes the terminal, and reading it
 * picks the digital or analog kind name used for documentation and per-terminal help keys. At
 * compile time the node becomes a set-attribute dataflow primitive.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Compiler;

namespace NationalInstruments.VI.SourceModel
{
    public class SetWaveformAttribute : Node, IDfirBuilderNodeProvider, IDataTypeReferenceOwner
    {
        public const string ElementName = "SetWaveformAttribute";
        /// <summary>
        /// Ordered terminal list; the icon hotspots and the help suffix table both address
        /// terminals by position 0 to 6.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<SetWaveformAttribute>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        private ValriTor _waveformDataType;
        /// <summary>
        /// Assigns through WaveformDataType, so the waveform terminal is retyped too; Unset is the
        /// default.
        /// </summary>
        public static readonly PropertySymbol WaveformDataTypePropertySymbol =
            ExposeStaticProperty<SetWaveformAttribute>(
                "WaveformDataType",
                obj => obj.WaveformDataType,
                (obj, value) => obj.WaveformDataType = (ValriTor)value,
                PropertySerializers.DataTypeSerializer,
                ValriTor.Unset);

        /// <summary>
        /// Holds one suffix per terminal, in the same order the constructor adds them, so adding or
        /// reordering terminals means changing this table to match.
        /// </summary>
        private static readonly string[] _terminalHelpIdSuffixes =
        {
            ".error out", ".replaced", ".waveform out",
            ".error in", ".value", ".name", ".waveform"
        };

        protected SetWaveformAttribute()
        {
            _terminals = new OwnerComponentCollection(this);
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out")); //0
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Boolean, "replaced")); //1
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "waveform out")); //2
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in (no error)"));//3
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Variant, "value"));//4
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, "name"));//5
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "waveform"));//6

            SetIconViewGeometry();
        }

        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlUtilities.LVNamespace); }
        }

        [XmlParserFactoryMethod(ElementName, XmlUtilities.LVNamespace)]
        public static SetWaveformAttribute Create(IElementCreateInfo elementCreateInfo)
        {
            SetWaveformAttribute node = new SetWaveformAttribute();
            node.Init(elementCreateInfo);
            return node;
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout, icon or list, while a bounds-only
            // change just re-spreads the outputs in list view.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // Force geometry to Icon Template geometry
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Outputs sit on the right edge and inputs on the left; replaced is at y 15 opposite
            // name, and waveform out is at y 5 opposite waveform, which leaves the y 25 output row
            // empty across from value.
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            //Outputs
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            nodeTerminals[1].Hotspot = new SMPoint(40, 15);
            nodeTerminals[2].Hotspot = new SMPoint(40, 5);

            //Inputs
            nodeTerminals[3].Hotspot = new SMPoint(0, 35);
            nodeTerminals[4].Hotspot = new SMPoint(0, 25);
            nodeTerminals[5].Hotspot = new SMPoint(0, 15);
            nodeTerminals[6].Hotspot = new SMPoint(0, 5);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the dataflow primitive; the terminal info and helper are not used.
            return Dfir.SetWaveformAttributePrimitive.Create(null);
        }

        protected override IDocumentation CreateDocumentation()
        {
            // The part after the last colon, such as 'SetDigitalWaveformAttribute', selects the
            // documentation entry.
            string specificKind = SpecificKind.Split(':').Last();
            return StaticDocumentation.Retrieve(this, specificKind);
        }

        public override string SpecificKind
        {
            get
            {
                // A digital waveform type on the waveform terminal switches the kind to
                // SetDigitalWaveformAttribute; any other type keeps ElementName.
                bool hasDigitalWaveformOutput = WaveformDataType.IsDigitalWaveform();
                return $"{DomainName}:{(hasDigitalWaveformOutput ? "SetDigitalWaveformAttribute" : ElementName)}";
            }
        }

        public static IReadOnlyList<string> TerminalHelpIdSuffixes => _terminalHelpIdSuffixes;
        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Position in the terminal list picks the suffix; for example, name at index 5 yields
            // '.name'. A terminal that is not on this node gives index -1, and that or an index
            // past the table raises ArgumentException naming the kind.
            var terminalIndex = Terminals.IndexOf(terminal);
            if (terminalIndex < 0 || terminalIndex >= _terminalHelpIdSuffixes.Length)
            {
                throw new ArgumentException("Invalid terminal passed to node " + SpecificKind);
            }
            return _terminalHelpIdSuffixes[terminalIndex];
        }

        public override string TerminalSpecificKind(Terminal terminal)
        {
            // For example, the replaced terminal on a digital waveform gives a kind ending in
            // 'SetDigitalWaveformAttribute.replaced'.
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        public ValriTor WaveformDataType
        {
            get
            {
                // Reads the type from the waveform terminal, not from the backing field, so the
                // value follows whatever the terminal currently holds.
                return WaveformTerminal.DataType;
            }
            set
            {
                // The comparison is against the backing field, so assigning the same value that
                // was last set here does nothing.
                if (value == _waveformDataType)
                    return;

                // Records the field change for undo before assigning it; the terminal then records
                // its own change.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(WaveformDataType), _waveformDataType, value, (v, _) => _waveformDataType = v);
                _waveformDataType = value;
                // The Waveform Terminal's DataType Property will register an undoable item
                WaveformTerminal.DataType = value;
            }
        }
        // Waveform Terminal
        private Terminal WaveformTerminal => NodeTerminals.First(t => t.TerminalIdentifier == "waveform");

        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // Routes owned-type updates through WaveformDataType, so the terminal type and the
            // undo history stay in step; the symbol argument is not consulted.
            WaveformDataType = dataType;
        }

        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return WaveformDataType;
        }
    }
}
