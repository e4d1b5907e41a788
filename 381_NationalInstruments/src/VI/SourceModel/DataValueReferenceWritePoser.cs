using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Data Value Reference Write Poser in the LabVIEW NXG User Interface In
    /// Place Element Structure node.
    /// </summary>
    public class DataValueReferenceWritePoser : Tunnel, IWritePoser
    {
        /// <summary>
        /// The static symbol for the strongly typed data getter/setter for the ReadPoser property.
        /// </summary>
        public static readonly PropertySymbol DataValueReferenceReadPoserPropertySymbol = 
            ExposeStaticPropertyForLinkedContextPropagation<DataValueReferenceWritePoser>(
                "DataValueReferenceReadPoser",
                obj => obj.ReadPoser,
                (obj,value) => obj.ReadPoser = (DataValueReferenceReadPoser)value,
                PropertySerializers.NonObservingIdentifierReferenceSerializer);
        /// <summary>
        /// This order differs from the read poser. It matches creation order: inner data value,
        /// outer reference, outer error.
        /// </summary>
        private static readonly string[] _terminalHelpIds = { "data value", "data value reference", "error out" };
        private DataValueReferenceReadPoser _dataValueReferenceReadPoser;
        /// <summary>
        /// This is the XML element name and the parser factory key for saved write posers.
        /// </summary>
        private const string ElementName = @"InPlaceElementStructure.WritePoser";
        /// <summary>
        /// Gets the local name of the element as an XName, which includes both the name and
        /// its namespace.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrument.XmlNamespace);
        /// <summary>
        /// Gets a string indicating the type of source model object, which is the domain
        /// plus the name of the element.
        /// </summary>
        public override string SpecificKind => DomainName + ":InPlaceElementStructure.WriteDataValueReferenceElement";
        /// <summary>
        /// Creates a new instance of the <see cref="DataValueReferenceWritePoser"/> class
        /// using a Source Model Element Create Info instance.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// A Source Model Element Create Info instance that defines the element to be created.
        /// </param>
        /// <returns>The created <see cref="DataValueReferenceWritePoser"/> instance.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrument.XmlNamespace)]
        public static DataValueReferenceWritePoser Create(IElementCreateInfo elementCreateInfo)
        {
            var io = new DataValueReferenceWritePoser();
            io.Init(elementCreateInfo);
            return io;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DataValueReferenceWritePoser"/> class.
        /// </summary>
        public DataValueReferenceWritePoser()
        {
            // The write poser mirrors the read poser, docking on the right with the reference and
            // error terminals on the outer side.
            Docking = BorderNodeDocking.Right;
            var dataValueTerminal = MakePrimaryInnerTerminal();
            var dataValueReferenceTerminal = MakePrimaryOuterTerminal();
            // The error terminal is an outer terminal here, so it becomes Index 2 after the two
            // primary terminals.
            var errorTerminal = MakeOuterTerminal("o", _terminalHelpIds[2]);
            SetIconViewGeometry(dataValueTerminal, dataValueReferenceTerminal, errorTerminal, false);
        }
        /// <summary>
        /// Creates the documentation that describes the purpose of the requested terminal.
        /// </summary>
        /// <param name="terminal">The terminal for which to return the documentation.</param>
        /// <returns>A new instance of <see cref="IDocumentation"/>.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // This throws if terminal.Index is 3 or more, because there are only three help ids.
            return new Documentation
            {
                Name = _terminalHelpIds[terminal.Index],
            };
        }
        /// <summary>
        /// The parameter order follows creation order, not the read poser's order;
        /// EnsureTerminalHotspots passes terminals by index.
        /// </summary>
        private void SetIconViewGeometry(
            BorderNodeTerminal dataValueTerminal, 
            BorderNodeTerminal dataValueReferenceTerminal,
            BorderNodeTerminal errorTerminal,
            bool onlySetHotspots)
        {
            if(!onlySetHotspots)
            {
                // Set the bounds to the node bounds to support resizing.
                Bounds = new SMRect(Left, Top, 40, 40);

                // Set the directions of the terminals that were created in the default constructor.
                dataValueTerminal.Direction = Direction.Input;
                // The data value comes in from the nested diagram, and the reference goes out to the
                // outside.
                dataValueReferenceTerminal.Direction = Direction.Output;
                errorTerminal.Direction = Direction.Output;

                // Set the terminal identifiers.
                dataValueTerminal.TerminalIdentifier = "wi0";
                dataValueReferenceTerminal.TerminalIdentifier = "wo0";
                errorTerminal.TerminalIdentifier = "wo1";

                // Set the data types of the terminals that were created in the default constructor.
                dataValueTerminal.DataType = PFTypes.Void;
                dataValueReferenceTerminal.DataType = PFTypes.Void;
                errorTerminal.DataType = PFTypes.Error;
            }

            // The inner data terminal sits on the left edge at (0, 5). The outer terminals sit on
            // the right edge at x = 40, with the reference at y = 5 and the error at y = 35.
            dataValueTerminal.Hotspot = new SMPoint(0, 5);
            dataValueReferenceTerminal.Hotspot = new SMPoint(40, 5);
            errorTerminal.Hotspot = new SMPoint(40, 35);
        }

        /// <summary>
        /// Gets or sets the ReadPoser property.
        /// </summary>
        public DataValueReferenceReadPoser ReadPoser
        {
            get { return _dataValueReferenceReadPoser; }
            set
            {
                // The equality check prevents duplicate transaction entries when the same value is
                // assigned again.
                if (_dataValueReferenceReadPoser != value)
                {
                    this.TransactionRecruiter.EnlistPropertyItem(this,
                        nameof(ReadPoser),
                        _dataValueReferenceReadPoser,
                        value,
                        (val, _) =>
                        {
                            _dataValueReferenceReadPoser = val;
                        },
                        TransactionHints.Semantic);
                    // The field is assigned after enlisting so the old value is captured for undo.
                    _dataValueReferenceReadPoser = value;
                }
            }
        }
        IReadPoser IWritePoser.ReadPoser
        {
            get { return ReadPoser; }
            set { ReadPoser = (DataValueReferenceReadPoser)value; }
        }
        /// <summary>
        /// Gets a value indicating the multiplicity.
        /// </summary>
        public override BorderNodeMultiplicity Multiplicity => BorderNodeMultiplicity.Single;
        /// <summary>
        /// Gets a value indicating whether a composite wire joint can be trimmed.
        /// </summary>
        public override bool CanTrimCompositeWireJoint => false;
        /// <summary>
        /// Gets a value indicating whether the node should be removed when it is disconnected.
        /// </summary>
        public override bool RemoveOnDisconnected => false;
        /// <summary>
        /// Gets a value indicating whether the node terminal identifiers match its alias parent.
        /// </summary>
        public override bool TerminalIdentifiersMatchAliasParent => false;
        /// <summary>
        /// Gets the structure this element is on.
        /// </summary>
        public InPlaceElementStructure InPlaceElementStructure => Structure as InPlaceElementStructure;
        /// <summary>
        /// Gets the default size for this element.
        /// </summary>
        public override SMSize DefaultSize => new SMSize(40, 40);
        /// <summary>
        /// Ensures the view for the border node's directionality because of a Source Model transaction.
        /// </summary>
        /// <param name="hints">
        /// The kinds of Source Model updates that need to be performed on the node.
        /// </param>
        /// <param name="oldBoundsMinusNewBounds">The distance between the old and new key child's bounds. This is only applicable on custom resize.</param>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            EnsureViewWork(hints, oldBoundsMinusNewBounds);
        }
        /// <summary>
        /// Ensures the view for the border node because of a Source Model transaction.
        /// </summary>
        /// <param name="hints">
        /// The kinds of Source Model updates that need to be performed on the border node.
        /// </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            EnsureViewWork(hints, new RectDifference(0, 0, 0, 0));
            // Unlike the read poser, this view update also re-registers terminal aliases every
            // time it is on a structure.
            if (InPlaceElementStructure != null)
                EnsureTerminals();
        }
        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // A write poser not yet on a structure skips layout, including the ReadPoser access
            // below.
            if (Structure == null)
                return;
            Docking = BorderNodeDocking.Right;
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            // This throws if no read poser is linked. It keeps the pair vertically aligned by
            // copying this node's Top onto the read poser.
            ReadPoser.Top = Top;
            EnsureTerminalHotspots();
        }
        /// <summary>
        /// Ensure the terminals.
        /// </summary>
        public void EnsureTerminals()
        {
            // Only the first inner terminal is aliased, and if there is none, null is passed.
            InPlaceElementStructure.NestedDiagram.AddTerminalAlias(InnerTerminals.FirstOrDefault());
            foreach(var t in OuterTerminals)
                InPlaceElementStructure.AddTerminalAlias(t);
            EnsureTerminalHotspots();
        }

        private void EnsureTerminalHotspots()
        {
            // This assumes the three constructor terminals in creation order.
            var terminals = BorderNodeTerminals.ToList();
            SetIconViewGeometry(terminals[0], terminals[1], terminals[2], true);
        }
        /// <summary>
        /// This method is called after the owner of the element has been changed
        /// in a new transaction.
        /// </summary>
        /// <param name="oldOwner">The previous owner of the element.</param>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);

            // Losing a SimpleStructure owner deletes the linked read poser too, matching the read
            // poser's own rule.
            var structure = Owner as SimpleStructure;
            if (structure == null)
            {
                OnDeleted();
                return;
            }
            structure.AssociateBorderNodeWithSimpleStructure(this);
        }
        /// <summary>
        /// Deletes the paired read poser, if any.
        /// </summary>
        private void OnDeleted()
        {
            if (ReadPoser != null)
                ReadPoser.Delete();
        }

        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var v = visitor as IVirtualInstrumentVisitor;
            if (v == null)
            {
                base.AcceptVisitor(visitor);
            }
            else
            {
                // The base visit placement follows BaseCalling: before when Called, after when
                // Base.
                if (v.BaseCalling == ElementVisitorBaseCalling.Called)
                    base.AcceptVisitor(visitor);
                v.VisitDataValueReferenceWritePoser(this);
                if (v.BaseCalling == ElementVisitorBaseCalling.Base)
                    base.AcceptVisitor(visitor);
            }
        }
        /// <summary>
        /// Gets a string indicating the specific kind of terminal. This
        /// string is combined with the element's specific kind to
        /// produce the hierarchical help identifier for the terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The help identifier string.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return $"{SpecificKind}.{_terminalHelpIds[terminal.Index]}";
        }
    }
}
