/*
 * Defines a node that reads an attribute from a waveform, with a mode switch that reads all
 * attributes at once. In single mode the node has eight terminals, four outputs then four inputs.
 * Setting GetAllAttributes rebuilds that list in place into six terminals: values and names
 * replace value and found, the default value and name inputs are dropped, and the icon is laid out
 * again. The waveform terminal's data type is the node's owned type, and it decides whether
 * documentation and help use the digital or the analog kind name. Terminal help identifiers are
 * picked by position from one of two suffix tables that mirror the two terminal layouts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Linq.Expressions;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Diagnostics;
using NationalInstruments.VI.Compiler;

namespace NationalInstruments.VI.SourceModel
{
    public class GetWaveformAttribute : Node, IDfirBuilderNodeProvider, IDataTypeReferenceOwner
    {
        public const string ElementName = "GetWaveformAttribute";
        /// <summary>
        /// Ordered terminal list; positions matter because hotspots, help suffixes and
        /// SetNodeTerminals all work by index.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<GetWaveformAttribute>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        private bool _getAllAttributes;
        /// <summary>
        /// The setter lambda assigns through GetAllAttributes, so setting true via this symbol also
        /// rebuilds the terminals; the default is false.
        /// </summary>
        public static readonly PropertySymbol GetAllAttributesPropertySymbol = ExposeStaticProperty<GetWaveformAttribute>("GetAllAttributes",
            obj => obj.GetAllAttributes, (obj, value) => obj.GetAllAttributes = (bool)value, PropertySerializers.BooleanSerializer, false);
        private ValriTor _waveformDataType;
        /// <summary>
        /// Assigns through WaveformDataType, whose setter also retypes the waveform terminal; Unset
        /// is the default.
        /// </summary>
        public static readonly PropertySymbol WaveformDataTypePropertySymbol =
            ExposeStaticProperty<GetWaveformAttribute>(
                "WaveformDataType",
                obj => obj.WaveformDataType,
                (obj, value) => obj.WaveformDataType = (ValriTor)value,
                PropertySerializers.DataTypeSerializer,
                ValriTor.Unset);

        protected GetWaveformAttribute()
        {
            _terminals = new OwnerComponentCollection(this);
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out")); //0
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Variant, "value")); //1
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Boolean, "found")); //2
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "duplicate waveform"));  //3
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in (no error)")); //4
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Variant, "default value (empty Variant)")); //5
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, "name")); //6
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "waveform")); //7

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
        public static GetWaveformAttribute Create(IElementCreateInfo elementCreateInfo)
        {
            GetWaveformAttribute node = new GetWaveformAttribute();
            node.Init(elementCreateInfo);
            return node;
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                // In all-attributes mode only six terminals exist, and the eight-slot layout would
                // index past the end of the list, so the matching six-terminal geometry is chosen.
                if (Template == ViewElementTemplate.Icon)
                {
                    // Force geometry to Icon Template geometry
                    if (_getAllAttributes)
                        SetIconViewGeometryForAllAttributes();
                    else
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
            // Outputs go on the right edge from bottom to top, with error out at y 35 and
            // duplicate waveform at y 5. Inputs mirror them on the left, so each input faces the
            // output in the same row, for example error in opposite error out.
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            //Outputs
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            nodeTerminals[1].Hotspot = new SMPoint(40, 25);
            nodeTerminals[2].Hotspot = new SMPoint(40, 15);
            nodeTerminals[3].Hotspot = new SMPoint(40, 5);

            //Inputs
            nodeTerminals[4].Hotspot = new SMPoint(0, 35);
            nodeTerminals[5].Hotspot = new SMPoint(0, 25);
            nodeTerminals[6].Hotspot = new SMPoint(0, 15);
            nodeTerminals[7].Hotspot = new SMPoint(0, 5);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the dataflow primitive; the terminal info and helper are not used.
            return Dfir.GetWaveformAttributePrimitive.Create(null);
        }

        protected override IDocumentation CreateDocumentation()
        {
            // Keeps only the part after the last colon as the documentation key; for example,
            // 'X:GetDigitalWaveformAttribute' gives 'GetDigitalWaveformAttribute'.
            string specificKind = SpecificKind.Split(':').Last();
            return StaticDocumentation.Retrieve(this, specificKind);
        }

        public override string SpecificKind
        {
            get
            {
                // A digital waveform type on the waveform terminal switches the kind name to
                // GetDigitalWaveformAttribute; any other type keeps ElementName.
                bool hasDigitalWaveformOutput = WaveformDataType.IsDigitalWaveform();
                return $"{DomainName}:{(hasDigitalWaveformOutput ? "GetDigitalWaveformAttribute" : ElementName)}";
            }
        }

        /// <summary>
        /// Chooses the suffix table that matches the current terminal layout: eight entries in
        /// single mode and six in all-attributes mode.
        /// </summary>
        public IReadOnlyList<string> TerminalHelpIdSuffixes => GetAllAttributes
            ? _terminalHelpIdSuffixesGetAllAttributes
            : _terminalHelpIdSuffixesDefault;

        public static IReadOnlyList<string> TerminalHelpIdSuffixesDefault => _terminalHelpIdSuffixesDefault;
        public static IReadOnlyList<string> TerminalHelpIdSuffixesGetAllAttributes => _terminalHelpIdSuffixesGetAllAttributes;

        private static readonly string[] _terminalHelpIdSuffixesDefault =
        {
            ".error out", ".value", ".found", ".duplicate waveform",
            ".error in", ".default value", ".name", ".waveform"
        };

        private static readonly string[] _terminalHelpIdSuffixesGetAllAttributes =
        {
            ".error out", ".values", ".names", ".duplicate waveform",
            ".error in", ".waveform"
        };

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Maps a terminal to its suffix by its position in the node's terminal list; for
            // example, in all-attributes mode the terminal at index 2 is names and yields
            // '.names'. A terminal that is not on this node gives index -1, and that or an index
            // past the table's end raises ArgumentException.
            var terminalIndex = Terminals.IndexOf(terminal);
            if (terminalIndex < 0 || terminalIndex >= TerminalHelpIdSuffixes.Count)
            {
                throw new ArgumentException("Invalid terminal passed to node " + SpecificKind);
            }
            return TerminalHelpIdSuffixes[terminalIndex];
        }

        public override string TerminalSpecificKind(Terminal terminal)
        {
            // The result ends in the kind name plus the suffix; for example, the found terminal on
            // a digital waveform ends in 'GetDigitalWaveformAttribute.found'.
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        public bool GetAllAttributes
        {
            get
            {
                return _getAllAttributes;
            }
            set
            {
                bool oldValue = _getAllAttributes;
                _getAllAttributes = value;

                // Only a real change rebuilds the terminals, because SetNodeTerminals expects the
                // list to be in the other mode's layout; the undo item below is enlisted either
                // way.
                if(oldValue != _getAllAttributes)
                {
                    // Do it now while we still have this element's transaction recruiter
                    SetNodeTerminals();
                }

                TransactionRecruiter.EnlistPropertyItem(this, nameof(GetAllAttributes), oldValue, _getAllAttributes,
                    (v, _) => _getAllAttributes = v);
            }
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

        private void SetNodeTerminals()
        {
            // Remove output value and found terminals
            _terminals.RemoveAt(2);
            // Removing index 2 before index 1 keeps index 1 pointing at the first of the pair;
            // these two slots hold value and found in single mode, or values and names in
            // all-attributes mode.
            _terminals.RemoveAt(1);

            if (_getAllAttributes)
            {
                // Remove default value and name terminals
                _terminals.RemoveAt(_terminals.Count - 3);
                // Count is re-read after each removal. From single mode, the list is error out,
                // duplicate waveform, error in, default value, name, waveform (count 6), so
                // Count-3 removes default value. Count-2 on the five that remain then removes
                // name, leaving four terminals.
                _terminals.RemoveAt(_terminals.Count - 2);

                // This gives error out, values, names, duplicate waveform, error in, waveform,
                // which matches the six all-attributes help suffixes.
                _terminals.Insert(1 /* after error out */, new NodeTerminal(Direction.Output, PFTypes.VariantArray1D, "values"));
                _terminals.Insert(2, new NodeTerminal(Direction.Output, PFTypes.StringArray1D, "names"));
                SetIconViewGeometryForAllAttributes();
            }
            else
            {
                _terminals.Insert(1 /* after error out */, new NodeTerminal(Direction.Output, PFTypes.Variant, "value"));
                _terminals.Insert(2, new NodeTerminal(Direction.Output, PFTypes.Boolean, "found"));
                // From the four-terminal core, inserting at 5 and then 6 restores error out,
                // value, found, duplicate waveform, error in, default value, name, waveform, which
                // matches the default help suffixes.
                _terminals.Insert(5 /* after error in (no error) */, new NodeTerminal(Direction.Input, PFTypes.Variant, "default value"));
                _terminals.Insert(6, new NodeTerminal(Direction.Input, PFTypes.String, "name"));

                SetIconViewGeometry();
            }
        }

        private void SetIconViewGeometryForAllAttributes()
        {
            // Uses the same 40-by-40 box and output rows as single mode; the two remaining inputs
            // take the outer rows, with error in at y 35 and waveform at y 5 opposite duplicate
            // waveform.
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            //Outputs
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            nodeTerminals[1].Hotspot = new SMPoint(40, 25);
            nodeTerminals[2].Hotspot = new SMPoint(40, 15);
            nodeTerminals[3].Hotspot = new SMPoint(40, 5);

            //Inputs
            nodeTerminals[4].Hotspot = new SMPoint(0, 35);
            nodeTerminals[5].Hotspot = new SMPoint(0, 5);
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Virtual-instrument visitors get the specific visit, with the base traversal run
            // before or after it according to BaseCalling; if BaseCalling is neither, only the
            // specific visit runs. Other visitors see only the base traversal.
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                    base.AcceptVisitor(visitor);
                viVisitor.VisitGetWaveformAttribute(this);
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.After)
                    base.AcceptVisitor(visitor);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
    }
}
