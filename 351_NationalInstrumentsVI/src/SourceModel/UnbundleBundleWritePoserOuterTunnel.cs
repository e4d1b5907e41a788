using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Outer tunnel for a InPlaceElementStructure.
    /// </summary>
    public class UnbundleBundleWritePoserOuterTunnel : NationalInstruments.SourceModel.Tunnel, IWritePoser
    {
        #region Creation and Initialization
        /// <summary>
        /// The XML tag is InPlaceElementStructure.UnbundleBundleWritePoserOuterTunnel, while
        /// SpecificKind reports the BundleElementsTunnel kind; the two names are separate and
        /// changing either affects a different lookup.
        /// </summary>
        private const string ElementName = "InPlaceElementStructure.UnbundleBundleWritePoserOuterTunnel";
        private const string TerminalName = "cluster out";
        #region XmlSchema
        //
        //            <xs:element name="InPlaceElementStructure.UnbundleBundleWritePoserOuterTunnel" type="vi:BundleElementsTunnel"/>
        //
        #endregion XmlSchema

        /// <summary>
        /// Creation parser
        /// </summary>
        /// <param name="elementCreateInfo">Create info</param>
        /// <returns>New element</returns>
        [ XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName) ]
        public static UnbundleBundleWritePoserOuterTunnel Create(IElementCreateInfo elementCreateInfo)
        {
            var unbundleBundleWritePoserOuterTunnel = new UnbundleBundleWritePoserOuterTunnel();
            unbundleBundleWritePoserOuterTunnel.Initialize(elementCreateInfo);
            return unbundleBundleWritePoserOuterTunnel;
        }

        /// <summary>
        /// Private so that elements are built through Create, which calls Initialize before the
        /// tunnel is returned.
        /// </summary>
        private UnbundleBundleWritePoserOuterTunnel()
        {
            // Docking is set to Both here and again on every EnsureViewWork, so the tunnel keeps
            // docking to both borders even after a layout pass changes it.
            Docking = BorderNodeDocking.Both;
            Width = 40.0F;
            // The tunnel owns exactly one terminal, an output named "cluster out"; CheckModel
            // asserts both the count and the direction, so adding terminals or flipping the
            // direction fails validation.
            var cluster = MakePrimaryOuterTerminal(null);
            cluster.Direction = NationalInstruments.SourceModel.Direction.Output;
            cluster.TerminalIdentifier = TerminalName;
        }
        #endregion Creation and Initialization
        /// <summary>
        /// This terminal's xml tag.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
        /// <summary>
        /// This element's specific kind.
        /// </summary>
        public override string SpecificKind => DomainName + ":InPlaceElementStructure.BundleElementsTunnel";

        /// <summary>
        /// Creates the menu DocData for this terminal. Used when concatenating documentation for the owner node.
        /// </summary>
        /// <returns>The terminal's documentation string.</returns>
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            var docData = new Documentation
            {
                Name = TerminalName, // Name is used by the owner node to create doc string
            };

            return docData;
        }
        #region Properties and Relations
        /// <summary>
        /// UnbundleBundleReadPoserOuterTunnel which matches this BundleWritePoserOuterTunnel
        /// </summary>
        public UnbundleBundleReadPoserOuterTunnel ReadPoser {
            get { return _readPoser; }
            set
            {
                // Setting the same value again is a no-op, so no transaction entry is enlisted for
                // it.
                if (_readPoser != value)
                {
                    // The setter lambda assigns only the field, so undo and redo restore the old
                    // pairing without re-entering this property or enlisting a second item.
                    var property = new PropertySetter<UnbundleBundleReadPoserOuterTunnel>((val, _) => _readPoser = val);
                    // The item is enlisted with the old value before the field changes, so the
                    // transaction can roll back to it.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ReadPoser), _readPoser, value, property, TransactionHints.Semantic);
                    _readPoser = value;
                }
            }
        }
        private UnbundleBundleReadPoserOuterTunnel _readPoser;

        /// <summary>
        /// UnbundleBundleWritePoser which matches this BundleWritePoserOuterTunnel
        /// </summary>
        public UnbundleBundleWritePoser PairedWritePoser {
            get { return _pairedWritePoser; }
            set
            {
                if (_pairedWritePoser != value)
                {
                    // Same pattern as ReadPoser: undo and redo write the field directly and do not
                    // enlist again.
                    var property = new PropertySetter<UnbundleBundleWritePoser>((val, _) => _pairedWritePoser = val);
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(PairedWritePoser), _pairedWritePoser, value, property, TransactionHints.Semantic);
                    _pairedWritePoser = value;
                }
            }
        }
        private UnbundleBundleWritePoser _pairedWritePoser;

        IReadPoser IWritePoser.ReadPoser
        {
            get => ReadPoser;
            // The cast throws InvalidCastException for any IReadPoser that is not an
            // UnbundleBundleReadPoserOuterTunnel; null passes through and clears the pairing.
            set => ReadPoser = (UnbundleBundleReadPoserOuterTunnel) value;
        }

        /// <summary>
        /// This outer tunnel's owning InPlaceElementStructure.
        /// </summary>
        public InPlaceElementStructure InPlaceElementStructure => Owner as InPlaceElementStructure;
        #endregion Properties and Relations
        #region Destruction and Repair
        /// <summary>
        /// Called when the owner of this element changes in the transaction log and all roots were new.
        /// </summary>
        /// <param name="oldOwner">The previous owner of this element.</param>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);

            // When the new owner is not a SimpleStructure, including a null owner after removal,
            // the tunnel is treated as deleted and its paired posers are deleted with it.
            var simpleStructure = Owner as SimpleStructure;
            if (simpleStructure == null)
            {
                OnDeleted();
                return;
            }

            simpleStructure.AssociateBorderNodeWithSimpleStructure(this);
        }

        private void OnDeleted()
        {
            // Either partner may already be gone, so each is checked for null before it is
            // deleted.
            if (ReadPoser != null)
                ReadPoser.Delete();
            if (PairedWritePoser != null)
                PairedWritePoser.Delete();
        }
        #endregion Destruction and Repair
        #region Visitors and Evaluators
        /// <summary>
        /// Accepts an element visitor
        /// </summary>
        /// <param name="visitor">Element visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var spVisitor = visitor as IVirtualInstrumentVisitor;
            if (spVisitor != null)
                spVisitor.VisitUnbundleBundleWritePoserOuterTunnel(this);
            else
                base.AcceptVisitor(visitor);
        }
        #endregion Visitors and Evaluators

        #region Notifications
        /// <summary>
        /// Schedules effected user interface elements for update when the bounds of this border node change.
        /// </summary>
        /// <param name="hints">Ensure View hints</param>
        /// <param name="oldBoundsMinusNewBounds">The difference between the current, possibly undefined, bounds and the target bounds.</param>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            EnsureViewWork(hints, oldBoundsMinusNewBounds);
        }

        /// <summary>
        /// Schedules effected user interface elements for update when this structure changes.
        /// </summary>
        /// <param name="hints">Hints that distinguish the reason for calling this virtual function.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A zero difference means no bounds movement; the same alignment work as the
            // directional path still runs before the base update.
            EnsureViewWork(hints, new RectDifference(0, 0, 0, 0));
            base.EnsureView(hints);
        }

        /// <summary>
        /// Schedules effected user interface elements for update when the bounds of this border node change.
        /// </summary>
        /// <param name="hints">Reasons to update the user interface elements.</param>
        /// <param name="oldBoundsMinusNewBounds">The difference between the current, possibly undefined, bounds and the target bounds.</param>
        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // Without an owning structure there is nothing to align against, so the partners are
            // left where they are.
            if (Structure == null)
                return;

            Docking = BorderNodeDocking.Both;
            // The base layout runs first so that Top is final before the partners are aligned to
            // it.
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);

            // The read poser shares this tunnel's Top. The write poser sits inside the border, so
            // the top border thickness is subtracted: with Top 100 and a thickness of 4, it lands
            // at 96.
            if (ReadPoser != null)
                ReadPoser.Top = Top;
            if (PairedWritePoser != null)
                PairedWritePoser.Top = Top - InPlaceElementStructure.OuterBorderThickness.Top;
        }

        /// <summary>
        /// Whether, when its owner's bounds change, this element calls EnsureViewDirectional for adjustment.
        /// </summary>
        public bool DoVerticalAdjustmentForStructureResize => false;

        /// <summary>
        /// Whether, when its owner's bounds change, this element calls EnsureViewDirectional for adjustment.
        /// </summary>
        public bool DoHorizontalAdjustmentForStructureResize => false;

        /// <summary>
        /// Whether EnsureViewDirectional for physical changes should be called when its owner structure's nested diagram bounds change.
        /// For some structures like InPlaceElementStructure, this may be desirable.
        /// </summary>
        public bool DoHandleNestedDiagramBoundsChangeVertical => false;

        /// <summary>
        /// Whether EnsureViewDirectional for physical changes should be called when its owner structure's nested diagram bounds change.
        /// For some structures like InPlaceElementStructure, this may be desirable.
        /// </summary>
        public bool DoHandleNestedDiagramBoundsChangeHorizontal => false;

        /// <summary>
        /// Whether the ViewBorderNode should recursively call EnsureView.
        /// </summary>
        public bool DoHandleViewElement => true;
        #endregion Notifications
        #region Soundness
        /// <summary>
        /// Check the soundness of an element
        /// </summary>
        /// <param name="context">Model validation behavior.</param>
        /// <returns>Success of check</returns>
        public override bool CheckModel(ValidationContext context)
        {
            // A sound tunnel is owned by an in-place element structure and paired with both a read
            // poser and a write poser.
            context.Assert(InPlaceElementStructure != null, "no owning in-place element structure!");
            context.Assert(ReadPoser != null, "no matching read poser");
            context.Assert(PairedWritePoser != null, "no matching write poser");

            // tunnel has only one terminal
            context.Assert(Terminals.Count() == 1, "wrong number of terminals");
            context.Assert(Terminals.First().Direction == NationalInstruments.SourceModel.Direction.Output, "terminal has wrong direction");

            return base.CheckModel(context);
        }
        #endregion Soundness
        #region Movement
        /// <summary>
        /// Gets whether this border node can support multiple connections.
        /// </summary>
        public override BorderNodeMultiplicity Multiplicity { get { return BorderNodeMultiplicity.EachTerminal; } }

        /// <summary>
        /// Gets whether this border node should be removed when it gets disconnected. Structures override to specify when and which border nodes are removed.
        /// </summary>
        public override bool RemoveOnDisconnected { get { return false; } }

        /// <summary>
        /// Gets the bounds that should be accounted for (i.e. avoided) when the structure is laying out for border nodes.
        /// </summary>
        public override SMRect BoundsToAvoidForLayout
        {
            get
            {
                var nomBoundToAvoid = Bounds;
                // PairedWritePoser is dereferenced without a null check, so this getter requires
                // the pairing to be set.
                nomBoundToAvoid.Width += PairedWritePoser.Bounds.Width;
                nomBoundToAvoid.Height = System.Math.Max(PairedWritePoser.Bounds.Height, nomBoundToAvoid.Height);
                // The avoided area is widened leftward to cover the write poser beside the tunnel.
                // Example: tunnel X 200, width 40, poser width 30 gives X 170 and width 70; the
                // height is the larger of the two.
                nomBoundToAvoid.X -= PairedWritePoser.Bounds.Width;
                return nomBoundToAvoid;
            }
        }
        #endregion Movement
        /// <summary>
        /// Returns the VI terminal specific kind.
        /// </summary>
        /// <param name="terminal">Terminal for which the kind is retrieved.</param>
        /// <returns>Terminal's specific kind.</returns>
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // For example, this yields DomainName +
            // ":InPlaceElementStructure.BundleElementsTunnel.cluster out".
            return SpecificKind + "." + TerminalName;
        }

        /// <summary>
        /// Gets a value indicating whether the terminal identifiers of this border node's terminals match the identifiers of the parent terminals
        /// that define the left/right border of the in-place element structure. For example this is false for SimpleStructures, is true for
        /// FormulaStructures.
        /// </summary>
        public override bool TerminalIdentifiersMatchAliasParent
        {
            get
            {
                return false;
            }
        }
    }
}
