namespace NationalInstruments.VI.SourceModel
{
    using Core;
    using DataTypes;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// Represents the X Greater Or Equal Y node.
    /// </summary>
    [ExportOverloadInformation("NI:IsGreaterOrEqual")]
    public class IsGreaterOrEqual : ComparisonNode
    {
        /// <summary>
        /// The XML element name of this type.
        /// </summary>
        public const string ElementName = "IsGreaterOrEqual";

        /// <summary>
        /// The IsGreaterOrEqual terminals.
        /// </summary>
        private readonly ThreeItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsGreaterOrEqual"/> class.
        /// </summary>
        protected IsGreaterOrEqual()
        {
            // Slot order is output, y, x. The terminal properties and the hotspot array index by
            // this order, so y is slot 1 and x is slot 2.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "x >= y?");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "y");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");

            // The constructor and EnsureView share one geometry routine, so a new node and a node
            // switched back to Icon view look the same.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the components contained by <see cref="Element" />.
        /// </summary>
        /// <value>
        /// The components contained by the <see cref="Element"/> class.
        /// </value>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the kind of comparison node.
        /// </summary>
        /// <value>
        /// The <see cref="ComparisonNodeKind"/> for this-instance.
        /// </value>
        public override ComparisonNodeKind Kind
        {
            get { return ComparisonNodeKind.IsGreaterOrEqual; }
        }

        /// <summary>
        /// Factory method for schema parsing.
        /// </summary>
        /// <param name="elementCreateInfo">An IElementCreateInfo.</param>
        /// <returns>An IsGreaterOrEqual.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static IsGreaterOrEqual Create(IElementCreateInfo elementCreateInfo)
        {
            IsGreaterOrEqual element = new IsGreaterOrEqual();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensures this instance has a valid view.
        /// </summary>
        /// <param name="hints">The hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds change in list view moves only the outputs. The full arrangement
                // happens only when the template changes.
                this.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the view geometry for the Icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Only the size is forced. Left and Top are kept so the node stays where it was
            // placed.
            this.Bounds = new Core.SMRect(this.Left, this.Top, 30.0F, 30.0F);

            // OfType keeps slot order, so index i here is Item i from the constructor.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits mid right edge (30, 15). x sits on the left edge at y 5 and y at y
            // 20, so x is drawn above y even though it is the later slot.
            terminals[0].Hotspot = new Core.SMPoint(30.0F, 15.0F);
            terminals[1].Hotspot = new Core.SMPoint(0.0F, 20.0F);
            terminals[2].Hotspot = new Core.SMPoint(0.0F, 5.0F);
        }

        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
            {
                // BaseCalling decides whether the base visit runs before or after
                // VisitIsGreaterOrEqual.
                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                vivisitor.VisitIsGreaterOrEqual(this);

                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that are not IVirtualInstrumentVisitor get only the generic element
                // visit.
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Represents the x input terminal.
        /// </summary>
        public Terminal InputXTerminal
        {
            // x is slot 2, not 1. Reordering the constructor would silently swap the operands of x
            // >= y.
            get { return this.Terminals.ElementAt(2); }
        }

        /// <summary>
        /// Represents the y input terminal.
        /// </summary>
        public Terminal InputYTerminal
        {
            get { return this.Terminals.ElementAt(1); }
        }

        /// <summary>
        /// Represents the output terminal.
        /// </summary>
        public Terminal OutputTerminal
        {
            get { return this.Terminals.ElementAt(0); }
        }
    }
}
