using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MocCommon.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Unbundle Bundle Write Poser
    /// </summary>
    public class UnbundleBundleWritePoser : BasePropertyNode, IStructureBuiltIn, IWritePoser
    {
        #region Fields
        /// <summary>
        /// The XML element name
        /// </summary>
        private const string ElementName = "InPlaceElementStructure.UnbundleBundleWritePoser";

        /// <summary>
        /// Stores the <see cref="UnbundleBundleReadPoserPropertySymbol"/> property
        /// </summary>
        public static readonly PropertySymbol UnbundleBundleReadPoserPropertySymbol = Element.ExposeStaticPropertyForLinkedContextPropagation<UnbundleBundleWritePoser>("UnbundleBundleReadPoser", obj => obj.ReadPoser, (obj, value) => obj.ReadPoser = (UnbundleBundleReadPoser)value, PropertySerializers.NonObservingIdentifierReferenceSerializer);

        /// <summary>
        /// the corresponding read poser
        /// field.
        /// </summary>
        private UnbundleBundleReadPoser _readPoser;

        /// <summary>
        /// the terminal position before this node was inserted
        /// </summary>
        private int _terminalPositionBeforeInsertion;
        #endregion
        #region Public Interface
        #region Construction
        /// <summary>
        /// Gets the XML element name
        /// </summary>
        /// <value>
        /// </value>
        /// <returns>A <see cref="T:System.Xml.Linq.XName"/> that is the name of the XML
        ///                         This XML element name.</returns>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, LVElements.LVNamespaceName);
            }
        }

        /// <summary>
        /// Gets the specific kind string.
        /// </summary>
        /// <value>The specific kind string.</value>
        public override string SpecificKind
        {
            get { return DomainName + ":InPlaceElementStructure.BundleElements"; }
        }

        /// <summary>
        /// Create a Unbundle Bundle Write Poser for an in place structure
        /// </summary>
        /// <param name="elementCreateInfo">Initializes the element</param>
        /// <returns>A configured UnbundleBundleWritePoser</returns>
        [XmlParserFactoryMethod("InPlaceElementStructure.UnbundleBundleWritePoser", LVElements.LVNamespaceName)]
        public static UnbundleBundleWritePoser Create(IElementCreateInfo elementCreateInfo)
        {
            var localInstance = new UnbundleBundleWritePoser();
            localInstance.Init(elementCreateInfo);
            return localInstance;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnbundleBundleWritePoser" /> class
        /// </summary>
        public UnbundleBundleWritePoser()
        {
            // Starts as an empty cluster with no input terminal; the write mode set next makes
            // every property item a write, which CheckModel asserts.
            this.SetupDefaults(PFTypes.EmptyCluster, inputTerminal:false);
            SetMode(PropertyNodeMode.Write);
        }

        /// <summary>
        /// Gets or sets the terminal position before this node was inserted
        /// </summary>
        /// <value>The terminal position before insertion.</value>
        public int TerminalPositionBeforeInsertion
        {
            get { return _terminalPositionBeforeInsertion; }
            set
            {
                // This is enlisted even when the value is unchanged, so every set adds an undo
                // entry; undo then restores the recorded insertion position.
                TransactionRecruiter.EnlistPropertyItem(this, "TerminalPositionBeforeInsertion", _terminalPositionBeforeInsertion, value, (c, _) => _terminalPositionBeforeInsertion = c, TransactionHints.Semantic);
                _terminalPositionBeforeInsertion = value;
            }
        }

        /// <summary>
        /// Gets or sets the reader poser responsible for extracting the elements
        /// </summary>
        /// <value>The read poser.</value>
        public UnbundleBundleReadPoser ReadPoser
        {
            get { return _readPoser; }
            set
            {
                // Transactional like the outer tunnel's links, so undo restores the pairing.
                if (_readPoser != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "ReadPoser", _readPoser, value, (val, _) => _readPoser = val, TransactionHints.Semantic);
                    _readPoser = value;
                }
            }
        }

        /// <summary>
        /// Gets the outer tunnel paired with this node from the structure owning the given diagram.
        /// </summary>
        /// <param name="owningDiagram">The in-place structure read poser's owning diagram</param>
        /// <returns>An <see cref="UnbundleBundleWritePoserOuterTunnel"/> if one is found on the owning structure.</returns>
        private UnbundleBundleWritePoserOuterTunnel GetPairedWritePoserOuterTunnelFromOwner(NestedDiagram owningDiagram)
        {
            if (owningDiagram == null)
            {
                return null;
            }
            // The owner of a NestedDiagram is cast straight to InPlaceElementStructure, which
            // throws if the diagram belongs to some other structure. The lookup is a linear scan
            // comparing references, because several such tunnels can exist (Multiplicity is
            // Multiple).
            return ((InPlaceElementStructure)owningDiagram.Owner).BorderNodes.OfType<UnbundleBundleWritePoserOuterTunnel>()
                .FirstOrDefault(tunnel => ReferenceEquals(tunnel.PairedWritePoser, this));
        }

        /// <summary>
        /// Gets the corresponding write poser outer tunnel
        /// </summary>
        public UnbundleBundleWritePoserOuterTunnel PairedWritePoserOuterTunnel
        {
            // The tunnel is not stored here; it is found again on each access, so it returns null
            // once this node has left its nested diagram.
            get { return GetPairedWritePoserOuterTunnelFromOwner(Owner as NestedDiagram); }
        }

        IReadPoser IWritePoser.ReadPoser
        {
            get { return ReadPoser; }
            set { ReadPoser = (UnbundleBundleReadPoser)value; }
        }

        /// <summary>
        /// Gets the in-place element structure that owns this element.
        /// </summary>
        /// <value>The in-place element structure.</value>
        public InPlaceElementStructure InPlaceElementStructure
        {
            get { return (Owner as Diagram)?.Owner as InPlaceElementStructure; }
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
            // Leaving a nested diagram is treated as deletion. The old owner is passed in because
            // Owner no longer leads to the structure that holds the outer tunnel.
            if (Owner is NestedDiagram == false)
            {
                OnDeleted(oldOwner as NestedDiagram);
            }
        }

        /// <summary>
        /// Called when this node is deleted to delete the associated read poser node as well
        /// when the node's owner is assigned to null.
        /// </summary>
        /// <param name="oldOwner">The old owner.</param>
        private void OnDeleted(NestedDiagram oldOwner)
        {
            if (ReadPoser != null)
            {
                ReadPoser.Delete();
            }
            // The tunnel is found through the old diagram, since PairedWritePoserOuterTunnel would
            // now return null.
            var tunnel = GetPairedWritePoserOuterTunnelFromOwner(oldOwner);
            tunnel?.Delete();
        }
        #endregion

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor)
            {
                var vi = (IVirtualInstrumentVisitor)visitor;
                if (vi.BaseCalling == ElementVisitorBaseCalling.BeforeElementSpecificCallOnElement)
                {
                    base.AcceptVisitor(visitor);
                }
                vi.VisitUnbundleBundleWritePoser(this);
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
        #endregion
        #region Verification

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
            context.Assert(PairedWritePoserOuterTunnel != null, "no matching write poser outer tunnel");

            // The chunk counts are compared only on clean wiring, since the counts can differ
            // while the read and write sides are being resized.
            if (context.State == ValidationState.CleanWiring)
            {
                // Verify that our vertical chunk count is the same as our read poser's
                context.Assert(VerticalChunkCount == ReadPoser.VerticalChunkCount);
            }
            foreach (PropertyItemTerminal item in PropertyItemTerminalsInSourceModelOrder)
            {
                // Every property item must write; a read item here would mean the node's mode and
                // its items disagree.
                context.Assert(item.Action == NIFieldAccessPolicies.Write, "property item has wrong action");
            }
            return base.CheckModel(context);
        }
        #endregion
        #region IVerticalGrowNode implementation
        public override int CoerceVerticalChunkCount(int desiredChunkCount, GrowNodeResizeDirection direction)
        {
            if (ReadPoser != null)
            {
                // The node cannot shrink below the number of chunks the read poser still has
                // wired. For example, with 3 wired chunks, a request for 1 gives 3.
                return Math.Max(ReadPoser.GetVerticalChunksThatMustRemainBecauseOfWiredTerminals(direction), desiredChunkCount);
            }
            return desiredChunkCount;
        }
        #endregion
        #region CopyPaste
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);

            var growDestination = destination as IVerticalGrowNode;
            if (growDestination != null)
            {
                // The chunk count is copied after the base transfer so that the pasted or copied
                // node keeps the same number of element terminals.
                growDestination.SetVerticalChunkCount(this.VerticalChunkCount);
            }
        }

        #endregion
        #region IStructureBuiltIn implementation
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
            var writePoser = PairedWritePoserOuterTunnel;
            if (writePoser != null)
            {
                // The nested-diagram Top is converted back to the outer tunnel's coordinates by
                // adding the border, the inverse of the tunnel's own EnsureViewWork. This
                // dereferences InPlaceElementStructure whenever a tunnel is found.
                writePoser.Top = Top +InPlaceElementStructure.OuterBorderThickness.Top;
            }
        }
        #endregion

        /// <summary>
        /// Returns the appropriate default access policy for a property path
        /// </summary>
        /// <value>The default property path access policy.</value>
        protected override NIFieldAccessPolicies DefaultPropertyPathAccessPolicy
        {
            get { return NIFieldAccessPolicies.Write; }
        }
    }
}
