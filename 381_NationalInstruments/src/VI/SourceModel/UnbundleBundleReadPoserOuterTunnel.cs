using System;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A UnbundleBundleReadPoserOuterTunnel is used like an input tunnel to support reading
    /// all elements at once.  It pairs with a UnbundleBundleWritePoserOuterTunnel,
    /// which is an output tunnel.
    /// </summary>
    /// <NonCustomerFacing></NonCustomerFacing>
    /// <PublicAPI>Unsupported</PublicAPI>
    public class UnbundleBundleReadPoserOuterTunnel : Tunnel, IReadPoser
    {
        /// <summary>
        /// Name used for persistence.
        /// </summary>
        private const string ElementName = "InPlaceElementStructure.UnbundleBundleReadPoserOuterTunnel";

        /// <summary>
        /// See base class.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            get
            {
                return System.Xml.Linq.XName.Get(ElementName, Namespaces.Vi);
            }
        }

        /// <summary>
        /// Gets the parent property node, also of interest is the <see cref="SpecificKind"/>.
        /// </summary>
        public override string SpecificKind
        {
            get
            {
                return DomainName + ":InPlaceElementStructure.UnbundleElementsTunnel";
            }
        }

        /// <summary>
        /// Element factory function
        /// </summary>
        /// <param name="elementCreateInfo">Create-time information</param>
        /// <returns>New element</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.Vi)]
        public static UnbundleBundleReadPoserOuterTunnel Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new UnbundleBundleReadPoserOuterTunnel();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// IdContainer used to parse the write poser's ID.
        /// </summary>
        private IdContainer _writePoserIdContainer = new IdContainer();

        /// <summary>
        /// IdContainer used to parse the paired read poser's ID.
        /// </summary>
        private IdContainer _pairedReadPoserIdContainer = new IdContainer();

        /// <summary>
        /// Constructor
        /// </summary>
        public UnbundleBundleReadPoserOuterTunnel()
        {
            // set up defaults;
            Docking = BorderNodeDocking.EdgeWithTerminals;
            // The width is a starting size only, because EnsureViewWork re-applies the docking on
            // each view pass and the border node layout then positions the tunnel on the edge.
            Width = 40;

            // add in terminal(s)
            Terminal term = MakePrimaryOuterTerminal(null);
            // The tunnel has exactly one terminal and it is an input. CheckModel asserts both the
            // count and the direction, so adding a terminal or flipping it will fail validation.
            term.Direction = Direction.Input;
        }

        /// <summary>
        /// See base.
        /// </summary>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return new Documentation
            {
                Name = "cluster in"
            };
        }

        /// <summary>
        /// The IdContainer used to parse the write poser's identifier.
        /// </summary>
        public IdContainer WritePoserIdentifierFromParse
        {
            get { return _writePoserIdContainer; }
            set { _writePoserIdContainer = value; }
        }

        /// <summary>
        /// The IdContainer used to parse the paired read poser's identifier.
        /// </summary>
        public IdContainer PairedReadPoserIdentifierFromParse
        {
            get { return _pairedReadPoserIdContainer; }
            set { _pairedReadPoserIdContainer = value; }
        }

        /// <summary>
        /// The paired read poser node
        /// </summary>
        private UnbundleBundleReadPoser _pairedReadPoser;

        /// <summary>
        /// The matching write poser
        /// </summary>
        private UnbundleBundleWritePoserOuterTunnel _writePoser;

        /// <summary>
        /// The matching write poser
        /// </summary>
        public UnbundleBundleWritePoserOuterTunnel WritePoser
        {
            get { return _writePoser; }
            set
            {
                if (_writePoser != value)
                {
                    // The old value is enlisted before the field is assigned, so that undo
                    // restores the earlier pairing. If the field were set first, the old value
                    // would be lost.
                    TransactionRecruiter.EnlistPropertyItem(this, "WritePoser", _writePoser, value,
                        (val, _) => _writePoser = val,
                        TransactionHints.Semantic);
                    _writePoser = value;
                }
            }
        }

        // this exposes a static serialized property value
        /// <summary>
        /// The write poser property symbol
        /// </summary>
        public readonly static PropertySymbol WritePoserPropertySymbol = ExposeStaticProperty<UnbundleBundleReadPoserOuterTunnel>("WritePoser",
            obj =>
            {
                if (obj.WritePoser != null)
                {
                    // On save, the identifier is refreshed from the live partner so that the
                    // stored ID follows the current pairing. When no partner is attached, whatever
                    // ID was last parsed is written back unchanged.
                    obj.WritePoserIdentifierFromParse.Identifier = obj.WritePoser.Identifier;
                }
                return obj.WritePoserIdentifierFromParse;
            },
            (obj, value) =>
            {
                var idContainer = (IdContainer)value;
                if (idContainer == null)
                {
                    // A null container is turned into the empty ID rather than being stored as
                    // null. This keeps WritePoserIdentifierFromParse non-null for the getter and
                    // for line 174.
                    obj.WritePoserIdentifierFromParse.Identifier = Linking.ContentId.EmptyId;
                }
                else
                {
                    obj.WritePoserIdentifierFromParse = idContainer;
                }

                // When the partner already exists during parse, it takes the parsed identifier.
                // This is how the two halves of a pair keep matching IDs after a load.
                if (obj.WritePoser != null)
                {
                    obj.WritePoser.SetIdentifier(obj.WritePoserIdentifierFromParse.Identifier);
                }
            },
            PropertySerializers.IdContainerSerializer
        );

        /// <summary>
        /// The paired read poser node
        /// </summary>
        public UnbundleBundleReadPoser PairedReadPoser
        {
            get { return _pairedReadPoser; }
            set
            {
                if (_pairedReadPoser != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "PairedReadPoser", _pairedReadPoser, value,
                        (val, _) => _pairedReadPoser = val,
                        TransactionHints.Semantic);
                    _pairedReadPoser = value;
                }
            }
        }

        // this exposes a static serialized property value
        /// <summary>
        /// The paired read poser property symbol
        /// </summary>
        public readonly static PropertySymbol PairedReadPoserPropertySymbol = ExposeStaticProperty<UnbundleBundleReadPoserOuterTunnel>("PairedReadPoser",
            obj =>
            {
                if (obj.PairedReadPoser != null)
                {
                    // This works the same way as the WritePoser getter. The live partner's
                    // identifier overrides the parsed one whenever a partner is attached.
                    obj.PairedReadPoserIdentifierFromParse.Identifier = obj.PairedReadPoser.Identifier;
                }
                return obj.PairedReadPoserIdentifierFromParse;
            },
            (obj, value) =>
            {
                var idContainer = (IdContainer)value;
                if (idContainer == null)
                {
                    // As with WritePoser, a null value never leaves the container null. It only
                    // resets the identifier.
                    obj.PairedReadPoserIdentifierFromParse.Identifier = Linking.ContentId.EmptyId;
                }
                else
                {
                    obj.PairedReadPoserIdentifierFromParse = idContainer;
                }

                if (obj.PairedReadPoser != null)
                {
                    obj.PairedReadPoser.SetIdentifier(obj.PairedReadPoserIdentifierFromParse.Identifier);
                }
            },
            PropertySerializers.IdContainerSerializer
        );

        // composition-style
        /// <summary>
        /// UnbundleBundleWritePoser property symbol
        /// </summary>
        public readonly static PropertySymbol UnbundleBundleWritePoserPropertySymbol =
            ExposeStaticPropertyForLinkedContextPropagation<UnbundleBundleReadPoserOuterTunnel>("UnbundleBundleWritePoser",
                obj => obj.WritePoser, (obj, value) => obj.WritePoser = (UnbundleBundleWritePoserOuterTunnel)value,
                PropertySerializers.NonObservingIdentifierReferenceSerializer
            );

        // composition-style
        /// <summary>
        /// See base
        /// </summary>
        public readonly static PropertySymbol UnbundleBundlePairedReadPoserPropertySymbol =
            ExposeStaticPropertyForLinkedContextPropagation<UnbundleBundleReadPoserOuterTunnel>("UnbundleBundlePairedReadPoser",
                obj => obj.PairedReadPoser, (obj, value) => obj.PairedReadPoser = (UnbundleBundleReadPoser)value,
                PropertySerializers.NonObservingIdentifierReferenceSerializer
            );

        // hide the bogus IWritePoser inherited from IReadPoser
        IWritePoser IReadPoser.WritePoser
        {
            // The explicit implementation narrows the interface's IWritePoser to this tunnel's
            // concrete partner type.
            get
            {
                return WritePoser;
            }
            set
            {
                // The hard cast throws InvalidCastException for any IWritePoser that is not an
                // UnbundleBundleWritePoserOuterTunnel. A null value passes through and clears the
                // pairing.
                WritePoser = (UnbundleBundleWritePoserOuterTunnel)value;
            }
        }

        /// <summary>
        /// Convenience property to access the owner as an InPlaceElementStructure.
        /// </summary>
        public InPlaceElementStructure InPlaceElementStructure
        {
            get
            {
                return Owner as InPlaceElementStructure;
            }
        }

        /// <summary>
        /// See base.
        /// </summary>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            // The base handling runs first, so Owner already holds the new owner when it is tested
            // below.
            base.OnOwnerChangedFromNewTransaction(oldOwner);

            // delete the outer tunnel if it is dropped on something other than a simple structure
            if (Owner as SimpleStructure == null)
            {
                // Any owner that is not a SimpleStructure, null included, deletes both partners.
                // The tunnel itself is not removed here, only its write poser and its paired read
                // poser.
                OnDeleted();
            }
            else
            {
                ((SimpleStructure)Owner).AssociateBorderNodeWithSimpleStructure(this);
            }
        }

        /// <summary>
        /// Whether or not the VHDT should handle the view element.
        /// </summary>
        public bool DoHandleViewElement
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Whether or not the VHDT should handle vertical adjustment for structure resize.
        /// </summary>
        public bool DoVerticalAdjustmentForStructureResize
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Whether or not the VHDT should handle horizontal adjustment for structure resize.
        /// </summary>
        public bool DoHorizontalAdjustmentForStructureResize
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Whether or not the VHDT should handle adjustment for nested diagram bounds change (vertical).
        /// </summary>
        public bool DoHandleNestedDiagramBoundsChangeVertical
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Whether or not the VHDT should handle adjustment for nested diagram bounds change (horizontal).
        /// </summary>
        public bool DoHandleNestedDiagramBoundsChangeHorizontal
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Deletes the partners.
        /// </summary>
        private void OnDeleted()
        {
            // Either partner may still be missing, for example during a partial parse or a
            // cancelled placement, so each is checked before Delete.
            if (WritePoser != null)
            {
                WritePoser.Delete();
            }
            if (PairedReadPoser != null)
            {
                PairedReadPoser.Delete();
            }
        }

        /// <summary>
        /// See base.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var nodeVisitor = visitor as IVirtualInstrumentVisitor;
            if (nodeVisitor != null)
            {
                // The visitor's BaseCalling setting decides whether base visiting runs before or
                // after the type-specific visit. Any other setting skips the base call altogether.
                if (nodeVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeChildren)
                {
                    base.AcceptVisitor(visitor);
                }

                nodeVisitor.VisitUnbundleBundleReadPoserOuterTunnel(this);

                if (nodeVisitor.BaseCalling == ElementVisitorBaseCalling.AfterChildren)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that do not know this type get only the base visit.
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// See base.
        /// </summary>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            EnsureViewWork(hints, oldBoundsMinusNewBounds);
        }

        /// <summary>
        /// See base.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A zero RectDifference means "no bounds change" when the view is refreshed without a
            // directional resize.
            EnsureViewWork(hints, new RectDifference(0, 0, 0, 0));
            base.EnsureView(hints);
        }

        /// <summary>
        /// Common visual element code.
        /// </summary>
        /// <param name="hints">Hints specifying hints for items we may need to recompute</param>
        /// <param name="oldBoundsMinusNewBounds">Old bound values minus new bound values.</param>
        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // Without a structure there is no border to dock against, so layout is skipped
            // entirely.
            if (Structure == null)
            {
                return;
            }

            // Docking is forced back on each pass, so a change made elsewhere cannot stick.
            Docking = BorderNodeDocking.EdgeWithTerminals;

            // now we can use BorderNode view code.
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);

            // now synchronize the tops
            if (WritePoser != null)
            {
                // Partner tops are set only after the base layout has placed this tunnel, because
                // they are derived from its final Top. The write poser tunnel sits at the same
                // height.
                WritePoser.Top = Top;
            }
            if (PairedReadPoser != null)
            {
                // The inner read poser is placed the structure's top border thickness higher than
                // the tunnel. The read poser's EnsureViewWork applies the inverse, adding the
                // thickness, so the two stay consistent. For example, with a tunnel Top of 100 and
                // a border of 6, the read poser Top is 94.
                PairedReadPoser.Top = Top - InPlaceElementStructure.OuterBorderThickness.Top;
            }
        }

        /// <summary>
        /// See base.
        /// </summary>
        /// <param name="context">Validation context</param>
        /// <returns>true if no errors detected.</returns>
        public override bool CheckModel(ValidationContext context)
        {
            context.Assert(InPlaceElementStructure != null, "no owning in-place element structure!");
            context.Assert(WritePoser != null, "no matching write poser");
            context.Assert(PairedReadPoser != null, "no matching read poser");
            // Terminals.First() on the next line would throw on an empty collection, even after
            // this count assertion reports a failure.
            context.Assert(Terminals.Count() == 1, "wrong number of terminals");
            context.Assert(Terminals.First().Direction == Direction.Input, "terminal has wrong direction");

            return base.CheckModel(context);
        }

        /// <summary>
        /// Only one per structure
        /// </summary>
        public override BorderNodeMultiplicity Multiplicity
        {
            get
            {
                // At most one read tunnel is allowed per owning structure.
                return BorderNodeMultiplicity.AtMostOnePerOwner;
            }
        }

        /// <summary>
        /// The tunnel isn't necessary for validity.
        /// </summary>
        public override bool RemoveOnDisconnected
        {
            // The tunnel stays on the border even when nothing is wired to it.
            get { return false; }
        }

        /// <summary>
        /// See base.
        /// </summary>
        public override SMRect BoundsToAvoidForLayout
        {
            get
            {
                // Bounds is copied into a local that is then changed and returned.
                var bounds = Bounds;

                // Until compiler fixes this, we're including the paired read poser.
                bounds.Width += PairedReadPoser.Bounds.Width;
                // The layout box is widened by the paired read poser's width and made as tall as
                // the taller of the two. For example, a 40×20 tunnel next to a 60×45 read poser
                // yields a box 100 wide and 45 high. This getter throws when PairedReadPoser is
                // null.
                bounds.Height = Math.Max(PairedReadPoser.Bounds.Height, bounds.Height);

                return bounds;
            }
        }

        /// <summary>
        /// Indexer
        /// </summary>
        /// <param name="terminal">Terminal in question</param>
        /// <returns>Terminal specific string to represent element.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // The terminal kind is formed by appending the terminal's documented name to
            // SpecificKind.
            return SpecificKind + ".cluster in";
        }
    }
}
