/*
 * Defines a configurable node with a Double input, a complex fixed-point type input, a
 * configurable complex fixed-point output and a Boolean overflow output. The terminals are fields
 * rather than a list, and Components yields them fresh on each enumeration, so an output terminal
 * swapped in by the parser or the setter appears at once. Initialize passes every component to
 * OnComponentInserted after base initialization, and AddParsedComponent routes any parsed
 * ConfigurableTerminal into the output slot. The output's type is reported as configurable only
 * while nothing is wired to the type input.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using PropertySerializers =
    NationalInstruments.SourceModel.Persistence.PropertySerializers;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the ToComplexFixedPoint node.
    /// </summary>
    public class ToComplexFixedPoint : ConfigurableNode
    {
        private const string ElementName = "ToComplexFixedPoint";
        
        /// <summary>
        /// Gets the XML name that identifies the element when serialized.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ToComplexFixedPoint Create(IElementCreateInfo elementCreateInfo)
        {
            var toComplexFixedPoint = new ToComplexFixedPoint();
            toComplexFixedPoint.Initialize(elementCreateInfo);
            return toComplexFixedPoint;
        }

        /// <summary>
        /// Property for the ToComplexFixedPoint node terminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<ToComplexFixedPoint>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Field initializers run before the constructor body, so all four terminals exist by the
        /// time SetIconViewGeometry assigns their hotspots.
        /// </summary>
        private readonly NodeTerminal _number = new NodeTerminal (Direction.Input, SolvaNia.Double, "number");
        /// <summary>
        /// The type input and the output both start with complex fixed-point types built from the
        /// same arguments; changing one set of arguments alone makes their default types differ.
        /// </summary>
        private readonly NodeTerminal _complexFixedPointType = new NodeTerminal (Direction.Input, SolvaNia.Factory.MakeComplexFixedPoint (true,
                (short) 16, (short) 16), "complex fixed-point type");
        /// <summary>
        /// Not readonly because the ValueOutTerminal setter, and through it AddParsedComponent, can
        /// replace it.
        /// </summary>
        private ConfigurableTerminal _complexFixedPoint = new ConfigurableTerminal (Direction.Output, SolvaNia.Factory.MakeComplexFixedPoint (true,
                (short) 16, (short) 16), "complex fixed-point");
        private readonly NodeTerminal _overflow = new NodeTerminal (Direction.Output, SolvaNia.Boolean, "overflow");

        /// <summary>
        /// Constructs a new instance of <see cref="ToComplexFixedPoint"/>
        /// </summary>
        protected ToComplexFixedPoint ()
        {
            SetIconViewGeometry();
        }
        
        protected override void Initialize (IElementCreateInfo info)
        {
            base.Initialize (info);
            // Runs after base initialization and hands each terminal Components yields, the
            // field-created ones included, to OnComponentInserted.
            Components.ForEach (component => OnComponentInserted (component));
        }

        /// <summary>
        /// Gets the NodeTerminal for the ValueIn terminal.
        /// </summary>
        public NodeTerminal ValueInTerminal
        {
            get { return _number; }
        }

        /// <summary>
        /// Gets the NodeTerminal for the Type terminal.
        /// </summary>
        public NodeTerminal TypeTerminal
        {
            get { return _complexFixedPointType; }
        }
        
        /// <summary>
        /// Gets the NodeTerminal for the ValueOut terminal.
        /// </summary>
        public NodeTerminal ValueOutTerminal
        {
            get { return _complexFixedPoint; }
            set
            {
                // Reassigning the same instance does nothing, so OnComponentInserted runs only for
                // a new terminal; a value that is not a ConfigurableTerminal makes the cast throw
                // InvalidCastException.
                if (!ReferenceEquals (_complexFixedPoint, value))
                {
                    _complexFixedPoint = (ConfigurableTerminal) value;
                    OnComponentInserted (_complexFixedPoint);
                }
            }
        }

        /// <summary>
        /// Gets the NodeTerminal for the Overflow terminal.
        /// </summary>
        public NodeTerminal OverflowTerminal
        {
            get { return _overflow; }
        }
        
        protected override void AddParsedComponent (Element component)
        {
            // Any ConfigurableTerminal in the parsed content is taken as the output and replaces
            // the current one through the setter; every other component goes to the base.
            var outCtrl = component as ConfigurableTerminal;
            if (outCtrl != null)
            {
                ValueOutTerminal = outCtrl;
            }
            else
            {
                base.AddParsedComponent (component);
            }
        }
        
        public override void EnsureView (EnsureViewHints hints)
        {
            // The template hint is checked first; a bounds hint alone calls
            // ArrangeListViewOutputs, and with no hint nothing is rearranged.
            if (hints.HasTemplateHint ())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry ();
                }
                else
                {
                    ArrangeListView ();
                }
            }
            else if (hints.HasBoundsHint ())
            {
                ArrangeListViewOutputs ();
            }
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var vIVisitor = visitor as IVirtualInstrumentVisitor;
            // VI-aware visitors get VisitToComplexFixedPoint and the base visit is skipped.
            if (vIVisitor != null)
            {
                vIVisitor.VisitToComplexFixedPoint(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            // An iterator, so each enumeration reads the current output field rather than a
            // snapshot; the order is value in, type, value out, overflow.
            get
            {
                yield return ValueInTerminal;
                yield return TypeTerminal;
                yield return ValueOutTerminal;
                yield return OverflowTerminal;
            }
        }

        /// <inheritdoc />
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(
                ConfigurableTerminal terminal)
        {
            // The same capabilities are returned for every terminal; the argument is not
            // inspected.
            return ConfigurableTerminalCapabilities.ToFixedPoint;
        }

        /// <inheritdoc />
        public override Boolean IsTypeConfigurationDisabled(IConfigurableTerminal terminal)
        {
            // While anything is wired to the type input, configuration is reported disabled for
            // whatever terminal is passed in.
            return TypeTerminal.Connected;
        }
        
        private void SetIconViewGeometry()
        {
            // Keeps Left and Top and forces a 50 by 10 box; the 50 and 10 passed for the output
            // hotspot repeat that size, so change them together.
            Bounds = new SMRect(Left, Top, 50, 10);

            _number.Hotspot = TerminalHotspots.CreateSingleCenteredInputTerminalHotspot(10f, 4f, 0f);

            _complexFixedPointType.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 1);
            _complexFixedPoint.Hotspot = TerminalHotspots.CreateSingleCenteredOutputTerminalHotspot(50f, 10f);
            _overflow.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 3, 10f);
        }
    }
}
