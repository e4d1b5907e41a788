/*
 * Models a two-input primitive that outputs the minimum and the maximum of x and y, and lays out
 * its four terminals for icon and list views. The constructor builds the terminals in the fixed
 * order min, max, y, x, and every index-based accessor and the icon layout rely on that order.
 * When persisted content is read back, AddParsedComponent swaps a parsed configurable output into
 * the matching slot. ComponentsForGenerate adds those configurable outputs to what the base
 * yields. The configurable-terminal members report no capabilities and take numeric inputs as the
 * related terminals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The Primitive element.
    /// </summary>
    [ExportOverloadInformation("NI:MaxAndMin")]
    public class MaxAndMin : ComparisonNode, IConfigurableTerminalOwner
    {
        /// <summary>
        /// Names the XML element for both the parser factory on Create and XmlElementName; the new
        /// modifier hides an inherited member of the same name.
        /// </summary>
        internal new const string ElementName = "MaxAndMin";

        /// <summary>
        /// Holds the fixed order min, max, y, x. It is not readonly because AddParsedComponent
        /// replaces the output entries with parsed terminals.
        /// </summary>
        private IReadOnlyList<NodeTerminal> _terminals;

        private MaxAndMin()
        {
            // Both outputs are configurable terminals and start as Double, like the inputs.
            var minVal = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "min(x,y)");
            var maxVal = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "max(x,y)");
            // Listing y before x puts y at index 2 and x at index 3, which the X and Y accessors
            // depend on.
            var y = new NodeTerminal(Direction.Input, SolvaNia.Double, "y");
            var x = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");

            _terminals = NationalInstruments.Core.ReadOnlyList.Create(minVal, maxVal, y, x);
            // A freshly constructed node gets its bounds and hotspots here, before any EnsureView
            // call.
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Only configurable terminals are handled. A parsed one replaces the output whose
            // TerminalIdentifier matches, keeping the other three entries, and is then reported
            // through OnComponentInserted. Any other component, or a configurable terminal that
            // matches neither output, is not added by this override.
            ConfigurableTerminal ct = component as ConfigurableTerminal;
            if (ct != null)
            {
                if (_terminals[0].TerminalIdentifier == ct.TerminalIdentifier)
                {
                    _terminals = NationalInstruments.Core.ReadOnlyList.Create(ct, _terminals[1], _terminals[2], _terminals[3]);
                    // We are overriding the insert protocol to move the terminal to the beginning of the fixed terminals for backwards compat
                    OnComponentInserted(ct);
                }
                // This check runs after the min slot may already have been replaced. As long as
                // the two outputs carry different identifiers, at most one branch matches a given
                // terminal.
                if (_terminals[1].TerminalIdentifier == ct.TerminalIdentifier)
                {
                    _terminals = NationalInstruments.Core.ReadOnlyList.Create(_terminals[0], ct, _terminals[2], _terminals[3]);
                    // We are overriding the insert protocol to move the terminal to the beginning of the fixed terminals for backwards compat
                    OnComponentInserted(ct);
                }
            }
        }

        /// <inheritdoc />
        public override ComparisonNodeKind Kind
        {
            get { return ComparisonNodeKind.MaxAndMin; }
        }

        /// <summary>
        /// Does the following:
        /// 1. Creates a SourceModel for the <see cref="MaxAndMin" /> primitive.
        /// 2. Initializes the <see cref="MaxAndMin" /> primitive as a <see cref="Node" />.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static MaxAndMin Create(IElementCreateInfo elementCreateInfo)
        {
            // The terminals exist before Initialize runs, so components parsed during
            // initialization can be matched against them.
            var node = new MaxAndMin();
            node.Initialize(elementCreateInfo);
            return node;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the layout for the new template, while a bounds-only
            // change rearranges just the outputs. The template hint is tested first, so when both
            // hints are present only the template branch runs.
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
            // The icon is 30 by 30, with outputs on the right edge (max at 5, min at 20) and
            // inputs on the left (x at 5, y at 20). This puts x level with max and y level with
            // min.
            Bounds = new SMRect(Left, Top, 30, 30);

            // The indices below follow the constructor order, so reordering the terminals means
            // changing these hotspots too.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(Width, 20);
            terminals[1].Hotspot = new SMPoint(Width, 5);
            terminals[2].Hotspot = new SMPoint(0, 20);
            terminals[3].Hotspot = new SMPoint(0, 5);
        }

        #region IConfigurableTerminalOwner Members

        /// <inheritdoc />
        public ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // No capability is reported for either output, whichever terminal is passed.
            return ConfigurableTerminalCapabilities.None;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
        {
            // Visitors that know VI primitives get the typed VisitMaxAndMin callback; every other
            // visitor falls back to the base dispatch.
            IVirtualInstrumentVisitor visitable = visitor as IVirtualInstrumentVisitor;
            if (visitable != null)
            {
                visitable.VisitMaxAndMin(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        /// <summary>
        /// The NodeTerminal to populate with the X Value
        /// </summary>
        public NodeTerminal XTerminal
        {
            // Reads through NodeTerminals using the constructor order min, max, y, x; index 3 is
            // x.
            get
            { return NodeTerminals.ElementAt(3); }
        }
        
        /// <summary>
        /// The NodeTerminal to populate with the Y Value
        /// </summary>
        public NodeTerminal YTerminal
        {
            get
            { return NodeTerminals.ElementAt(2); }
        }
        
        /// <summary>
        /// The NodeTerminal to populate with the Max Value
        /// </summary>
        public NodeTerminal MaxValueTerminal
        {
            get
            { return NodeTerminals.ElementAt(1); }
        }
        
        /// <summary>
        /// The NodeTerminal to populate with the Min Value
        /// </summary>
        public NodeTerminal MinValueTerminal
        {
            get
            { return NodeTerminals.ElementAt(0); }
        }

        #region IComponentSet Members

        /// <inheritdoc />
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // Appends the configurable terminals found in Components to the base result; after
            // construction these are the min and max outputs.
            return base.ComponentsForGenerate(options).Concat(Components.Where(t => t is IConfigurableTerminal));
        }

        #endregion

        #region IConfigurableTerminalOwner Members

        /// <inheritdoc />
        public IFixedPointParameters ConfiguredFixedPointParameters
        {
            get
            {
                return FixedPointParameters.Defaults;
            }
        }

        /// <inheritdoc />
        public bool ConfigureTerminalsIndependently
        {
            get
            {
                // Returning false means the two outputs are not configured each on its own.
                return false;
            }
        }

        /// <inheritdoc />
        public virtual bool ConfigureTerminalsInReverseOrder
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc />
        public virtual bool IsTypeConfigurationDisabled(IConfigurableTerminal terminal)
        {
            return false;
        }

        /// <inheritdoc />
        public IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
        {
            // Picks the inputs whose type is numeric or contains a numeric type, taking at most
            // two. With both inputs Double, that is x and y in the order InputTerminals yields
            // them.
            return InputTerminals.Where(t => t.DataType.IsOrContains(type => type.IsNumeric())).Take(2);
        }

        #endregion
    }


}
