using System;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the write poser outer tunnel on an in-place element structure
    /// </summary>
    public class UnbundleBundleWritePoserOuterTunnel : Tunnel, IWritePoser
    {
        #region Fields
        /// <summary>
        /// The XML element name
        /// </summary>
        private const string ElementName = "InPlaceElementStructure.UnbundleBundleWritePoserOuterTunnel";

        /// <summary>
        /// the read poser corresponding to this tunnel
        /// </summary>
        public static readonly PropertySymbol UnbundleBundleReadPoserPropertySymbol = ExposeStaticPropertyForLinkedContextPropagation<UnbundleBundleWritePoserOuterTunnel>("UnbundleBundleReadPoser", obj => obj.ReadPoser, (obj, value) => obj.ReadPoser = (UnbundleBundleReadPoserOuterTunnel)value, PropertySerializers.NonObservingIdentifierReferenceSerializer);

        /// <summary>
        /// Stored as an identifier reference, so the link is resolved by id on load rather than by
        /// nesting the write poser's content under this tunnel.
        /// </summary>
        public static readonly PropertySymbol UnbundleBundlePairedWritePoserPropertySymbol = ExposeStaticPropertyForLinkedContextPropagation<UnbundleBundleWritePoserOuterTunnel>("UnbundleBundlePairedWritePoser", obj => obj.PairedWritePoser, (obj, value) => obj.PairedWritePoser = (UnbundleBundleWritePoser)value, PropertySerializers.NonObservingIdentifierReferenceSerializer);

        /// <summary>
        /// the corresponding write poser
        /// </summary>
        private UnbundleBundleWritePoser _pairedWritePoser;

        /// <summary>
        /// the corresponding read poser
        /// </summary>
        private UnbundleBundleReadPoserOuterTunnel _readPoser;

        #endregion
        #region Construction
        /// <summary>
        /// Gets the XML element name
        /// </summary>
        /// <value>
        /// </value>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, LVElements.LVNamespaceName); }
        }

        /// <summary>
        /// Gets the specific kind string.
        /// </summary>
        /// <value>
        /// The specific kind string.
        /// </value>
        public override string SpecificKind
        {
            get { return DomainName + ":InPlaceElementStructure.BundleElementsTunnel"; }
        }

        /// <summary>
        /// Create a Unbundle Bundle Write Poser tunnel for an in place structure
        /// </summary>
        /// <param name="elementCreateInfo">Initializes the element</param>
        /// <returns>A configured UnbundleBundleWritePoserOuterTunnel</returns>
        [XmlParserFactoryMethod("InPlaceElementStructure.UnbundleBundleWritePoserOuterTunnel", LVElements.LVNamespaceName)]
        public static UnbundleBundleWritePoserOuterTunnel Create(IElementCreateInfo elementCreateInfo)
        {
            var localInstance = new UnbundleBundleWritePoserOuterTunnel();
            localInstance.Init(elementCreateInfo);
            return localInstance;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnbundleBundleWritePoserOuterTunnel" /> class
        /// </summary>
        public UnbundleBundleWritePoserOuterTunnel()
            : base()
        {
            // The tunnel always docks bottom-right; EnsureViewWork sets this again on every layout
            // pass, so a docking change made elsewhere does not stick.
            Docking = BorderNodeDocking.BotRight;
            Width = 40f;
            // This single output terminal is what CheckModel expects: exactly one terminal, with
            // direction Output.
            var terminal = (Terminal) MakePrimaryOuterTerminal();
            terminal.Direction = Direction.Output;
        }

        /// <summary>
        /// Creates the documentation for terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>IDocumentation</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return new Documentation { Name = "cluster out" };
        }

        /// <summary>
        /// Gets or sets the read poser outer tunnel paired with this tunnel
        /// </summary>
        /// <value>The read poser.</value>
        public UnbundleBundleReadPoserOuterTunnel ReadPoser
        {
            get { return _readPoser; }
            set
            {
                if (_readPoser != value)
                {
                    // The change is recorded in the transaction with the old value, so undo
                    // restores the previous link; the equality check keeps no-op sets out of the
                    // undo history.
                    TransactionRecruiter.EnlistPropertyItem(this, "ReadPoser", _readPoser, value, (val, _) => _readPoser = val, TransactionHints.Semantic);
                    _readPoser = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the write poser paired with this tunnel
        /// </summary>
        public UnbundleBundleWritePoser PairedWritePoser
        {
            get { return _pairedWritePoser; }
            set
            {
                if (_pairedWritePoser != value)
                {
                    // Enlisted the same way as ReadPoser, so undo and redo keep both links of the
                    // pair in step.
                    TransactionRecruiter.EnlistPropertyItem(this, "PairedWritePoser", _pairedWritePoser, value, (val, _) => _pairedWritePoser = val, TransactionHints.Semantic);
                    _pairedWritePoser = value;
                }
            }
        }

        IReadPoser IWritePoser.ReadPoser
        {
            get { return ReadPoser; }
            // The cast throws for any IReadPoser that is not an
            // UnbundleBundleReadPoserOuterTunnel; only the outer-tunnel read poser can pair with
            // this tunnel.
            set { ReadPoser = (UnbundleBundleReadPoserOuterTunnel)value; }
        }

        /// <summary>
        /// Gets the in-place element structure that owns this element.
        /// </summary>
        /// <value>The in-place element structure.</value>
        public InPlaceElementStructure InPlaceElementStructure
        {
            // Null while the tunnel is detached or sits on some other kind of owner;
            // EnsureViewWork dereferences this without a check once Structure is non-null.
            get { return Owner as InPlaceElementStructure; }
        }
        #endregion
        #region TransactionNotification
        /// <summary>
        /// Called when the element owner changes to perform the additional action.
        /// </summary>
        /// <param name="oldOwner">The old owner.</param>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);
            // A null owner after an owner change means the tunnel was removed, so the read poser
            // and the inner write poser are deleted with it and the three pieces go away together.
            var structure = Owner as SimpleStructure;
            if (structure == null)
            {
                OnDeleted();
                return;
            }
            // Only reached when the new owner is a SimpleStructure; re-registers the border node
            // with the structure it now belongs to.
            structure.AssociateBorderNodeWithSimpleStructure(this);
        }

        /// <summary>
        /// Called when this tunnel is deleted to delete the associated posers as well
        /// </summary>
        private void OnDeleted()
        {
            // Each partner is null-checked because the links may already have been cleared, or the
            // partner may be partway through its own delete.
            if (ReadPoser != null)
            {
                ReadPoser.Delete();
            }
            if (PairedWritePoser != null)
            {
                PairedWritePoser.Delete();
            }
        }
        #endregion

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // When the visitor is not a VI visitor, only the base traversal runs; otherwise
            // BaseCalling decides whether the base visit happens before or after the specific
            // visit.
            if (visitor is IVirtualInstrumentVisitor)
            {
                var vi = (IVirtualInstrumentVisitor)visitor;
                if (vi.BaseCalling == ElementVisitorBaseCalling.BeforeElementSpecificCallOnElement)
                {
                    base.AcceptVisitor(visitor);
                }
                vi.VisitUnbundleBundleWritePoserOuterTunnel(this);
                if (vi.BaseCalling == ElementVisitorBaseCalling.AfterElementSpecificCallOnElement)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        public bool DoHandleViewElement
        {
            get { return true; }
        }

        public bool DoVerticalAdjustmentForStructureResize
        {
            get { return false; }
        }

        public bool DoHorizontalAdjustmentForStructureResize
        {
            get { return false; }
        }

        public bool DoHandleNestedDiagramBoundsChangeVertical
        {
            get { return false; }
        }

        public bool DoHandleNestedDiagramBoundsChangeHorizontal
        {
            get { return false; }
        }

        /// <summary>
        /// Ensures the visual layout of the contents of the element with a bias for one direction, usually used when groing a structure
        /// </summary>
        /// <param name="hints">The hint</param>
        /// <param name="oldBoundsMinusNewBounds">Holds the old size minus the new size, i.e. oldLeft - newLeft ...</param>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            EnsureViewWork(hints, oldBoundsMinusNewBounds);
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // A zero difference means no growth bias, so a plain EnsureView only re-aligns the
            // partners.
            EnsureViewWork(hints, new RectDifference(0, 0, 0, 0));
            base.EnsureView(hints);
        }

        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // avoid repositioning while the structure is initializing
            if (Structure == null)
            {
                return;
            }
            // Docking is reset before the base layout so that the base positions the tunnel at
            // bottom-right.
            Docking = BorderNodeDocking.BotRight;
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            if (ReadPoser != null)
            {
                // The read poser tunnel is kept level with this tunnel, so both outer tunnels
                // share a row.
                ReadPoser.Top = Top;
            }

            if (PairedWritePoser != null)
            {
                // The inner write poser lives in the nested diagram, whose coordinates are offset
                // by the structure's top border. For example, with Top 100 and a border top of 20,
                // it is placed at 80. The write poser does the reverse by adding the same
                // thickness.
                PairedWritePoser.Top = Top - InPlaceElementStructure.OuterBorderThickness.Top;
            }
        }

        /// <summary>
        /// Checks the model for model correctness.
        /// </summary>
        /// <param name="context">The error reporting context</param>
        /// <returns>
        ///   <c>true</c> if the model is valid; otherwise, <c>false</c>.
        /// </returns>
        public override bool CheckModel(ValidationContext context)
        {
            context.Assert(InPlaceElementStructure != null, "no owning in-place element structure!");
            context.Assert(ReadPoser != null, "no matching read poser");
            context.Assert(PairedWritePoser != null, "no matching write poser");
            // One terminal only; the read side's input lives on the paired read poser.
            context.Assert(Terminals.Count() == 1, "wrong number of terminals");
            context.Assert(Terminals.First().Direction == Direction.Output, "terminal has wrong direction");
            return base.CheckModel(context);
        }

        public override BorderNodeMultiplicity Multiplicity
        {
            get { return BorderNodeMultiplicity.Multiple; }
        }

        public override bool RemoveOnDisconnected
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the bounds of the element that should not be considered in the place and route algorithm.
        /// </summary>
        /// <value>The bounds to avoid for layout.</value>
        public override SMRect BoundsToAvoidForLayout
        {
            get
            {
                // We return an expanded version of ours to include the paired write poser's size on its left.
                var tempBounds = Bounds;
                // PairedWritePoser is dereferenced without a null check here, so layout relies on
                // the link being set.
                tempBounds.Width += PairedWritePoser.Bounds.Width;
                tempBounds.Height = Math.Max(PairedWritePoser.Bounds.Height, tempBounds.Height);
                // The widened box extends to the left over the write poser. For example, X 200 and
                // width 40 with a 60-wide poser gives X 140 and width 100; the height is the
                // larger of the two.
                tempBounds.X -= PairedWritePoser.Bounds.Width;
                return tempBounds;
            }
        }

        public override string TerminalSpecificKind(Terminal terminal)
        {
            // The terminal kind is this element's kind with ".cluster out" appended, matching the
            // documentation name.
            return SpecificKind + ".cluster out";
        }
    }
}
