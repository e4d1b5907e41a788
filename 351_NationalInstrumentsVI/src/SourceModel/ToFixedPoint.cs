/*
 * Defines a configurable node with a Double input, a fixed-point type input, a configurable
 * fixed-point output and a Boolean overflow output. The terminals are fields, and Components
 * yields them in a set order each time it is enumerated, so a value-out terminal replaced through
 * the setter or by parsing is picked up immediately. AddParsedComponent sends any parsed
 * ConfigurableTerminal into the output slot, and the output's type counts as configurable only
 * while the type input is unwired. Create runs the protected constructor and then Initialize.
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
    /// Represents the ToFixedPoint node.
    /// </summary>
    public class ToFixedPoint : ConfigurableNode
    {
        private const string ElementName = "ToFixedPoint";
        
        /// <summary>
        /// Gets the XML name that identifies the element when serialized.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ToFixedPoint Create(IElementCreateInfo elementCreateInfo)
        {
            var toFixedPoint = new ToFixedPoint();
            toFixedPoint.Initialize(elementCreateInfo);
            return toFixedPoint;
        }

        /// <summary>
        /// Property for the ToFixedPoint node terminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<ToFixedPoint>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Field initializers run before the constructor body, which is why SetIconViewGeometry can
        /// set hotspots on these terminals from the constructor.
        /// </summary>
        private readonly NodeTerminal _number = new NodeTerminal (Direction.Input, SolvaNia.Double, "number");
        /// <summary>
        /// The type input and the output start with fixed-point types made from identical
        /// arguments; editing one without the other makes the two defaults disagree.
        /// </summary>
        private readonly NodeTerminal _fixedPointType = new NodeTerminal (Direction.Input, SolvaNia.Factory.MakeFixedPoint (true,
                (short) 16, (short) 16), "fixed-point type");
        /// <summary>
        /// Left writable because the ValueOutTerminal setter swaps it out, including when a parsed
        /// ConfigurableTerminal arrives.
        /// </summary>
        private ConfigurableTerminal _fixedPoint = new ConfigurableTerminal (Direction.Output, SolvaNia.Factory.MakeFixedPoint (true,
                (short) 16, (short) 16), "fixed-point");
        private readonly NodeTerminal _overflow = new NodeTerminal (Direction.Output, SolvaNia.Boolean, "overflow");

        /// <summary>
        /// Constructs a new instance of <see cref="ToFixedPoint"/>
        /// </summary>
        protected ToFixedPoint ()
        {
            SetIconViewGeometry();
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
            get { return _fixedPointType; }
        }
        
        /// <summary>
        /// Gets the NodeTerminal for the ValueOut terminal.
        /// </summary>
        public NodeTerminal ValueOutTerminal
        {
            get { return _fixedPoint; }
            set
            {
                // Setting the instance already held is ignored, so OnComponentInserted fires only
                // on an actual change; passing anything other than a ConfigurableTerminal throws
                // InvalidCastException at the cast.
                if (!ReferenceEquals (_fixedPoint, value))
                {
                    _fixedPoint = (ConfigurableTerminal) value;
                    OnComponentInserted (_fixedPoint);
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
            // Every parsed ConfigurableTerminal becomes the output through the setter; other
            // components are handed to the base.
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
            // The template hint takes precedence; a bounds hint alone calls
            // ArrangeListViewOutputs, and without either hint nothing happens.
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
            // VI-aware visitors receive VisitToFixedPoint and the base visit does not run; any
            // other visitor gets only the base visit.
            if (vIVisitor != null)
            {
                vIVisitor.VisitToFixedPoint(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            // Yields value in, type, value out and overflow, reading the fields on each
            // enumeration so a replaced output terminal is reflected.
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
            // Ignores its argument and returns the same capabilities for any terminal.
            return ConfigurableTerminalCapabilities.ToFixedPoint;
        }

        /// <inheritdoc />
        public override Boolean IsTypeConfigurationDisabled(IConfigurableTerminal terminal)
        {
            // Type configuration is reported disabled, for any terminal passed, exactly while the
            // type input is wired.
            return TypeTerminal.Connected;
        }
        
        private void SetIconViewGeometry()
        {
            // Left and Top are kept and the box forced to 50 by 10; the output hotspot repeats 50
            // and 10, so a size change has to be made in both places.
            Bounds = new SMRect(Left, Top, 50, 10);

            _number.Hotspot = TerminalHotspots.CreateSingleCenteredInputTerminalHotspot(10f, 4f, 0f);

            _fixedPointType.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 1);
            _fixedPoint.Hotspot = TerminalHotspots.CreateSingleCenteredOutputTerminalHotspot(50f, 10f);
            _overflow.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 3, 10f);
        }
    }
}
