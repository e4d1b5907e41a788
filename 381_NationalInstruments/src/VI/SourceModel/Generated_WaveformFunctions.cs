/*
 * Defines eight diagram nodes that each take a double-precision analog waveform input and produce
 * an analog waveform of another element type; each node is registered under its own overload
 * identifier by its attribute. Every class keeps its two terminals in a fixed pair, output first
 * and input second, and exposes that pair as its components. A node is built by its static Create
 * method, which the parser factory attribute binds to the element name, and Init runs on it before
 * it is returned. View updates go through EnsureView, which chooses between the icon geometry and
 * a list arrangement based on the hints. Compilation goes through BuildDfirNode, which returns the
 * plugin node for the matching conversion.
 */
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using NationalInstruments.VI.Dfir;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Binds this node to the overload identifier for unsigned 16-bit integer conversion; across
    /// all eight nodes here the input is a double analog waveform, and only the output type
    /// differs.
    /// </summary>
    [ExportOverloadInformation("NI:ToUnsignedWordInteger")]
    public class WaveformToUnsignedWordInteger : WaveformOverloadNode
    {
        /// <summary>
        /// Shared by XmlElementName and the parser factory attribute, so changing it changes both
        /// the name written out and the name matched when reading back.
        /// </summary>
        public const string ElementName = "WaveformToUnsignedWordInteger";
        /// <summary>
        /// Holds exactly two terminals, Item0 the output and Item1 the input; SetIconViewGeometry
        /// depends on that order when it indexes them.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Protected, so instances come from Create, which also runs Init; _terminals must be
        /// assigned before SetIconViewGeometry runs, because that method reads the terminals and
        /// would fail on a null field.
        /// </summary>
        protected WaveformToUnsignedWordInteger()
        {
            _terminals = new TwoItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.UInt16AnalogWaveform, "unsigned 16bit integer"),
                Item1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "number")
            };
            // Gives a new node its icon size and hotspots straight away, before any view hint
            // arrives.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The field is read-only and never replaced, so the node reports the same two terminal
        /// objects for its whole life.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// The persisted element name keeps the Waveform prefix, while RootElementName below is a
        /// separate string without it.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        protected override string RootElementName => "ToUnsignedWordInteger";

        /// <summary>
        /// The attribute pairs ElementName and the namespace with this method, so parsing that
        /// element creates a node here and runs Init on it before handing it back.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformToUnsignedWordInteger Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformToUnsignedWordInteger waveformToUnsignedWordInteger = new WaveformToUnsignedWordInteger();
            waveformToUnsignedWordInteger.Init(elementCreateInfo);
            return waveformToUnsignedWordInteger;
        }

        /// <summary>
        /// A template hint takes priority over a bounds hint. Switching to Icon reapplies the fixed
        /// 30 by 10 geometry, any other template lays out the full list view, and the method
        /// returns without looking at bounds. With only a bounds hint, just the outputs are
        /// rearranged, and with neither hint nothing changes.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
                // Returning here stops a hint that carries both template and bounds from also
                // running ArrangeListViewOutputs.
                return;
            }
            if (!hints.HasBoundsHint())
            {
                return;
            }
            ArrangeListViewOutputs();
        }

        /// <summary>
        /// Keeps the node's current left and top but resets its size to 30 wide by 10 high. It then
        /// puts the output hotspot at x 30, the right edge, and the input hotspot at x 3. Both
        /// hotspots sit at y 5, the vertical middle of the 10-unit height.
        /// </summary>
        private void SetIconViewGeometry()
        {
            base.Bounds = new SMRect(base.Left, base.Top, 30f, 10f);
            // OfType keeps enumeration order, so index 0 is the output and index 1 the input as
            // long as the pair yields Item0 first; both items are NodeTerminal, so the array has
            // two entries.
            NodeTerminal[] array = _terminals.OfType<NodeTerminal>().ToArray();
            array[0].Hotspot = new SMPoint(30f, 5f);
            array[1].Hotspot = new SMPoint(3f, 5f);
        }

        /// <summary>
        /// Both arguments are ignored here, so the same plugin node is created from a null argument
        /// however the terminals are wired.
        /// </summary>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return WaveformToUnsignedWordIntegerPluginNode.Create(null);
        }
    }

    /// <summary>
    /// Same layout as the 16-bit node, registered for the unsigned 32-bit integer overload; only
    /// the output terminal's waveform type and the names differ.
    /// </summary>
    [ExportOverloadInformation("NI:ToUnsignedLongInteger")]
    public class WaveformToUnsignedLongInteger : WaveformOverloadNode
    {
        public const string ElementName = "WaveformToUnsignedLongInteger";
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Assigns the output terminal a UInt32 analog waveform; as in every node here, the
        /// terminals are built before the icon geometry reads them.
        /// </summary>
        protected WaveformToUnsignedLongInteger()
        {
            _terminals = new TwoItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.UInt32AnalogWaveform, "unsigned 32bit integer"),
                Item1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "number")
            };
            // Applied at construction, so a new node has its 30 by 10 bounds even if EnsureView is
            // never called.
            SetIconViewGeometry();
        }

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        protected override string RootElementName => "ToUnsignedLongInteger";

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformToUnsignedLongInteger Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformToUnsignedLongInteger waveformToUnsignedLongInteger = new WaveformToUnsignedLongInteger();
            waveformToUnsignedLongInteger.Init(elementCreateInfo);
            return waveformToUnsignedLongInteger;
        }

        /// <summary>
        /// Icon template reapplies fixed geometry, any other template arranges the whole list, and
        /// a bounds-only hint touches just the outputs.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
                return;
            }
            if (!hints.HasBoundsHint())
            {
                return;
            }
            ArrangeListViewOutputs();
        }

        private void SetIconViewGeometry()
        {
            // Only width and height are forced; Left and Top are read back from base so the node
            // stays where it was placed.
            base.Bounds = new SMRect(base.Left, base.Top, 30f, 10f);
            NodeTerminal[] array = _terminals.OfType<NodeTerminal>().ToArray();
            // The output hotspot at x 30 lies on the right edge of the 30-wide bounds, and the
            // input at x 3 lies just inside the left edge.
            array[0].Hotspot = new SMPoint(30f, 5f);
            array[1].Hotspot = new SMPoint(3f, 5f);
        }

        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Produces the 32-bit unsigned conversion plugin node without consulting terminalInfo
            // or helper.
            return WaveformToUnsignedLongIntegerPluginNode.Create(null);
        }
    }

    /// <summary>
    /// Registered for the single-precision float overload; the terminal pair and view handling
    /// match the integer nodes.
    /// </summary>
    [ExportOverloadInformation("NI:ToSinglePrecisionFloat")]
    public class WaveformToSinglePrecisionFloat : WaveformOverloadNode
    {
        public const string ElementName = "WaveformToSinglePrecisionFloat";
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Output is a Single analog waveform, fed from the same double waveform input as every
        /// other node in this set.
        /// </summary>
        protected WaveformToSinglePrecisionFloat()
        {
            _terminals = new TwoItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.SingleAnalogWaveform, "single precision float"),
                Item1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "number")
            };
            SetIconViewGeometry();
        }

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Distinct from the persisted element name above, which carries the Waveform prefix.
        /// </summary>
        protected override string RootElementName => "ToSinglePrecisionFloat";

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformToSinglePrecisionFloat Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformToSinglePrecisionFloat waveformToSinglePrecisionFloat = new WaveformToSinglePrecisionFloat();
            waveformToSinglePrecisionFloat.Init(elementCreateInfo);
            return waveformToSinglePrecisionFloat;
        }

        /// <summary>
        /// Template hints are handled first and end the method, so bounds handling runs only when
        /// no template hint is present.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
                return;
            }
            if (!hints.HasBoundsHint())
            {
                return;
            }
            ArrangeListViewOutputs();
        }

        private void SetIconViewGeometry()
        {
            // Resets the size to 30 by 10 at the current position, discarding any size a list
            // layout gave the node.
            base.Bounds = new SMRect(base.Left, base.Top, 30f, 10f);
            NodeTerminal[] array = _terminals.OfType<NodeTerminal>().ToArray();
            array[0].Hotspot = new SMPoint(30f, 5f);
            array[1].Hotspot = new SMPoint(3f, 5f);
        }

        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // terminalInfo and helper are not used; the plugin node is created from null every
            // time.
            return WaveformToSinglePrecisionFloatPluginNode.Create(null);
        }
    }

    /// <summary>
    /// Registered for the double-precision float overload; unlike the others, input and output
    /// share one waveform type.
    /// </summary>
    [ExportOverloadInformation("NI:ToDoublePrecisionFloat")]
    public class WaveformToDoublePrecisionFloat : WaveformOverloadNode
    {
        public const string ElementName = "WaveformToDoublePrecisionFloat";
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Both terminals use DoubleAnalogWaveform, so the output type is the same as the input
        /// type.
        /// </summary>
        protected WaveformToDoublePrecisionFloat()
        {
            _terminals = new TwoItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "double precision float"),
                Item1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "number")
            };
            SetIconViewGeometry();
        }

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        protected override string RootElementName => "ToDoublePrecisionFloat";

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformToDoublePrecisionFloat Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformToDoublePrecisionFloat waveformToDoublePrecisionFloat = new WaveformToDoublePrecisionFloat();
            waveformToDoublePrecisionFloat.Init(elementCreateInfo);
            return waveformToDoublePrecisionFloat;
        }

        /// <summary>
        /// Same hint order as the other nodes: template first, then bounds, otherwise no change.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
                return;
            }
            if (!hints.HasBoundsHint())
            {
                return;
            }
            ArrangeListViewOutputs();
        }

        private void SetIconViewGeometry()
        {
            base.Bounds = new SMRect(base.Left, base.Top, 30f, 10f);
            NodeTerminal[] array = _terminals.OfType<NodeTerminal>().ToArray();
            // With a height of 10, y 5 centres both hotspots vertically; the output sits on the
            // right edge at x 30.
            array[0].Hotspot = new SMPoint(30f, 5f);
            array[1].Hotspot = new SMPoint(3f, 5f);
        }

        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Returns the double-precision plugin node, ignoring both parameters.
            return WaveformToDoublePrecisionFloatPluginNode.Create(null);
        }
    }

    /// <summary>
    /// Registered for the 64-bit signed integer overload; output is an Int64 analog waveform.
    /// </summary>
    [ExportOverloadInformation("NI:ToQuadInteger")]
    public class WaveformToQuadInteger : WaveformOverloadNode
    {
        public const string ElementName = "WaveformToQuadInteger";
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Builds the Int64 output and double input before applying icon geometry, the same order
        /// each constructor here depends on.
        /// </summary>
        protected WaveformToQuadInteger()
        {
            _terminals = new TwoItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Int64AnalogWaveform, "64bit integer"),
                Item1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "number")
            };
            SetIconViewGeometry();
        }

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        protected override string RootElementName => "ToQuadInteger";

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformToQuadInteger Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformToQuadInteger waveformToQuadInteger = new WaveformToQuadInteger();
            // Init runs before the node is returned, so callers of Create always receive an
            // initialised node.
            waveformToQuadInteger.Init(elementCreateInfo);
            return waveformToQuadInteger;
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
                return;
            }
            if (!hints.HasBoundsHint())
            {
                return;
            }
            // Reached only when there is no template hint but there is a bounds hint; only the
            // output side is rearranged.
            ArrangeListViewOutputs();
        }

        private void SetIconViewGeometry()
        {
            base.Bounds = new SMRect(base.Left, base.Top, 30f, 10f);
            NodeTerminal[] array = _terminals.OfType<NodeTerminal>().ToArray();
            // Index 0 is the output terminal, given the Item0-then-Item1 order set in the
            // constructor.
            array[0].Hotspot = new SMPoint(30f, 5f);
            array[1].Hotspot = new SMPoint(3f, 5f);
        }

        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Ignores both parameters and creates the Int64 conversion plugin node from null.
            return WaveformToQuadIntegerPluginNode.Create(null);
        }
    }

    /// <summary>
    /// Registered for the unsigned 64-bit integer overload, with a UInt64 analog waveform output.
    /// </summary>
    [ExportOverloadInformation("NI:ToUnsignedQuadInteger")]
    public class WaveformToUnsignedQuadInteger : WaveformOverloadNode
    {
        public const string ElementName = "WaveformToUnsignedQuadInteger";
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Same two-terminal construction as the other nodes; only the output waveform type
        /// changes.
        /// </summary>
        protected WaveformToUnsignedQuadInteger()
        {
            _terminals = new TwoItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.UInt64AnalogWaveform, "unsigned 64bit integer"),
                Item1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "number")
            };
            SetIconViewGeometry();
        }

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        protected override string RootElementName => "ToUnsignedQuadInteger";

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformToUnsignedQuadInteger Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformToUnsignedQuadInteger waveformToUnsignedQuadInteger = new WaveformToUnsignedQuadInteger();
            // The parser factory attribute ties this method to ElementName, and Init prepares the
            // node from elementCreateInfo.
            waveformToUnsignedQuadInteger.Init(elementCreateInfo);
            return waveformToUnsignedQuadInteger;
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    // Any template other than Icon gets a full list-view arrangement rather than
                    // the fixed icon size.
                    ArrangeListView();
                }
                return;
            }
            if (!hints.HasBoundsHint())
            {
                return;
            }
            ArrangeListViewOutputs();
        }

        private void SetIconViewGeometry()
        {
            base.Bounds = new SMRect(base.Left, base.Top, 30f, 10f);
            NodeTerminal[] array = _terminals.OfType<NodeTerminal>().ToArray();
            array[0].Hotspot = new SMPoint(30f, 5f);
            // The input hotspot at x 3 matches the integer and real nodes, not the complex ones,
            // which use x 0.
            array[1].Hotspot = new SMPoint(3f, 5f);
        }

        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The UInt64 plugin node is created without regard to terminalInfo or helper.
            return WaveformToUnsignedQuadIntegerPluginNode.Create(null);
        }
    }

    /// <summary>
    /// Registered for the double-precision complex overload; output is a complex double analog
    /// waveform.
    /// </summary>
    [ExportOverloadInformation("NI:ToDoublePrecisionComplex")]
    public class WaveformToDoublePrecisionComplex : WaveformOverloadNode
    {
        public const string ElementName = "WaveformToDoublePrecisionComplex";
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// The terminal pair is ordered as in the other nodes, output first, so the icon geometry
        /// indexes it the same way.
        /// </summary>
        protected WaveformToDoublePrecisionComplex()
        {
            _terminals = new TwoItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.ComplexDoubleAnalogWaveform, "double precision complex"),
                Item1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "number")
            };
            SetIconViewGeometry();
        }

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        protected override string RootElementName => "ToDoublePrecisionComplex";

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformToDoublePrecisionComplex Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformToDoublePrecisionComplex waveformToDoublePrecisionComplex = new WaveformToDoublePrecisionComplex();
            waveformToDoublePrecisionComplex.Init(elementCreateInfo);
            return waveformToDoublePrecisionComplex;
        }

        /// <summary>
        /// Template hint first, returning early; bounds-only hints rearrange outputs; no hint
        /// leaves the view alone.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
                return;
            }
            if (!hints.HasBoundsHint())
            {
                return;
            }
            ArrangeListViewOutputs();
        }

        private void SetIconViewGeometry()
        {
            // Keeps the position and forces the 30 by 10 icon size, the same size as every node
            // here.
            base.Bounds = new SMRect(base.Left, base.Top, 30f, 10f);
            NodeTerminal[] array = _terminals.OfType<NodeTerminal>().ToArray();
            array[0].Hotspot = new SMPoint(30f, 5f);
            // Unlike the integer and real nodes, this one puts the input hotspot at x 0, on the
            // left edge, instead of x 3.
            array[1].Hotspot = new SMPoint(0f, 5f);
        }

        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the complex double plugin node from null, with both parameters unused.
            return WaveformToDoublePrecisionComplexPluginNode.Create(null);
        }
    }

    /// <summary>
    /// Registered for the single-precision complex overload; output is a complex single analog
    /// waveform.
    /// </summary>
    [ExportOverloadInformation("NI:ToSinglePrecisionComplex")]
    public class WaveformToSinglePrecisionComplex : WaveformOverloadNode
    {
        public const string ElementName = "WaveformToSinglePrecisionComplex";
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Output is ComplexSingleAnalogWaveform and input is the shared double analog waveform;
        /// assigning them first lets SetIconViewGeometry read both.
        /// </summary>
        protected WaveformToSinglePrecisionComplex()
        {
            _terminals = new TwoItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.ComplexSingleAnalogWaveform, "single precision complex"),
                Item1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "number")
            };
            SetIconViewGeometry();
        }

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        protected override string RootElementName => "ToSinglePrecisionComplex";

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformToSinglePrecisionComplex Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformToSinglePrecisionComplex waveformToSinglePrecisionComplex = new WaveformToSinglePrecisionComplex();
            waveformToSinglePrecisionComplex.Init(elementCreateInfo);
            return waveformToSinglePrecisionComplex;
        }

        /// <summary>
        /// Handles hints in the same order as the other nodes, so changing one node's handling
        /// makes it differ from the rest.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
                return;
            }
            if (!hints.HasBoundsHint())
            {
                return;
            }
            ArrangeListViewOutputs();
        }

        private void SetIconViewGeometry()
        {
            base.Bounds = new SMRect(base.Left, base.Top, 30f, 10f);
            NodeTerminal[] array = _terminals.OfType<NodeTerminal>().ToArray();
            array[0].Hotspot = new SMPoint(30f, 5f);
            // Matches the double-complex node, with the input hotspot at x 0 and the output at x
            // 30, both at y 5.
            array[1].Hotspot = new SMPoint(0f, 5f);
        }

        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Returns the complex single plugin node whatever terminalInfo and helper hold.
            return WaveformToSinglePrecisionComplexPluginNode.Create(null);
        }
    }
}
