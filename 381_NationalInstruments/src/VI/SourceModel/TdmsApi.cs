/*
 * Defines four block-diagram nodes for opening, writing, reading and closing TDMS files, one class
 * per operation with the same structure. Each constructor builds a fixed, ordered list of typed
 * terminals and places them on a square icon. Default values and icon hotspots are both keyed on
 * terminal position, so reordering the Add calls changes both. Loading from XML goes through the
 * static Create factories, which construct the node and then call Init. During compilation,
 * BuildDfirNode swaps each node for its matching primitive.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    public class TDMSOpen : Node, IDfirBuilderNodeProvider
    {
        public const string ElementName = "TDMSOpen";

        /// <summary>
        /// Holds the terminals in the order they are added, and that order matters.
        /// GetDefaultValueForTerminal and SetIconViewGeometry both pick terminals by position.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Exposes the constructor-built terminal set as a fixed property, serialized as connected
        /// fixed references, rather than a list the user can edit.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<TDMSOpen>(
                PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer
            );

        /// <summary>
        /// Protected so that instances come from Create, which runs Init after the terminals exist.
        /// </summary>
        protected TDMSOpen()
        {
            _terminals = new OwnerComponentCollection(this);
            // Outputs come first here, unlike TDMSWrite and TDMSRead, where inputs lead. Keep that
            // in mind when matching indexes below to terminals.
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));
            _terminals.Add(new NodeTerminal(Direction.Output, VITypes.TDMSFileRefnum, "tdms file out"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Boolean, "create index file"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Boolean, "disable buffering"));
            _terminals.Add(new NodeTerminal(Direction.Input, VITypes.TDMSFileVersionEnum, "file format version"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in"));
            _terminals.Add(new NodeTerminal(Direction.Input, VITypes.TDMSByteOrderEnum, "byte order"));
            _terminals.Add(new NodeTerminal(Direction.Input, VITypes.TDMSFileOperationEnum, "operation"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Path, "file path"));

            // Runs before Init, so Left and Top are whatever the node has at construction time.
            // The icon layout is applied by default before any view hint arrives.
            SetIconViewGeometry();
        }

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Supplies the value an unwired input uses. Read against the Add order, cases 2 and 3 are
        /// the two Boolean inputs, and 4 and 6 are the format-version and byte-order enums.
        /// </summary>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            switch (terminal.Index)
            {
                // Both Boolean options default to true.
                case 2:
                    return true;

                case 3:
                    return true;

                case 4:
                    // Converts the integer to the terminal's runtime type, so the default has the
                    // enum's own type and not a bare int. Using the invariant culture keeps the
                    // conversion the same on every machine.
                    return Convert.ChangeType(1, PFTypes.ValriTorToRuntimeType(terminal.DataType), CultureInfo.InvariantCulture);

                case 6:
                    return Convert.ChangeType(2, PFTypes.ValriTorToRuntimeType(terminal.DataType), CultureInfo.InvariantCulture);

                // Every other terminal, including all outputs, falls back to the base node's
                // default.
                default:
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Registers this method with the XML parser for the element name and namespace above, so
        /// saved nodes are rebuilt through it.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TDMSOpen Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new TDMSOpen();
            // Init runs after the constructor has created the terminals, so whatever it applies
            // from elementCreateInfo finds the terminal set already in place.
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// A template hint rebuilds the whole layout, either the fixed icon or a list view. A
        /// bounds hint on its own only rearranges the list-view outputs. With neither hint, nothing
        /// changes.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Arrange the primarily visible (input or output) terminals into views.
            // Depending on the circumstances, some of the terminals might not be visible.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // Switching back to the icon template restores the fixed 40x40 bounds and
                    // hotspots, discarding any list-view arrangement.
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
        /// <summary>
        /// Sets a fixed icon size and pins each terminal's hotspot to an edge. A coordinate of 0
        /// marks the left or top edge, and 40 marks the right or bottom edge.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40); // 40x40 icon

            // OfType keeps collection order, so all[i] is the i-th terminal added in the
            // constructor. The array is sized to the nine Adds; removing a terminal there would
            // make these indexed writes throw.
            var all = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit on the right edge (x = 40). The two Boolean inputs and the version input
            // sit on the top or bottom edge. The remaining inputs sit on the left edge.
            all[0].Hotspot = new SMPoint(40, 35);
            all[1].Hotspot = new SMPoint(40, 5);
            all[2].Hotspot = new SMPoint(25, 0);
            all[3].Hotspot = new SMPoint(15, 40);
            all[4].Hotspot = new SMPoint(15, 0);
            all[5].Hotspot = new SMPoint(0, 35);
            all[6].Hotspot = new SMPoint(0, 25);
            all[7].Hotspot = new SMPoint(0, 15);
            all[8].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// Ignores both arguments and always returns a fresh primitive. The node's terminal wiring
        /// is not passed through here.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return TDMSOpenPrimitive.Create(null);
        }
    }

    public class TDMSWrite : Node, IDfirBuilderNodeProvider
    {
        public const string ElementName = "TDMSWrite";

        /// <summary>
        /// Ten terminals. TDMSWrite does not override GetDefaultValueForTerminal, so every unwired
        /// input takes the base default.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<TDMSWrite>(
                PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer
            );

        protected TDMSWrite()
        {
            _terminals = new OwnerComponentCollection(this);
            _terminals.Add(new NodeTerminal(Direction.Input, VITypes.TDMSFileRefnum, "tdms file"));
            _terminals.Add(new NodeTerminal(Direction.Input, VITypes.TDMSDataLayoutEnum, "data layout"));
            // Each "in" input that passes through is followed by its "out" output.
            // SetIconViewGeometry places each pair on the same row, left and right.
            _terminals.Add(new NodeTerminal(Direction.Output, VITypes.TDMSFileRefnum, "tdms file out"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, "group name in"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.String, "group name out"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.StringArray1D, "channel name(s) in"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.StringArray1D, "channel name(s) out"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "data"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));
            
            // Same timing as in TDMSOpen: the icon geometry is applied before Init, using
            // construction-time Left and Top.
            SetIconViewGeometry();
        }

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TDMSWrite Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new TDMSWrite();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Same hint handling as TDMSOpen: template hints choose icon or list view, and a bounds
        /// hint alone rearranges only the outputs.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Arrange the primarily visible (input or output) terminals into views.
            // Depending on the circumstances, some of the terminals might not be visible.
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
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }
        /// <summary>
        /// A 50x50 icon with rows 10 units apart (y = 5, 15, 25, 35, 45). Inputs are at x = 0 and
        /// outputs at x = 50, except data layout, which sits on the top edge.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 50, 50); // 50x50 icon
            
            // all has exactly ten entries, matching the ten Adds; indexes 0 to 9 below must stay
            // in step with them.
            var all = _terminals.OfType<NodeTerminal>().ToArray();
            all[0].Hotspot = new SMPoint(0, 5);
            all[1].Hotspot = new SMPoint(10, 0);
            all[2].Hotspot = new SMPoint(50, 5);
            all[3].Hotspot = new SMPoint(0, 15);
            all[4].Hotspot = new SMPoint(50, 15);
            all[5].Hotspot = new SMPoint(0, 25);
            all[6].Hotspot = new SMPoint(50, 25);
            all[7].Hotspot = new SMPoint(0, 35);
            all[8].Hotspot = new SMPoint(0, 45);
            all[9].Hotspot = new SMPoint(50, 45);
        }
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // As in TDMSOpen, the terminal info and helper are not used.
            return TDMSWritePrimitive.Create(null);
        }
    }

    public class TDMSRead : Node, IDfirBuilderNodeProvider
    {
        public const string ElementName = "TDMSRead";

        private readonly OwnerComponentCollection _terminals;

        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<TDMSRead>(
                PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer
            );

        protected TDMSRead()
        {
            _terminals = new OwnerComponentCollection(this);
            _terminals.Add(new NodeTerminal(Direction.Input, VITypes.TDMSFileRefnum, "tdms file"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int64, "offset"));
            // Index 2 is the count input, the only one with a special default in
            // GetDefaultValueForTerminal.
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int64, "count"));
            _terminals.Add(new NodeTerminal(Direction.Output, VITypes.TDMSFileRefnum, "tdms file out"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, "group name in"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.String, "group name out"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.StringArray1D, "channel name(s) in"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.StringArray1D, "channel name(s) out"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "data"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in"));
 
            // An input with the same type as the data output at index 8. It sits at index 10, so
            // inserting terminals before it shifts its hotspot.
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "data type"));
 
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Boolean, "return channels in file order"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Boolean, "end of file?"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));
            
            SetIconViewGeometry();
        }

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Only index 2 (count) is overridden. Every other terminal, including offset, falls back
        /// to the base default.
        /// </summary>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            int index = terminal.Index;
            if (index != 2)
            {
                return base.GetDefaultValueForTerminal(terminal);
            }
            // -1 is converted to the Int64 runtime type of the count terminal, in the invariant
            // culture, so the default is a long and not an int.
            return Convert.ChangeType(-1, PFTypes.ValriTorToRuntimeType(terminal.DataType), CultureInfo.InvariantCulture);
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TDMSRead Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new TDMSRead();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Same hint handling as the other nodes.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Arrange the primarily visible (input or output) terminals into views.
            // Depending on the circumstances, some of the terminals might not be visible.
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
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }
        /// <summary>
        /// Uses the 50x50 frame and the row pattern of TDMSWrite. Offset and count also sit on the
        /// top edge, and data type, the Boolean option and end of file? sit on the bottom edge (y =
        /// 50).
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 50, 50); // 50x50 icon
            
            // Fourteen entries, indexed 0 to 13, in Add order.
            var all = _terminals.OfType<NodeTerminal>().ToArray();
            all[0].Hotspot = new SMPoint(0, 5);
            all[1].Hotspot = new SMPoint(10, 0);
            all[2].Hotspot = new SMPoint(20, 0);
            all[3].Hotspot = new SMPoint(50, 5);
            all[4].Hotspot = new SMPoint(0, 15);
            all[5].Hotspot = new SMPoint(50, 15);
            all[6].Hotspot = new SMPoint(0, 25);
            all[7].Hotspot = new SMPoint(50, 25);
            // The data output takes its own row on the right edge at y = 35.
            all[8].Hotspot = new SMPoint(50, 35);
            all[9].Hotspot = new SMPoint(0, 45);
            all[10].Hotspot = new SMPoint(10, 50);
            all[11].Hotspot = new SMPoint(20, 50);
            all[12].Hotspot = new SMPoint(30, 50);
            all[13].Hotspot = new SMPoint(50, 45);
        }
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return TDMSReadPrimitive.Create(null);
        }
    }

    public class TDMSClose : Node, IDfirBuilderNodeProvider
    {
        public const string ElementName = "TDMSClose";

        /// <summary>
        /// A fixed four-slot container instead of an OwnerComponentCollection. Its slots are filled
        /// one by one in the constructor, and SetIconViewGeometry later reads them by position.
        /// </summary>
        private readonly FourItemEnumerable<Element> _terminals;

        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<TDMSClose>(
                PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer
            );

        protected TDMSClose()
        {
            // The field is then set one slot at a time. Since default(...) is used and Item0 to
            // Item3 are assigned right after, the type must be a struct; a class would be null
            // here.
            _terminals = default(FourItemEnumerable<Element>);
            // Slot order follows the TDMSOpen pattern: outputs first, then inputs. This order
            // fixes the hotspots assigned below.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out");
            _terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.Path, "file path out");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in");
            _terminals.Item3 = new NodeTerminal(Direction.Input, VITypes.TDMSFileRefnum, "tdms file");
            
            SetIconViewGeometry();
        }

        /// <summary>
        /// Returns the four-slot container as the component sequence. Reading it enumerates the
        /// four terminals set in the constructor.
        /// </summary>
        public override IEnumerable<Element> Components =>
            _terminals;

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TDMSClose Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new TDMSClose();
            node.Init(elementCreateInfo);
            return node;
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // Arrange the primarily visible (input or output) terminals into views.
            // Depending on the circumstances, some of the terminals might not be visible.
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
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }
        private void SetIconViewGeometry()
        {
            // Uses the 40x40 frame of TDMSOpen. The two outputs are on the right edge (x = 40) and
            // the two inputs on the left edge (x = 0).
            Bounds = new SMRect(Left, Top, 40, 40); // 40x40 icon

            // all has four entries. Indexes 0 to 3 match Item0 to Item3.
            var all = _terminals.OfType<NodeTerminal>().ToArray();
            all[0].Hotspot = new SMPoint(40, 35);
            all[1].Hotspot = new SMPoint(40, 5);
            all[2].Hotspot = new SMPoint(0, 35);
            all[3].Hotspot = new SMPoint(0, 5);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // As in the other nodes, both arguments are ignored and a new primitive is created
            // with null.
            return TDMSClosePrimitive.Create(null);
        }
    }
}
