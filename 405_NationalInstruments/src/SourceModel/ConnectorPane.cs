using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it; 309's function and type definitions and data items, 212, 259, 295, 351 and 381
    // name it in this namespace, the PlatformFramework XML namespace): the connector pane of a function, the
    // terminals a caller wires to, each of which may be connected to one of the function's parameters.

    /// <summary>
    /// The connector pane of a function: a rectangle with terminals on its sides, each connected to a parameter or free.
    /// </summary>
    public class ConnectorPane : Content
    {
        /// <summary>The XML element name.</summary>
        public const string ElementName = "ConnectorPane";

        /// <summary>The width and height of the default pane.</summary>
        public const float DefaultSize = 40;

        /// <summary>The width of the pane.</summary>
        public static readonly PropertySymbol WidthPropertySymbol = ExposeStaticProperty<ConnectorPane>(
            nameof(Width), pane => pane.Width, (pane, value) => pane.Width = (float)value, PropertySerializers.FloatSerializer, DefaultSize, PropertySymbolAttributes.None);

        /// <summary>The height of the pane.</summary>
        public static readonly PropertySymbol HeightPropertySymbol = ExposeStaticProperty<ConnectorPane>(
            nameof(Height), pane => pane.Height, (pane, value) => pane.Height = (float)value, PropertySerializers.FloatSerializer, DefaultSize, PropertySymbolAttributes.None);

        /// <summary>The width of the pane's list view (the terminals' <see cref="ConnectorPaneTerminal.ListViewHotspot"/> place them in it).</summary>
        public static readonly PropertySymbol ListViewWidthPropertySymbol = ExposeStaticProperty<ConnectorPane>(
            nameof(ListViewWidth), pane => pane.ListViewWidth, (pane, value) => pane.ListViewWidth = (float)value, PropertySerializers.FloatSerializer, DefaultSize, PropertySymbolAttributes.None);

        /// <summary>The height of the pane's list view.</summary>
        public static readonly PropertySymbol ListViewHeightPropertySymbol = ExposeStaticProperty<ConnectorPane>(
            nameof(ListViewHeight), pane => pane.ListViewHeight, (pane, value) => pane.ListViewHeight = (float)value, PropertySerializers.FloatSerializer, DefaultSize, PropertySymbolAttributes.None);

        private OwnerComponentCollection _components;
        private float _width = DefaultSize;
        private float _height = DefaultSize;
        private float _listViewWidth = DefaultSize;
        private float _listViewHeight = DefaultSize;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        /// Creates a pane read from a file (its terminals come as components).
        /// </summary>
        /// <param name="info">How the element is created.</param>
        /// <returns>The pane.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static ConnectorPane Create(IElementCreateInfo info)
        {
            var pane = new ConnectorPane();
            pane.Initialize(info);
            return pane;
        }

        /// <summary>
        /// Creates the pane of a new function: a square with four terminals on the left and on the right side and two
        /// on the top and on the bottom, all free.
        /// </summary>
        /// <param name="info">How the element is created.</param>
        /// <returns>The pane.</returns>
        public static ConnectorPane CreateDefault(IElementCreateInfo info)
        {
            var pane = Create(info);
            foreach (var side in new[] { TerminalSide.Left, TerminalSide.Right, TerminalSide.Top, TerminalSide.Bottom })
            {
                int count = side == TerminalSide.Left || side == TerminalSide.Right ? 4 : 2;
                for (int i = 0; i < count; ++i)
                {
                    pane.AddTerminal(side);
                }
            }
            return pane;
        }

        /// <summary>Gets or sets the width of the pane.</summary>
        public float Width
        {
            get => _width;
            set
            {
                var oldValue = _width;
                if (oldValue != value)
                {
                    _width = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Width), oldValue, value, (v, _) => _width = v);
                }
            }
        }

        /// <summary>Gets or sets the height of the pane.</summary>
        public float Height
        {
            get => _height;
            set
            {
                var oldValue = _height;
                if (oldValue != value)
                {
                    _height = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Height), oldValue, value, (v, _) => _height = v);
                }
            }
        }

        /// <summary>Gets or sets the width of the pane's list view.</summary>
        public float ListViewWidth
        {
            get => _listViewWidth;
            set
            {
                var oldValue = _listViewWidth;
                if (oldValue != value)
                {
                    _listViewWidth = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ListViewWidth), oldValue, value, (v, _) => _listViewWidth = v);
                }
            }
        }

        /// <summary>Gets or sets the height of the pane's list view.</summary>
        public float ListViewHeight
        {
            get => _listViewHeight;
            set
            {
                var oldValue = _listViewHeight;
                if (oldValue != value)
                {
                    _listViewHeight = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ListViewHeight), oldValue, value, (v, _) => _listViewHeight = v);
                }
            }
        }

        /// <summary>Gets the terminals of the pane.</summary>
        public IEnumerable<ConnectorPaneTerminal> Terminals => Components.OfType<ConnectorPaneTerminal>();

        /// <summary>Gets the terminals connected to a parameter.</summary>
        public IEnumerable<ConnectorPaneTerminal> ConnectedTerminals => Terminals.Where(terminal => terminal.IsConnected);

        /// <summary>
        /// Finds the terminal connected to a parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The terminal, or null when the parameter is not on the pane.</returns>
        public ConnectorPaneTerminal FindTerminalForParameter(IDiagramParameter parameter)
        {
            return parameter == null ? null : Terminals.FirstOrDefault(terminal => terminal.Parameter == parameter);
        }

        /// <summary>
        /// Puts a parameter on the pane; a parameter with no direction yet becomes an input.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The terminal connected to it.</returns>
        public ConnectorPaneTerminal AddParameter(IDiagramParameter parameter)
        {
            return AddParameter(parameter, parameter.CallDirection == ParameterCallDirection.None ? ParameterCallDirection.Input : parameter.CallDirection);
        }

        /// <summary>
        /// Puts a parameter on the pane with a direction, or changes the direction of one already on it. A new
        /// parameter takes the first free terminal of its side (inputs left, outputs right), else any free terminal,
        /// else a new terminal on its side.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="direction">Its direction.</param>
        /// <returns>The terminal connected to it.</returns>
        public ConnectorPaneTerminal AddParameter(IDiagramParameter parameter, ParameterCallDirection direction)
        {
            var terminal = FindTerminalForParameter(parameter);
            if (terminal == null)
            {
                var side = direction == ParameterCallDirection.Output ? TerminalSide.Right : TerminalSide.Left;
                var free = Terminals.Where(t => !t.IsConnected).ToList();
                terminal = free.Where(t => t.GetSideIndex().Side == side).OrderBy(t => t.GetSideIndex().Index).FirstOrDefault()
                    ?? free.FirstOrDefault();
                if (terminal == null)
                {
                    terminal = AddTerminal(side);
                }
                terminal.Parameter = parameter;
            }
            parameter.CallDirection = direction;
            return terminal;
        }

        /// <summary>
        /// Takes a parameter off the pane: its terminal becomes free and the parameter has no direction.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>Whether the parameter was on the pane.</returns>
        public bool RemoveParameter(IDiagramParameter parameter)
        {
            var terminal = FindTerminalForParameter(parameter);
            if (terminal == null)
            {
                return false;
            }
            terminal.Parameter = null;
            parameter.CallDirection = ParameterCallDirection.None;
            return true;
        }

        /// <summary>Gets the pane's terminals on a side, in their order along it (295's entry points lay out their parameters so).</summary>
        /// <param name="side">The side.</param>
        /// <returns>The terminals.</returns>
        public IEnumerable<ConnectorPaneTerminal> GetTerminalsForSide(TerminalSide side)
        {
            return Terminals.Where(t => t.GetSideIndex().Side == side).OrderBy(t => t.GetSideIndex().Index).ToList();
        }

        /// <summary>
        /// Puts a terminal into the pane's list view: in the column of its side (left and top terminals in the first, right and
        /// bottom ones in the second), in the row after the last terminal of that column.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        public void AddToListView(ConnectorPaneTerminal terminal)
        {
            var side = terminal.GetSideIndex().Side;
            int column = side == TerminalSide.Left || side == TerminalSide.Top ? 0 : 1;
            var others = Terminals.Where(t => t != terminal && (int)t.ListViewHotspot.X == column).ToList();
            int row = others.Count == 0 ? 0 : others.Max(t => (int)t.ListViewHotspot.Y) + 1;
            terminal.ListViewHotspot = new SMPoint(column, row);
        }

        /// <summary>
        /// Adds a free terminal at the end of a side; the terminals of that side are spread evenly along it again, in
        /// their order. In the list view, left and top terminals stand in the first column, right and bottom ones in
        /// the second, each in the next row.
        /// </summary>
        /// <param name="side">The side.</param>
        /// <returns>The terminal.</returns>
        public ConnectorPaneTerminal AddTerminal(TerminalSide side)
        {
            var sideTerminals = Terminals.Where(t => t.GetSideIndex().Side == side).OrderBy(t => t.GetSideIndex().Index).ToList();
            int column = side == TerminalSide.Left || side == TerminalSide.Top ? 0 : 1;
            int row = Terminals.Count(t => (int)t.ListViewHotspot.X == column);
            var terminal = new ConnectorPaneTerminal();
            AddComponent(terminal);
            sideTerminals.Add(terminal);
            var length = side == TerminalSide.Left || side == TerminalSide.Right ? Height : Width;
            for (int i = 0; i < sideTerminals.Count; ++i)
            {
                var along = length * (2 * i + 1) / (2 * sideTerminals.Count);
                switch (side)
                {
                    case TerminalSide.Left: sideTerminals[i].Hotspot = new SMPoint(0, along); break;
                    case TerminalSide.Right: sideTerminals[i].Hotspot = new SMPoint(Width, along); break;
                    case TerminalSide.Top: sideTerminals[i].Hotspot = new SMPoint(along, 0); break;
                    default: sideTerminals[i].Hotspot = new SMPoint(along, Height); break;
                }
            }
            terminal.ListViewHotspot = new SMPoint(column, row);
            return terminal;
        }
    }

    /// <summary>
    /// A terminal of a <see cref="ConnectorPane"/>: where it sits on the pane and in its list view, and the parameter
    /// connected to it, if any.
    /// </summary>
    public class ConnectorPaneTerminal : Content
    {
        /// <summary>The XML element name.</summary>
        public const string ElementName = "ConnectorPaneTerminal";

        /// <summary>The terminal's point on the pane.</summary>
        public static readonly PropertySymbol HotspotPropertySymbol = ExposeStaticProperty<ConnectorPaneTerminal>(
            nameof(Hotspot), terminal => terminal.Hotspot, (terminal, value) => terminal.Hotspot = (SMPoint)value, PropertySerializers.SMPointSerializer, default(SMPoint), PropertySymbolAttributes.None);

        /// <summary>The terminal's place in the pane's list view (column, row).</summary>
        public static readonly PropertySymbol ListViewHotspotPropertySymbol = ExposeStaticProperty<ConnectorPaneTerminal>(
            nameof(ListViewHotspot), terminal => terminal.ListViewHotspot, (terminal, value) => terminal.ListViewHotspot = (SMPoint)value, PropertySerializers.SMPointSerializer, default(SMPoint), PropertySymbolAttributes.None);

        /// <summary>The connected parameter, written as the identifier of its element.</summary>
        public static readonly PropertySymbol ParameterSymbol = ExposeStaticProperty<ConnectorPaneTerminal>(
            nameof(Parameter), terminal => (terminal.Parameter?.Element as Content)?.Identifier ?? default(ContentId), (terminal, value) => terminal._parameterId = (ContentId)value,
            PropertySerializers.IdentifierSerializer, default(ContentId), PropertySymbolAttributes.None);

        private SMPoint _hotspot;
        private SMPoint _listViewHotspot;
        private IDiagramParameter _parameter;
        private ContentId _parameterId;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>
        /// Creates a terminal read from a file.
        /// </summary>
        /// <param name="info">How the element is created.</param>
        /// <returns>The terminal.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static ConnectorPaneTerminal Create(IElementCreateInfo info)
        {
            var terminal = new ConnectorPaneTerminal();
            terminal.Initialize(info);
            return terminal;
        }

        /// <summary>Gets or sets the terminal's point on the pane.</summary>
        public SMPoint Hotspot
        {
            get => _hotspot;
            set
            {
                var oldValue = _hotspot;
                if (!oldValue.Equals(value))
                {
                    _hotspot = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Hotspot), oldValue, value, (v, _) => _hotspot = v);
                }
            }
        }

        /// <summary>Gets or sets the terminal's place in the list view (X: column, Y: row).</summary>
        public SMPoint ListViewHotspot
        {
            get => _listViewHotspot;
            set
            {
                var oldValue = _listViewHotspot;
                if (!oldValue.Equals(value))
                {
                    _listViewHotspot = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ListViewHotspot), oldValue, value, (v, _) => _listViewHotspot = v);
                }
            }
        }

        /// <summary>
        /// Gets or sets the connected parameter. One read from a file is found by its identifier once the tree holds it.
        /// </summary>
        public IDiagramParameter Parameter
        {
            get
            {
                if (_parameter == null && !_parameterId.IsDefault()
                    && TransactionRecruiter.IdentifierDictionary != null
                    && TransactionRecruiter.IdentifierDictionary.TryGetValue(_parameterId, out var content))
                {
                    _parameter = content as IDiagramParameter;
                }
                return _parameter;
            }
            set
            {
                var oldValue = Parameter;
                if (oldValue != value)
                {
                    _parameter = value;
                    _parameterId = default(ContentId);
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Parameter), oldValue, value, (v, _) => _parameter = v);
                }
            }
        }

        /// <summary>Gets whether a parameter is connected to the terminal.</summary>
        public bool IsConnected => Parameter != null;

        /// <summary>Gets the side of the pane the terminal's hotspot lies on (<see cref="GetSideIndex"/>'s side; Unknown off any pane).</summary>
        public TerminalSide Side => GetSideIndex().Side;

        /// <summary>
        /// Gets the side of the pane the terminal's hotspot lies on and its place on that side (counted from the top
        /// or the left).
        /// </summary>
        /// <returns>The side and index, or <see cref="SideIndex.Unknown"/> for a terminal off any pane.</returns>
        public SideIndex GetSideIndex()
        {
            var pane = Owner as ConnectorPane;
            if (pane == null)
            {
                return SideIndex.Unknown;
            }
            var side = SideOf(this, pane);
            var horizontal = side == TerminalSide.Top || side == TerminalSide.Bottom;
            var index = pane.Terminals.Count(other => other != this && SideOf(other, pane) == side
                && (horizontal ? other.Hotspot.X < Hotspot.X : other.Hotspot.Y < Hotspot.Y));
            return new SideIndex(side, index);
        }

        private static TerminalSide SideOf(ConnectorPaneTerminal terminal, ConnectorPane pane)
        {
            var point = terminal.Hotspot;
            if (point.X <= 0)
            {
                return TerminalSide.Left;
            }
            if (point.X >= pane.Width)
            {
                return TerminalSide.Right;
            }
            return point.Y <= 0 ? TerminalSide.Top : TerminalSide.Bottom;
        }
    }
}
