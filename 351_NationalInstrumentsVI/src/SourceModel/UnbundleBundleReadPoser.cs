/*
 * Models the read side of an unbundle/bundle pair on an in-place element structure. It has two
 * parts: a property node inside the structure's nested diagram, whose property items must be
 * read-only, and an outer tunnel docked on the structure's left border with a single "cluster in"
 * input terminal. The read node holds a reference to its write node. The tunnel holds references
 * to both the read node and the write-side outer tunnel, while the read node finds its tunnel by
 * scanning the structure's border nodes for one that points back at it. During view updates each
 * side keeps the other's Top offset by the structure's top border thickness, and removing either
 * part from its container deletes its partners.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Direction = NationalInstruments.SourceModel.Direction;
using Diagram = NationalInstruments.SourceModel.Diagram;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Read-side property node that must sit on a NestedDiagram owned by an
    /// InPlaceElementStructure; its chunk count is tied to the paired UnbundleBundleWritePoser, and
    /// its outer tunnel is found by search rather than stored.
    /// </summary>
    public class UnbundleBundleReadPoser : BasePropertyNode, IStructureBuiltIn, IReadPoser
    {
        /// <summary>
        /// Assigned in the static constructor so the WritePoser link is exposed as a property and
        /// persisted through an identifier-reference serializer.
        /// </summary>
        public static readonly PropertySymbol WritePoserPropertySymbol;

        private const string ElementName = "InPlaceElementStructure.UnbundleBundleReadPoser";

        /// <summary>
        /// Not read anywhere in this class; it is only stored and exposed through the transactional
        /// property below.
        /// </summary>
        private int _terminalPositionBeforeInsertion;
        /// <summary>
        /// Link to the write-side node; it is changed only through the WritePoser setter or its
        /// undo callback, so every change goes through the transaction.
        /// </summary>
        private UnbundleBundleWritePoser _writePoser;

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        public override string SpecificKind
        {
            get { return DomainName + ":InPlaceElementStructure.UnbundleElements"; }
        }

        public int TerminalPositionBeforeInsertion
        {
            get { return _terminalPositionBeforeInsertion; }
            set
            {
                // Enlists the old and new values before assigning, and the callback writes back
                // whichever value undo or redo restores; there is no equality check here, so
                // setting the same value still enlists an item.
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "TerminalPositionBeforeInsertion",
                    _terminalPositionBeforeInsertion,
                    value,
                    (int c, TransactionItemCallbackReason _) => { _terminalPositionBeforeInsertion = c; },
                    TransactionHints.Semantic);
                _terminalPositionBeforeInsertion = value;
            }
        }

        /// <summary>
        /// The XML parser calls this factory for elements with this name and namespace; because the
        /// constructor is private, every instance is set up through Initialize with the create
        /// info.
        /// </summary>
        [XmlParserFactoryMethod("InPlaceElementStructure.UnbundleBundleReadPoser", "http://www.ni.com/LabVIEW.VI")]
        public static UnbundleBundleReadPoser Create(IElementCreateInfo elementCreateInfo)
        {
            UnbundleBundleReadPoser readPoser = new UnbundleBundleReadPoser();
            readPoser.Initialize(elementCreateInfo);
            return readPoser;
        }

        private UnbundleBundleReadPoser()
        {
        }

        /// <summary>
        /// Runs once for the type: it registers the WritePoser property symbol and overrides two
        /// inherited defaults for this node type, an empty cluster as instance data type and no
        /// error terminals.
        /// </summary>
        static UnbundleBundleReadPoser()
        {
            WritePoserPropertySymbol = ExposeStaticProperty<UnbundleBundleReadPoser>(
                "WritePoser",
                obj => obj.WritePoser,
                (obj, value) => obj.WritePoser = (UnbundleBundleWritePoser)value,
                PropertySerializers.NonObservingIdentifierReferenceSerializer,
                null);
            InstanceDataTypePropertySymbol.OverrideDefaultValue<UnbundleBundleReadPoser>(PFTypes.EmptyCluster);
            HasErrorTerminalsPropertySymbol.OverrideDefaultValue<UnbundleBundleReadPoser>(false);
        }

        /// <summary>
        /// Turns off the base property node's instance terminals for this node type.
        /// </summary>
        protected override bool CanHaveInstanceTerminals
        {
            get { return false; }
        }

        public UnbundleBundleWritePoser WritePoser
        {
            get { return _writePoser; }
            set
            {
                // Skipping equal assignments keeps no-op sets out of the transaction.
                if (_writePoser != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "WritePoser",
                        _writePoser,
                        value,
                        (UnbundleBundleWritePoser val, TransactionItemCallbackReason _) => { _writePoser = val; },
                        TransactionHints.Semantic);
                    _writePoser = value;
                }
            }
        }

        /// <summary>
        /// Takes the diagram as a parameter so OnDeleted can pass the former owner after this node
        /// has left it. The diagram's owner is cast without a check to InPlaceElementStructure, so
        /// it must be one. The border nodes are then scanned in order, and the first read-poser
        /// tunnel whose PairedReadPoser is this node is returned, or null when none matches.
        /// </summary>
        private UnbundleBundleReadPoserOuterTunnel GetPairedReadPoserOuterTunnelFromOwner(NestedDiagram owningDiagram)
        {
            if (owningDiagram == null)
            {
                return null;
            }
            return ((InPlaceElementStructure)owningDiagram.Owner).BorderNodes
                .OfType<UnbundleBundleReadPoserOuterTunnel>()
                .FirstOrDefault(tunnel => tunnel.PairedReadPoser == this);
        }

        /// <summary>
        /// Recomputed on every read by scanning the structure's border nodes; it is null when this
        /// node is not on a NestedDiagram or when no tunnel points back to it.
        /// </summary>
        public UnbundleBundleReadPoserOuterTunnel PairedReadPoserOuterTunnel
        {
            get { return GetPairedReadPoserOuterTunnelFromOwner(Owner as NestedDiagram); }
        }

        /// <summary>
        /// In this explicit interface setter, a non-null IWritePoser of any other type makes the
        /// cast throw InvalidCastException; null passes through and clears the link.
        /// </summary>
        IWritePoser IReadPoser.WritePoser
        {
            get { return WritePoser; }
            set { WritePoser = (UnbundleBundleWritePoser)value; }
        }

        /// <summary>
        /// Takes two hops: the owner must be a Diagram, and that diagram's owner must be an
        /// InPlaceElementStructure; any other shape yields null.
        /// </summary>
        public InPlaceElementStructure InPlaceElementStructure
        {
            get
            {
                Diagram diagram = Owner as Diagram;
                if (diagram == null)
                {
                    return null;
                }
                return diagram.Owner as InPlaceElementStructure;
            }
        }

        /// <summary>
        /// Base handling runs first. A new owner that is not a NestedDiagram, null included, counts
        /// as removal, and the partners are deleted using the previous owner to locate the tunnel.
        /// </summary>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);
            if (!(Owner is NestedDiagram))
            {
                OnDeleted(oldOwner as NestedDiagram);
            }
        }

        public override PropertyNodeFilterProviderBase CreateFilterProvider(IPropertyNodeTypeBehaviorProvider typeBehaviorProvider)
        {
            // Uses the same UnbundleBundlePoserNodeFilterProvider type as the write node, fed with
            // this node's filter identifier, filter data and sub-items.
            return new UnbundleBundlePoserNodeFilterProvider(typeBehaviorProvider, FilterIdentifier, FilterData, SubItems);
        }

        /// <summary>
        /// Of the five IStructureBuiltIn flags, only this one is true; the four resize and bounds
        /// flags below return false, and this node's vertical position is instead kept in step with
        /// its tunnel by the two EnsureViewWork methods.
        /// </summary>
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
        /// Deletes the write node, which is held by reference, and then the outer tunnel found
        /// through the former diagram, because after removal this node has no NestedDiagram owner
        /// to search from.
        /// </summary>
        private void OnDeleted(NestedDiagram oldOwner)
        {
            if (WritePoser != null)
            {
                WritePoser.Delete();
            }
            UnbundleBundleReadPoserOuterTunnel outerTunnel = GetPairedReadPoserOuterTunnelFromOwner(oldOwner);
            if (outerTunnel != null)
            {
                outerTunnel.Delete();
            }
        }

        /// <summary>
        /// A VI-aware visitor gets the specific callback and the base visit is skipped; any other
        /// visitor falls back to the base implementation.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitUnbundleBundleReadPoser(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }

        public override bool CheckModel(ValidationContext context)
        {
            // Each of these three asserts checks one link of the pairing.
            context.Assert(InPlaceElementStructure != null, "no owning in-place element structure!");
            context.Assert(WritePoser != null, "no matching write poser");
            context.Assert(PairedReadPoserOuterTunnel != null, "no matching read poser outer tunnel");
            // The chunk counts of the read and write nodes must match only when the validation
            // state is Complete.
            if (context.State == ValidationState.Complete)
            {
                context.Assert(VerticalChunkCount == WritePoser.VerticalChunkCount);
            }
            foreach (PropertyItemTerminal terminal in PropertyItemTerminalsInSourceModelOrder)
            {
                // Every property item on the read side must be read-only.
                context.Assert(terminal.Action == NIFieldAccessPolicies.ReadOnly, "property item has wrong action");
            }
            return base.CheckModel(context);
        }

        /// <summary>
        /// Never lets the count drop below the chunks the write node must keep because they carry
        /// wired terminals: a desired 2 with 4 such chunks gives 4, and a desired 5 gives 5.
        /// Without a write node, the requested count passes through unchanged.
        /// </summary>
        public override int CoerceVerticalChunkCount(int desiredChunkCount, GrowNodeResizeDirection direction)
        {
            if (WritePoser != null)
            {
                return Math.Max(((IVerticalGrowNode)WritePoser).GetVerticalChunksThatMustRemainBecauseOfWiredTerminals(direction), desiredChunkCount);
            }
            return desiredChunkCount;
        }

        /// <summary>
        /// After the base transfer, a destination that grows vertically is resized from its bottom
        /// edge to this node's chunk count; any other destination gets only the base transfer.
        /// </summary>
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);
            IVerticalGrowNode growNode = destination as IVerticalGrowNode;
            if (growNode != null)
            {
                growNode.SetVerticalChunkCount(VerticalChunkCount, GrowNodeResizeDirection.Bottom);
            }
        }

        /// <summary>
        /// Positions the tunnel before the base view pass runs.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            EnsureViewWork(hints);
            base.EnsureView(hints);
        }

        private void EnsureViewWork(EnsureViewHints hints)
        {
            if (PairedReadPoserOuterTunnel != null)
            {
                // Places the tunnel one top-border thickness below this node: with a Top of 42 and
                // a border top of 8, the tunnel's Top becomes 50. The tunnel's own EnsureViewWork
                // applies the inverse, and each read of PairedReadPoserOuterTunnel repeats the
                // border-node scan.
                PairedReadPoserOuterTunnel.Top = Top + InPlaceElementStructure.OuterBorderThickness.Top;
            }
        }
    }

    /// <summary>
    /// Outer border node of the read side, owned directly by the structure and docked on its left
    /// edge with one input terminal; it stores links to its read node and to the write-side outer
    /// tunnel and repositions both during view updates.
    /// </summary>
    public class UnbundleBundleReadPoserOuterTunnel : NationalInstruments.SourceModel.Tunnel, IReadPoser
    {
        private const string ElementName = "InPlaceElementStructure.UnbundleBundleReadPoserOuterTunnel";
        /// <summary>
        /// Serves as the terminal identifier and the documentation name, and the same text ends the
        /// terminal's specific kind.
        /// </summary>
        private const string TerminalName = "cluster in";

        private UnbundleBundleReadPoser _pairedReadPoser;
        private UnbundleBundleWritePoserOuterTunnel _writePoser;

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        public override string SpecificKind
        {
            get { return DomainName + ":InPlaceElementStructure.UnbundleElementsTunnel"; }
        }

        [XmlParserFactoryMethod("InPlaceElementStructure.UnbundleBundleReadPoserOuterTunnel", "http://www.ni.com/LabVIEW.VI")]
        public static UnbundleBundleReadPoserOuterTunnel Create(IElementCreateInfo elementCreateInfo)
        {
            UnbundleBundleReadPoserOuterTunnel tunnel = new UnbundleBundleReadPoserOuterTunnel();
            tunnel.Initialize(elementCreateInfo);
            return tunnel;
        }

        /// <summary>
        /// The one terminal exists from construction: an outer input terminal identified by
        /// TerminalName, on a tunnel docked left and 40 units wide. CheckModel later asserts this
        /// exact shape.
        /// </summary>
        private UnbundleBundleReadPoserOuterTunnel()
        {
            Docking = BorderNodeDocking.Left;
            Width = 40f;
            BorderNodeTerminal terminal = MakePrimaryOuterTerminal(null);
            terminal.Direction = Direction.Input;
            terminal.TerminalIdentifier = TerminalName;
        }

        /// <summary>
        /// The terminal argument is not consulted, so any terminal is documented as "cluster in".
        /// </summary>
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            return new Documentation { Name = TerminalName };
        }

        public UnbundleBundleWritePoserOuterTunnel WritePoser
        {
            get { return _writePoser; }
            set
            {
                // Equal assignments are skipped, and changes are enlisted so undo and redo restore
                // the previous link through the callback.
                if (_writePoser != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "WritePoser",
                        _writePoser,
                        value,
                        (UnbundleBundleWritePoserOuterTunnel val, TransactionItemCallbackReason _) => { _writePoser = val; },
                        TransactionHints.Semantic);
                    _writePoser = value;
                }
            }
        }

        public UnbundleBundleReadPoser PairedReadPoser
        {
            get { return _pairedReadPoser; }
            set
            {
                // The read node's tunnel search matches against this link, so changing it changes
                // which tunnel that read node reports as its own.
                if (_pairedReadPoser != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "PairedReadPoser",
                        _pairedReadPoser,
                        value,
                        (UnbundleBundleReadPoser val, TransactionItemCallbackReason _) => { _pairedReadPoser = val; },
                        TransactionHints.Semantic);
                    _pairedReadPoser = value;
                }
            }
        }

        IWritePoser IReadPoser.WritePoser
        {
            get { return WritePoser; }
            set { WritePoser = (UnbundleBundleWritePoserOuterTunnel)value; }
        }

        public InPlaceElementStructure InPlaceElementStructure
        {
            get { return Owner as InPlaceElementStructure; }
        }

        /// <summary>
        /// Ownership by a SimpleStructure registers the tunnel with that structure; any other
        /// owner, or none, counts as removal and deletes the write-side tunnel and the read node.
        /// </summary>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);
            SimpleStructure structure = Owner as SimpleStructure;
            if (structure == null)
            {
                OnDeleted();
                return;
            }
            structure.AssociateBorderNodeWithSimpleStructure(this);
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
        /// Both partners are held by reference, so unlike the read node no search of the former
        /// owner is needed here.
        /// </summary>
        private void OnDeleted()
        {
            if (WritePoser != null)
            {
                WritePoser.Delete();
            }
            if (PairedReadPoser != null)
            {
                PairedReadPoser.Delete();
            }
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitUnbundleBundleReadPoserOuterTunnel(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// A directional update uses the caller's bounds difference, while the full EnsureView
        /// passes a zero difference and then also runs the base pass.
        /// </summary>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            EnsureViewWork(hints, oldBoundsMinusNewBounds);
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            EnsureViewWork(hints, new RectDifference(0f, 0f, 0f, 0f));
            base.EnsureView(hints);
        }

        /// <summary>
        /// Does nothing until the tunnel belongs to a structure. Docking is set to Left again
        /// before the base places the tunnel, so the partners are aligned against its final Top:
        /// the write-side tunnel gets the same Top, and the read node sits one border thickness
        /// above, so a Top of 50 with a border of 8 gives 42.
        /// </summary>
        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            if (Structure == null)
            {
                return;
            }
            Docking = BorderNodeDocking.Left;
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            if (WritePoser != null)
            {
                WritePoser.Top = Top;
            }
            if (PairedReadPoser != null)
            {
                PairedReadPoser.Top = Top - InPlaceElementStructure.OuterBorderThickness.Top;
            }
        }

        public override bool CheckModel(ValidationContext context)
        {
            context.Assert(InPlaceElementStructure != null, "no owning in-place element structure!");
            context.Assert(WritePoser != null, "no matching write poser");
            context.Assert(PairedReadPoser != null, "no matching read poser");
            // There must be exactly one terminal, and it must be the input terminal made in the
            // constructor.
            context.Assert(Terminals.Count() == 1, "wrong number of terminals");
            context.Assert(Terminals.First().Direction == Direction.Input, "terminal has wrong direction");
            return base.CheckModel(context);
        }

        public override BorderNodeMultiplicity Multiplicity
        {
            get { return BorderNodeMultiplicity.OuterOnly; }
        }

        /// <summary>
        /// Keeps the tunnel when its wire is disconnected; its lifetime follows the pairing through
        /// OnDeleted instead.
        /// </summary>
        public override bool RemoveOnDisconnected
        {
            get { return false; }
        }

        /// <summary>
        /// Layout treats the tunnel and its read node as one block: the widths add and the taller
        /// height wins, so a 40x20 tunnel with a 60x30 read node reserves 100x30 from the tunnel's
        /// origin. PairedReadPoser is read without a null check, so the pairing must be set.
        /// </summary>
        public override SMRect BoundsToAvoidForLayout
        {
            get
            {
                SMRect bounds = Bounds;
                bounds.Width = bounds.Width + PairedReadPoser.Bounds.Width;
                bounds.Height = Math.Max(PairedReadPoser.Bounds.Height, bounds.Height);
                return bounds;
            }
        }

        /// <summary>
        /// Returns the same kind for any terminal, since the tunnel has just one.
        /// </summary>
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            return SpecificKind + ".cluster in";
        }

        public override bool TerminalIdentifiersMatchAliasParent
        {
            get { return false; }
        }

        /// <summary>
        /// Unlike the read node's symbol, which is assigned in a static constructor, both link
        /// symbols here are field initializers; they persist through the same identifier-reference
        /// serializer.
        /// </summary>
        public static readonly PropertySymbol WritePoserPropertySymbol = ExposeStaticProperty<UnbundleBundleReadPoserOuterTunnel>(
            "WritePoser",
            obj => obj.WritePoser,
            (obj, value) => obj.WritePoser = (UnbundleBundleWritePoserOuterTunnel)value,
            PropertySerializers.NonObservingIdentifierReferenceSerializer,
            null);

        public static readonly PropertySymbol PairedReadPoserPropertySymbol = ExposeStaticProperty<UnbundleBundleReadPoserOuterTunnel>(
            "PairedReadPoser",
            obj => obj.PairedReadPoser,
            (obj, value) => obj.PairedReadPoser = (UnbundleBundleReadPoser)value,
            PropertySerializers.NonObservingIdentifierReferenceSerializer,
            null);
    }
}
