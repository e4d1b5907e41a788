namespace NationalInstruments.VI.SourceModel
{
    using Core;
    using DataTypes;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// Represents the In Range and Coerce node.
    /// </summary>
    [ExportOverloadInformation("NI:InRangeAndCoerce")]
    public class InRangeAndCoerce : ComparisonNode, IIncludeHighLimitProperty, IIncludeLowLimitProperty
    {
        /// <summary>
        /// The XML element name of this type.
        /// </summary>
        public const string ElementName = "InRangeAndCoerce";

        /// <summary>
        /// Defines general information about the data of the <see cref="InRangeAndCoerce.IncludeHighLimit"/> property.
        /// </summary>
        public static readonly PropertySymbol IncludeHighLimitPropertySymbol = ExposeStaticProperty<InRangeAndCoerce>("IncludeHighLimit", obj => obj.IncludeHighLimit, (obj, value) => { obj.IncludeHighLimit = (bool)value; }, PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// Defines general information about the data of the <see cref="InRangeAndCoerce.IncludeLowLimit"/> property.
        /// </summary>
        public static readonly PropertySymbol IncludeLowLimitPropertySymbol = ExposeStaticProperty<InRangeAndCoerce>("IncludeLowLimit", obj => obj.IncludeLowLimit, (obj, value) => { obj.IncludeLowLimit = (bool)value; }, PropertySerializers.BooleanSerializer, true);

        /// <summary>
        /// The In Range and Coerce terminals.
        /// </summary>
        private readonly FiveItemEnumerable<Element> _terminals;

        /// <summary>
        /// Defaults match the property symbols: the high limit is excluded (false) and the low
        /// limit is included (true). A change here must also change the symbol default, or saved
        /// files will read back differently.
        /// </summary>
        private bool _includeHighLimit;
        private bool _includeLowLimit = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="InRangeAndCoerce"/> class.
        /// </summary>
        protected InRangeAndCoerce()
        {
            // Terminal order is fixed by slot: outputs first, then lower limit, x, upper limit.
            // The Input and Output properties below and the hotspot array in SetIconViewGeometry
            // index by this order.
            _terminals.Item0 = new NodeTerminal(Direction.Out, PFTypes.Boolean, "In Range?");
            _terminals.Item1 = new NodeTerminal(Direction.Out, PFTypes.Double, "coerced(x)");
            _terminals.Item2 = new NodeTerminal(Direction.In, PFTypes.Double, "lower limit");
            _terminals.Item3 = new NodeTerminal(Direction.In, PFTypes.Double, "x");
            _terminals.Item4 = new NodeTerminal(Direction.In, PFTypes.Double, "upper limit");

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
            get { return ComparisonNodeKind.InRangeAndCoerce; }
        }

        /// <summary>
        /// Factory method for schema parsing.
        /// </summary>
        /// <param name="elementCreateInfo">An IElementCreateInfo.</param>
        /// <returns>An InRangeAndCoerce.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static InRangeAndCoerce Create(IElementCreateInfo elementCreateInfo)
        {
            InRangeAndCoerce element = new InRangeAndCoerce();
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
                this.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the view geometry for the Icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon is 40 tall rather than 30 to fit three inputs on the left edge at y 5, 20
            // and 35.
            this.Bounds = new Core.SMRect(this.Left, this.Top, 30.0F, 40.0F);

            // OfType keeps the slot order of _terminals, so index i here is Item i from the
            // constructor.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit on the right edge (x 30): In Range? at y 25 and coerced(x) at y 5.
            // Inputs sit on the left edge (x 0): upper limit at top, x in the middle, lower limit
            // at bottom.
            terminals[0].Hotspot = new Core.SMPoint(30.0F, 25.0F);
            terminals[1].Hotspot = new Core.SMPoint(30.0F, 5.0F);
            terminals[2].Hotspot = new Core.SMPoint(0.0F, 35.0F);
            terminals[3].Hotspot = new Core.SMPoint(0.0F, 20.0F);
            terminals[4].Hotspot = new Core.SMPoint(0.0F, 5.0F);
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
                // BaseCalling decides whether the base visit runs before or after the specific
                // visit.
                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                vivisitor.VisitInRangeAndCoerce(this);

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
        /// Represents the in range  terminal
        /// </summary>
        public Terminal OutputInRangeTerminal
        {
            // These indexes follow the constructor slots. Lower limit is slot 2 and upper limit is
            // slot 4, so the accessors are not in index order.
            get { return this.Terminals.ElementAt(0); }
        }

        /// <summary>
        /// Represents the coerced terminal
        /// </summary>
        public Terminal OutputCoercedTerminal
        {
            get { return this.Terminals.ElementAt(1); }
        }

        /// <summary>
        /// Represents the x terminal
        /// </summary>
        public Terminal InputXTerminal
        {
            get { return this.Terminals.ElementAt(3); }
        }

        /// <summary>
        /// Represents the upper limit terminal
        /// </summary>
        public Terminal InputUpperLimitTerminal
        {
            get { return this.Terminals.ElementAt(4); }
        }

        /// <summary>
        /// Represents the lower limit terminal
        /// </summary>
        public Terminal InputLowerLimitTerminal
        {
            get { return this.Terminals.ElementAt(2); }
        }

        /// <summary>
        /// Update the transaction recruiter for the particular property
        /// </summary>
        public bool IncludeHighLimit
        {
            get { return _includeHighLimit; }
            set
            {
                // The old value is captured before assignment so undo can restore it. The lambda
                // writes the field directly, so undo and redo do not enlist a second transaction.
                bool old = _includeHighLimit;
                _includeHighLimit = value;
                // The enlist call runs even when the value has not changed.
                TransactionRecruiter.EnlistPropertyItem(this, "IncludeHighLimit", old, _includeHighLimit, (c, _) => { _includeHighLimit = c; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Update the transaction recruiter for the particular property
        /// </summary>
        public bool IncludeLowLimit
        {
            get { return _includeLowLimit; }
            set
            {
                bool old = _includeLowLimit;
                _includeLowLimit = value;
                TransactionRecruiter.EnlistPropertyItem(this, "IncludeLowLimit", old, _includeLowLimit, (c, _) => { _includeLowLimit = c; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Transfers properties to the duplicate
        /// </summary>
        /// <param name="destination">Destination source</param>
        /// <param name="options">Options</param>
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            // The base transfer runs first, then the two limit flags are copied one by one. A
            // destination that implements only one of the interfaces receives only that flag.
            base.TransferProperties(destination, options);

            IIncludeHighLimitProperty thisAsIIncludeHighLimitProperty = destination as IIncludeHighLimitProperty;
            if (thisAsIIncludeHighLimitProperty != null)
            {
                thisAsIIncludeHighLimitProperty.IncludeHighLimit = this.IncludeHighLimit;
            }

            IIncludeLowLimitProperty thisAsIIncludeLowLimitProperty = destination as IIncludeLowLimitProperty;
            if (thisAsIIncludeLowLimitProperty != null)
            {
                thisAsIIncludeLowLimitProperty.IncludeLowLimit = this.IncludeLowLimit;
            }
        }
    }
}
