using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.DataTypes;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Data Value Reference Read Poser in the LabVIEW NXG User Interface In
    /// Place Element Structure node.
    /// </summary>
    public class DataValueReferenceReadPoser : Tunnel, IReadPoser
    {
        /// <summary>
        /// The static symbol for the strongly typed data getter/setter for the WritePoser property.
        /// </summary>
        public static readonly PropertySymbol WritePoserPropertySymbol = 
            ExposeStaticProperty<DataValueReferenceReadPoser>(
                "WritePoser",
                obj => 
                {
                    // A linked write poser's current identifier is copied into the cached
                    // container first, so the serialized id follows the live object rather than
                    // the value read at load time.
                    if(obj.WritePoser != null)
                        obj.WritePoserIdentifierFromParse.Identifier = ((Content)obj.WritePoser).Identifier;
                    // With no write poser linked yet, this returns whatever id was parsed, which
                    // is what lazy linking later resolves.
                    return obj.WritePoserIdentifierFromParse;
                },
                (obj,value) =>
                {
                    // The cast assumes the serializer only ever passes an IdContainer or null.
                    IdContainer newId = (IdContainer)value;
                    // Null clears the id but keeps the existing container instance, so holders of
                    // the old container see the empty id.
                    if(newId == null)
                    {
                        // Being set to null means get rid of the old stuff.
                        obj.WritePoserIdentifierFromParse.Identifier = ContentId.EmptyId;
                    }
                    else
                    {
                        // Otherwise, keep the given id container.
                        obj.WritePoserIdentifierFromParse = newId;
                    }
                    // The live write poser's identifier is kept in step with the container, so
                    // both sides agree after a set.
                    if(obj.WritePoser != null)
                        ((Content)obj.WritePoser).SetIdentifier(obj.WritePoserIdentifierFromParse.Identifier);
                },
                PropertySerializers.IdContainerSerializer,
                null);
        /// <summary>
        /// The static symbol for the value getter/setter for the DataValueReferenceWritePoser property.
        /// </summary>
        public static readonly PropertySymbol DataValueReferenceWritePoserPropertySymbol = 
            ExposeStaticPropertyForLinkedContextPropagation<DataValueReferenceReadPoser>(
                "DataValueReferenceWritePoser",
                obj => obj.WritePoser,
                (obj,value) => obj.WritePoser = (DataValueReferenceWritePoser)value,
                PropertySerializers.NonObservingIdentifierReferenceSerializer);
        /// <summary>
        /// The order of these help ids must match terminal.Index as set by the constructor: data
        /// value, error, data value reference.
        /// </summary>
        private static readonly string[] _terminalHelpIds = { "data value", "error out", "data value reference" };
        private DataValueReferenceWritePoser _writePoser;
        private IdContainer _idContainer = new IdContainer();
        /// <summary>
        /// This name is both the XML element and the parser factory key; renaming it breaks loading
        /// of saved files.
        /// </summary>
        private const string ElementName = @"InPlaceElementStructure.ReadPoser";
        /// <summary>
        /// Gets the local name of the element as an XName, which includes both the name and
        /// its namespace.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrument.XmlNamespace);
        /// <summary>
        /// Gets a string indicating the type of source model object, which is the domain
        /// plus the name of the element.
        /// </summary>
        public override string SpecificKind => DomainName + ":InPlaceElementStructure.ReadDataValueReferenceElement";
        /// <summary>
        /// Creates a new instance of the <see cref="DataValueReferenceReadPoser"/> class using a
        /// Source Model Element Create Info instance.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// A Source Model Element Create Info instance that defines the element to be created.
        /// </param>
        /// <returns>The created <see cref="DataValueReferenceReadPoser"/> instance.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrument.XmlNamespace)]
        public static DataValueReferenceReadPoser Create(IElementCreateInfo elementCreateInfo)
        {
            var io = new DataValueReferenceReadPoser();
            io.Init(elementCreateInfo);
            return io;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DataValueReferenceReadPoser"/> class.
        /// </summary>
        public DataValueReferenceReadPoser()
        {
            // The read poser docks on the left, and EnsureViewWork forces this again on every view
            // update.
            Docking = BorderNodeDocking.Left;
            // Creation order fixes BorderNodeTerminals order and terminal.Index, which
            // _terminalHelpIds and EnsureTerminalHotspots rely on.
            var dataValueTerminal = MakePrimaryInnerTerminal();
            // The error terminal is the second inner terminal, so EnsureTerminals aliases it into
            // the nested diagram with the data value terminal.
            var errorTerminal = MakeInnerTerminal("i", _terminalHelpIds[1]);
            var dataValueReferenceTerminal = MakePrimaryOuterTerminal();
            SetIconViewGeometry(dataValueTerminal, errorTerminal, dataValueReferenceTerminal, false);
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
        /// With onlySetHotspots true, only the hotspots are reapplied, so directions, ids and types
        /// set at construction survive view updates.
        /// </summary>
        private void SetIconViewGeometry(
            BorderNodeTerminal dataValueTerminal,
            BorderNodeTerminal errorTerminal,
            BorderNodeTerminal dataValueReferenceTerminal,
            bool onlySetHotspots)
        {
            if(!onlySetHotspots)
            {
                // Set the bounds to the node bounds to support resizing.
                Bounds = new SMRect(Left, Top, 40, 40);

                // Set the directions of the terminals that were created in the default constructor.
                dataValueTerminal.Direction = Direction.Input;
                // The error terminal is an input on the inner side, the same direction as the data
                // value terminal.
                errorTerminal.Direction = Direction.Input;
                dataValueReferenceTerminal.Direction = Direction.Output;

                // Set the terminal identifiers.
                dataValueTerminal.TerminalIdentifier = "ri0";
                // These identifiers are saved with the terminals; the "ri" prefix keeps them
                // distinct from the write poser's "wi"/"wo" ids.
                errorTerminal.TerminalIdentifier = "ri1";
                dataValueReferenceTerminal.TerminalIdentifier = "ro0";

                // Set the data types of the terminals that were created in the default constructor.
                dataValueTerminal.DataType = PFTypes.Void;
                // Both data terminals start as Void, and only the error terminal has a concrete
                // type.
                errorTerminal.DataType = PFTypes.Error;
                dataValueReferenceTerminal.DataType = PFTypes.Void;
            }

            // Inner terminals sit on the right edge of the 40x40 icon at x = 40, with data at y =
            // 5 and error at y = 35. The outer reference terminal sits on the left edge at (0, 5).
            dataValueTerminal.Hotspot = new SMPoint(40, 5);
            errorTerminal.Hotspot = new SMPoint(40, 35);
            dataValueReferenceTerminal.Hotspot = new SMPoint(0, 5);
        }
        /// <summary>
        /// A transient <see cref="IdContainer" /> value that supports lazy linking as a
        /// temporary cache of the XML loaded id of the WritePoser property value.
        /// </summary>
        public IdContainer WritePoserIdentifierFromParse
        {
            get { return _idContainer; }
            set { _idContainer = value; }
        }

        /// <summary>
        /// Gets or sets the WritePoser property.
        /// </summary>
        public DataValueReferenceWritePoser WritePoser
        {
            get { return _writePoser; }
            set
            {
                // The equality check stops redundant transaction entries when the same write poser
                // is assigned again.
                if (_writePoser != value)
                {
                    // The undo callback assigns the field directly, so undo and redo skip the
                    // equality check and do not enlist again.
                    this.TransactionRecruiter.EnlistPropertyItem(this,
                        nameof(WritePoser),
                        _writePoser,
                        value,
                        (val, _) =>
                        {
                            _writePoser = val;
                        },
                        TransactionHints.Semantic);
                    // The field is set after enlisting so the transaction records the previous
                    // value first.
                    _writePoser = value;
                }
            }
        }
        IWritePoser IReadPoser.WritePoser
        {
            get { return WritePoser; }
            // The cast throws if this is given an IWritePoser of another kind.
            set { WritePoser = (DataValueReferenceWritePoser)value; }
        }
        /// <summary>
        /// Gets the multiplicity of the border node.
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
            // Both view paths go through EnsureViewWork, so docking and hotspots are always
            // reapplied.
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
            // A zero RectDifference stands for a non-resize update.
            EnsureViewWork(hints, new RectDifference(0, 0, 0, 0));
        }
        /// <summary>
        /// This method is called after the owner of the element has been changed
        /// in a new transaction.
        /// </summary>
        /// <param name="oldOwner">The previous owner of the element.</param>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);

            // Moving to an owner that is not a SimpleStructure counts as deletion and also removes
            // the paired write poser.
            var structure = Owner as SimpleStructure;
            if (structure == null)
            {
                OnDeleted();
                return;
            }
            structure.AssociateBorderNodeWithSimpleStructure(this);
        }
        /// <summary>
        /// Deletes the paired write poser, if any.
        /// </summary>
        private void OnDeleted()
        {
            if (WritePoser != null)
                WritePoser.Delete();
        }
        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // Docking is reset before the base layout, so the node stays on the left edge even if
            // something else changed it.
            Docking = BorderNodeDocking.Left;
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            EnsureTerminalHotspots();
        }
        /// <summary>
        /// Ensure the terminals.
        /// </summary>
        public void EnsureTerminals()
        {
            // The outer reference terminal is aliased on the structure, and every inner terminal
            // on its nested diagram.
            InPlaceElementStructure.AddTerminalAlias(PrimaryOuterTerminal);
            foreach(var t in InnerTerminals)
                InPlaceElementStructure.NestedDiagram.AddTerminalAlias(t);
            EnsureTerminalHotspots();
        }
        private void EnsureTerminalHotspots()
        {
            // This assumes exactly the three constructor terminals, in creation order, and fails
            // if there are fewer.
            List<BorderNodeTerminal> terminals = BorderNodeTerminals.ToList();
            SetIconViewGeometry(terminals[0], terminals[1], terminals[2], true);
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
                // BaseCalling decides whether the base visit runs before or after the specific
                // visit, or not at all.
                if (v.BaseCalling == ElementVisitorBaseCalling.Called)
                    base.AcceptVisitor(visitor);
                v.VisitDataValueReferenceReadPoser(this);
                if (v.BaseCalling == ElementVisitorBaseCalling.Base)
                    base.AcceptVisitor(visitor);
            }
        }
        /// <summary>
        /// Gets the terminal from the BorderNode that is preferred when a wire is connected
        /// to the node at a specific DiagramPoint.
        /// </summary>
        /// <param name="diagramPathEndToStart">A sequence of diagrams representing the path starting at root diagram.</param>
        /// <param name="nearPoint">
        /// The DiagramPoint in glyph space of the last (inner most) diagram
        /// in diagramPathEndToStart that is desired near the preferred WireableTerminal.
        /// </param>
        /// <returns>The preferred terminal.</returns>
        public override BorderNodeTerminal GetPreferredWireableTerminal(IEnumerable<Diagram> diagramPathEndToStart, DiagramPoint nearPoint)
        {
            // The base call is only used to pick the diagram. Among this node's terminals on that
            // diagram, the one whose hotspot is nearest the point wins.
            var preferred = base.GetPreferredWireableTerminal(diagramPathEndToStart, nearPoint);
            if (preferred == null)
                return preferred;
            var preferredDiagram = preferred.Diagram;
            // The point is transformed into the chosen diagram's space, so distances are compared
            // in the same coordinates as the hotspots.
            var p = nearPoint.TransformTo(preferredDiagram);
            return BorderNodeTerminals
                .Where(t => t.Diagram == preferredDiagram)
                .OrderBy(t => ModelGeometryHelpers.Distance(p.Point, t.HotspotDiagramPoint.Point)).First();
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
            // For example, index 1 gives "<SpecificKind>.error out".
            return $"{SpecificKind}.{_terminalHelpIds[terminal.Index]}";
        }
    }
}
