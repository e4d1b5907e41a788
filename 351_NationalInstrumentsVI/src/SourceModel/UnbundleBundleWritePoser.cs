/*
 * Models the write side of the unbundle/bundle pair: a property node on the in-place element
 * structure's nested diagram whose property items are write-only. It mirrors the read node. It
 * keeps a reference back to that node, finds its outer tunnel by scanning the structure's border
 * nodes for one whose PairedWritePoser is this node, and deletes both partners once it leaves a
 * NestedDiagram. Chunk-count coercion and property transfer keep its height tied to the read node,
 * and EnsureView places the outer tunnel one top-border thickness below its own Top.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.PanelCommon.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using Diagram = NationalInstruments.SourceModel.Diagram;

    /// <summary>
    /// Write-side property node; its read node is reached through ReadPoser and its outer tunnel
    /// through a search in PairedWritePoserOuterTunnel.
    /// </summary>
    public class UnbundleBundleWritePoser : BasePropertyNode, IStructureBuiltIn, IWritePoser
    {
        private const string ElementName = "InPlaceElementStructure.UnbundleBundleWritePoser";

        private UnbundleBundleReadPoser _readPoser;
        private int _terminalPositionBeforeInsertion;

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        public override string SpecificKind
        {
            get { return this.DomainName + ":InPlaceElementStructure.BundleElements"; }
        }

        [XmlParserFactoryMethod("InPlaceElementStructure.UnbundleBundleWritePoser", "http://www.ni.com/LabVIEW.VI")]
        public static UnbundleBundleWritePoser Create(IElementCreateInfo elementCreateInfo)
        {
            UnbundleBundleWritePoser writePoser = new UnbundleBundleWritePoser();
            writePoser.Initialize(elementCreateInfo);
            return writePoser;
        }

        private UnbundleBundleWritePoser()
        {
        }

        /// <summary>
        /// Sets the same two inherited defaults as the read node for this type: an empty cluster as
        /// instance data type and no error terminals.
        /// </summary>
        static UnbundleBundleWritePoser()
        {
            InstanceDataTypePropertySymbol.OverrideDefaultValue<UnbundleBundleWritePoser>(PFTypes.EmptyCluster);
            HasErrorTerminalsPropertySymbol.OverrideDefaultValue<UnbundleBundleWritePoser>(false);
        }

        protected override bool CanHaveInstanceTerminals
        {
            get { return false; }
        }

        public int TerminalPositionBeforeInsertion
        {
            get { return _terminalPositionBeforeInsertion; }
            set
            {
                // Enlisted on every set, whether or not the value changed, so undo restores the
                // prior value through the callback.
                this.TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "TerminalPositionBeforeInsertion",
                    _terminalPositionBeforeInsertion,
                    value,
                    (int c, TransactionItemCallbackReason _) => { _terminalPositionBeforeInsertion = c; },
                    TransactionHints.Semantic);
                _terminalPositionBeforeInsertion = value;
            }
        }

        public UnbundleBundleReadPoser ReadPoser
        {
            get { return _readPoser; }
            set
            {
                // Equal assignments are skipped, so no-op sets stay out of the transaction.
                if (_readPoser != value)
                {
                    this.TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "ReadPoser",
                        _readPoser,
                        value,
                        (UnbundleBundleReadPoser val, TransactionItemCallbackReason _) => { _readPoser = val; },
                        TransactionHints.Semantic);
                    _readPoser = value;
                }
            }
        }

        /// <summary>
        /// Receives the diagram as a parameter so OnDeleted can search the former owner after
        /// removal. The owner is cast without a check to InPlaceElementStructure, and the first
        /// write-poser tunnel pointing back at this node is returned, or null.
        /// </summary>
        private UnbundleBundleWritePoserOuterTunnel GetPairedWritePoserOuterTunnelFromOwner(NestedDiagram owningDiagram)
        {
            if (owningDiagram == null)
            {
                return null;
            }
            return ((InPlaceElementStructure)owningDiagram.Owner).BorderNodes
                .OfType<UnbundleBundleWritePoserOuterTunnel>()
                .FirstOrDefault(tunnel => tunnel.PairedWritePoser == this);
        }

        /// <summary>
        /// Recomputed by a border-node scan on each read; it is null when this node is not on a
        /// NestedDiagram.
        /// </summary>
        public UnbundleBundleWritePoserOuterTunnel PairedWritePoserOuterTunnel
        {
            get { return GetPairedWritePoserOuterTunnelFromOwner(this.Owner as NestedDiagram); }
        }

        IReadPoser IWritePoser.ReadPoser
        {
            get { return ReadPoser; }
            // A non-null IReadPoser of another type makes this cast throw InvalidCastException.
            set { ReadPoser = (UnbundleBundleReadPoser)value; }
        }

        public InPlaceElementStructure InPlaceElementStructure
        {
            get
            {
                Diagram diagram = this.Owner as Diagram;
                if (diagram == null)
                {
                    return null;
                }
                return diagram.Owner as InPlaceElementStructure;
            }
        }

        /// <summary>
        /// Any new owner that is not a NestedDiagram, null included, counts as removal.
        /// </summary>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);
            if (!(this.Owner is NestedDiagram))
            {
                OnDeleted(oldOwner as NestedDiagram);
            }
        }

        /// <summary>
        /// The read node is held by reference, but the tunnel must be found through the old diagram
        /// because this node no longer has a NestedDiagram owner.
        /// </summary>
        private void OnDeleted(NestedDiagram oldOwner)
        {
            if (ReadPoser != null)
            {
                ReadPoser.Delete();
            }
            UnbundleBundleWritePoserOuterTunnel outerTunnel = GetPairedWritePoserOuterTunnelFromOwner(oldOwner);
            if (outerTunnel != null)
            {
                outerTunnel.Delete();
            }
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitUnbundleBundleWritePoser(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }

        public override bool CheckModel(ValidationContext context)
        {
            context.Assert(this.InPlaceElementStructure != null, "no owning in-place element structure!");
            context.Assert(ReadPoser != null, "no matching read poser");
            context.Assert(PairedWritePoserOuterTunnel != null, "no matching write poser outer tunnel");
            // The two chunk counts must agree only on a Complete validation pass.
            if (context.State == ValidationState.Complete)
            {
                context.Assert(this.VerticalChunkCount == ReadPoser.VerticalChunkCount);
            }
            foreach (PropertyItemTerminal terminal in this.PropertyItemTerminalsInSourceModelOrder)
            {
                // Every item must be write-only, the reverse of the read node's rule.
                context.Assert(terminal.Action == NIFieldAccessPolicies.WriteOnly, "property item has wrong action");
            }
            return base.CheckModel(context);
        }

        /// <summary>
        /// Keeps at least the read node's chunks that carry wired terminals: a desired 1 with 3
        /// such chunks yields 3. With no read node, the desired count is returned unchanged.
        /// </summary>
        public override int CoerceVerticalChunkCount(int desiredChunkCount, GrowNodeResizeDirection direction)
        {
            if (ReadPoser != null)
            {
                return Math.Max(((IVerticalGrowNode)ReadPoser).GetVerticalChunksThatMustRemainBecauseOfWiredTerminals(direction), desiredChunkCount);
            }
            return desiredChunkCount;
        }

        /// <summary>
        /// A grow-node destination receives this node's chunk count, resized from the bottom; any
        /// other destination gets only the base transfer.
        /// </summary>
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);
            IVerticalGrowNode growNode = destination as IVerticalGrowNode;
            if (growNode != null)
            {
                growNode.SetVerticalChunkCount(this.VerticalChunkCount, GrowNodeResizeDirection.Bottom);
            }
        }

        public override PropertyNodeFilterProviderBase CreateFilterProvider(IPropertyNodeTypeBehaviorProvider typeBehaviorProvider)
        {
            return new UnbundleBundlePoserNodeFilterProvider(typeBehaviorProvider, this.FilterIdentifier, this.FilterData, this.SubItems);
        }

        /// <summary>
        /// Only this flag is true among the five, the same as on the read node.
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

        public override void EnsureView(EnsureViewHints hints)
        {
            EnsureViewWork(hints);
            base.EnsureView(hints);
        }

        private void EnsureViewWork(EnsureViewHints hints)
        {
            if (PairedWritePoserOuterTunnel != null)
            {
                // Places the tunnel one top-border thickness below this node; for example, a Top
                // of 30 with a border of 8 gives 38.
                PairedWritePoserOuterTunnel.Top = this.Top + this.InPlaceElementStructure.OuterBorderThickness.Top;
            }
        }

        /// <summary>
        /// Property paths default to write-only access for this node, which is what CheckModel
        /// requires of each item.
        /// </summary>
        protected override NIFieldAccessPolicies DefaultPropertyPathAccessPolicy
        {
            get { return NIFieldAccessPolicies.WriteOnly; }
        }
    }
}
