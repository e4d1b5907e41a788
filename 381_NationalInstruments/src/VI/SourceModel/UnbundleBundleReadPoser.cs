using System;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A UnbundleBundleReadPoser is used to support writing and reading all parameters
    /// in the parent structure at once.  It pairs with a UnbundleBundleWritePoser.
    /// </summary>
    /// <NonCustomerFacing></NonCustomerFacing>
    /// <PublicAPI>Unsupported</PublicAPI>
    public class UnbundleBundleReadPoser : MocCommon.SourceModel.BasePropertyNode, IStructureBuiltIn, IReadPoser
    {
        /// <summary>
        /// Name used for persistence.
        /// </summary>
        private const string ElementName = "InPlaceElementStructure.UnbundleBundleReadPoser";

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
                return DomainName + ":InPlaceElementStructure.UnbundleElements";
            }
        }

        /// <summary>
        /// IdContainer used to parse the write poser's ID.
        /// </summary>
        private IdContainer _idContainer = new IdContainer();

        /// <summary>
        /// The terminal index for parsing order.
        /// </summary>
        private int _terminalPositionBeforeInsertion;

        /// <summary>
        /// Constructor
        /// </summary>
        public UnbundleBundleReadPoser()
        {
            // The node starts out typed as an empty cluster and set to read-posing mode.
            SetupDefaults(PFTypes.EmptyCluster);
            SetMode(PropertyNodeMode.ReadPosing);
        }

        /// <summary>
        /// Get or set the index of the terminal within the parent
        /// running the read poser before the insertion of the write
        /// poser. Only used for backwards-compatibility. Thus we should
        /// not consider this as a part of the regular model during clone,
        /// undo etc.
        /// </summary>
        public int TerminalPositionBeforeInsertion
        {
            get { return _terminalPositionBeforeInsertion; }
            set
            {
                // The undo callback assigns the restored value to the captured parameter rather
                // than to the field. Undo therefore leaves _terminalPositionBeforeInsertion
                // unchanged, which matches the summary's note that this value sits outside regular
                // undo.
                TransactionRecruiter.EnlistPropertyItem(this, "TerminalPositionBeforeInsertion",
                    _terminalPositionBeforeInsertion, value,
                    (c, ignored) => value = c,
                    TransactionHints.Semantic);
                _terminalPositionBeforeInsertion = value;
            }
        }

        /// <summary>
        /// Element factory function
        /// </summary>
        /// <param name="elementCreateInfo">Create-time information</param>
        /// <returns>New element</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.Vi)]
        public static UnbundleBundleReadPoser Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new UnbundleBundleReadPoser();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// The IdContainer used to parse the write poser's identifier.
        /// </summary>
        public IdContainer WritePoserIdentifierFromParse
        {
            get { return _idContainer; }
            set { _idContainer = value; }
        }

        /// <summary>
        /// The match write poser node
        /// </summary>
        private UnbundleBundleWritePoser _writePoser;

        /// <summary>
        /// The match write poser node
        /// </summary>
        public UnbundleBundleWritePoser WritePoser
        {
            get { return _writePoser; }
            set
            {
                if (_writePoser != value)
                {
                    // The old value is enlisted before the assignment, so undo can put back the
                    // previous write poser.
                    TransactionRecruiter.EnlistPropertyItem(this, "WritePoser", _writePoser, value,
                        (val, _) => _writePoser = val,
                        TransactionHints.Semantic);
                    _writePoser = value;
                }
            }
        }

        /// <summary>
        /// Return the paired read poser outer tunnel found on the owner of the given diagram, otherwise null.
        /// </summary>
        /// <param name="owningDiagram">The diagram owning this node.</param>
        /// <returns>Null if no outer tunnel was found.</returns>
        private UnbundleBundleReadPoserOuterTunnel GetPairedReadPoserOuterTunnelFromOwner(NestedDiagram owningDiagram)
        {
            if (owningDiagram == null)
            {
                return null;
            }

            // The hard cast throws when the diagram's owner is not an InPlaceElementStructure. The
            // tunnel is found by a reference match on PairedReadPoser, and the first match wins.
            var tunnels = (((InPlaceElementStructure)owningDiagram.Owner).BorderNodes).OfType<UnbundleBundleReadPoserOuterTunnel>();
            return tunnels.FirstOrDefault(tunnel => tunnel.PairedReadPoser == this);
        }

        /// <summary>
        /// Return the paired read poser outer tunnel.  This version is the property accessor
        /// that relies on it to be parented correctly.
        /// </summary>
        public UnbundleBundleReadPoserOuterTunnel PairedReadPoserOuterTunnel
        {
            get
            {
                // This returns null whenever the node is not parented under a NestedDiagram.
                return GetPairedReadPoserOuterTunnelFromOwner(Owner as NestedDiagram);
            }
        }

        // hide the bogus IWritePoser inherited from IReadPoser
        IWritePoser IReadPoser.WritePoser
        {
            get
            {
                return WritePoser;
            }
            set
            {
                // The hard cast throws for any IWritePoser that is not an
                // UnbundleBundleWritePoser. A null value clears the pairing.
                WritePoser = (UnbundleBundleWritePoser)value;
            }
        }

        /// <summary>
        /// Convenience property to access the owner as an InPlaceElementStructure.
        /// </summary>
        public InPlaceElementStructure InPlaceElementStructure
        {
            get
            {
                // An in-place structure doesn't have a diagram. However, the read poser does, so
                // until that is fixed...
                var v = Owner as Diagram;
                if (v == null)
                {
                    return null;
                }
                // The node sits on a diagram inside the structure, so the structure is found two
                // ownership levels up.
                return v.Owner as InPlaceElementStructure;
            }
        }

        /// <summary>
        /// On the event of this node getting deleted, delete the partners.
        /// </summary>
        /// <param name="oldOwner">see base.</param>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);

            // when deleting, there are cases where it passes all the way up and deletes self,
            if (!(Owner is NestedDiagram))
            {
                // The old owner is passed in because, once the node is unparented,
                // PairedReadPoserOuterTunnel can no longer find the tunnel through the current
                // Owner.
                OnDeleted(oldOwner as NestedDiagram);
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
        /// Performs the partner deletion.  The second argument should only be needed
        /// when we are deleting but hadn't been parented yet, e.g., on cancel that was
        /// started in placement.
        /// </summary>
        /// <param name="oldOwner">Old owner.</param>
        private void OnDeleted(NestedDiagram oldOwner)
        {
            if (WritePoser != null)
            {
                WritePoser.Delete();
            }

            // The tunnel is looked up through the former diagram. When oldOwner is null, as when
            // the node was never parented, no tunnel is found and only the write poser is deleted.
            var tunnel = GetPairedReadPoserOuterTunnelFromOwner(oldOwner);
            if (tunnel != null)
            {
                tunnel.Delete();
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
                if (nodeVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeChildren)
                {
                    base.AcceptVisitor(visitor);
                }

                nodeVisitor.VisitUnbundleBundleReadPoser(this);

                if (nodeVisitor.BaseCalling == ElementVisitorBaseCalling.AfterChildren)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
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
            context.Assert(PairedReadPoserOuterTunnel != null, "no matching read poser outer tunnel");

            // Chunk counts are compared only in the nominal validation state. This check
            // dereferences WritePoser and throws if the assertion above failed.
            if (context.State == ValidationState.Nominal)
            {
                context.Assert(VerticalChunkCount == WritePoser.VerticalChunkCount);
            }

            foreach (var terminal in PropertyItemTerminalsInSourceModelOrder)
            {
                // Every property item on a read poser must read. Writing belongs to the paired
                // write poser.
                context.Assert(terminal.Action == NIFieldAccessPolicies.Reading, "property item has wrong action");
            }

            return base.CheckModel(context);
        }

        /// <summary>
        /// See base.
        /// </summary>
        /// <param name="desiredChunkCount">see base.</param>
        /// <param name="direction">see base.</param>
        /// <returns>see base.</returns>
        public override int CoerceVerticalChunkCount(int desiredChunkCount, GrowNodeResizeDirection direction)
        {
            // we can do this since WritePoser exists on all quantum property nodes
            if (WritePoser != null)
            {
                // return the max of our own value and the number that needs to remain
                // because of wiring.
                return Math.Max(WritePoser.GetVerticalChunksThatMustRemainBecauseOfWiredTerminals(direction), desiredChunkCount);
            }

            // With no write poser there are no wiring constraints, so the requested count is
            // accepted as it is.
            return desiredChunkCount;
        }

        /// <summary>
        /// See base.
        /// </summary>
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            // The base transfer runs first, then the chunk count is copied so that a destination
            // grow node ends up the same size.
            base.TransferProperties(destination, options);

            var vgn = destination as IVerticalGrowNode;
            if (vgn != null)
            {
                vgn.SetVerticalChunkCount(VerticalChunkCount, GrowNodeResizeDirection.Default);
            }
        }

        /// <summary>
        /// See base.
        /// </summary>
        /// <param name="hints">see base.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            EnsureViewWork(hints);
            base.EnsureView(hints);
        }

        /// <summary>
        /// Common visual element code.
        /// </summary>
        /// <param name="hints">see base.</param>
        private void EnsureViewWork(EnsureViewHints hints)
        {
            // Each access to PairedReadPoserOuterTunnel repeats the border-node search.
            // InPlaceElementStructure is assumed non-null once a tunnel has been found.
            if (PairedReadPoserOuterTunnel != null)
            {
                // The outer tunnel is pushed down by the top border thickness, the inverse of the
                // tunnel's own layout. For example, a read poser Top of 94 with a border of 6
                // places the tunnel at 100.
                PairedReadPoserOuterTunnel.Top = Top + InPlaceElementStructure.OuterBorderThickness.Top;
            }
        }

        // this exposes a static serialized property value
        /// <summary>
        /// The builtin write poser property symbol
        /// </summary>
        public readonly static PropertySymbol WritePoserPropertySymbol = ExposeStaticProperty<UnbundleBundleReadPoser>("WritePoser",
            obj =>
            {
                if (obj.WritePoser != null)
                {
                    // On save, the live write poser's identifier replaces the parsed one, so the
                    // stored ID follows the current pairing.
                    obj.WritePoserIdentifierFromParse.Identifier = obj.WritePoser.Identifier;
                }
                return obj.WritePoserIdentifierFromParse;
            },
            (obj, value) =>
            {
                var idContainer = (IdContainer)value;
                if (idContainer == null)
                {
                    // A null value only resets the identifier, so the container is never left
                    // null.
                    obj.WritePoserIdentifierFromParse.Identifier = Linking.ContentId.EmptyId;
                }
                else
                {
                    obj.WritePoserIdentifierFromParse = idContainer;
                }

                if (obj.WritePoser != null)
                {
                    // A write poser that is already attached during parse takes the parsed
                    // identifier, which keeps the pair's IDs matched after a load.
                    obj.WritePoser.SetIdentifier(obj.WritePoserIdentifierFromParse.Identifier);
                }
            },
            PropertySerializers.IdContainerSerializer
        );

        // composition-style
        /// <summary>
        /// See base.
        /// </summary>
        public readonly static PropertySymbol UnbundleBundleWritePoserPropertySymbol =
            ExposeStaticPropertyForLinkedContextPropagation<UnbundleBundleReadPoser>("UnbundleBundleWritePoser",
                obj => obj.WritePoser, (obj, value) => obj.WritePoser = (UnbundleBundleWritePoser)value,
                PropertySerializers.NonObservingIdentifierReferenceSerializer
            );
    }
}
