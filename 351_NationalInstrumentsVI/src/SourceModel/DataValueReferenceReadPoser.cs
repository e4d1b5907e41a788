using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A tunnel on an In Place Element Structure that allows access to a cluster containing the read operation data.
    /// </summary>
    public class DataValueReferenceReadPoser : NationalInstruments.SourceModel.Tunnel, IReadPoser
    {
        /// <summary>
        /// This name, with the namespace, is both what gets written for the element and the key the
        /// parser factory below is registered under, so changing it makes saved read posers
        /// unreadable.
        /// </summary>
        private const string ElementName = "InPlaceElementStructure.ReadPoser";

        /// <summary>
        /// Defines the write node that is associated with this read node on the Structure.
        /// </summary>
        private DataValueReferenceWritePoser _writePoser;

        /// <summary>
        /// The name to serialize the Element in the VIResource.
        /// </summary>
        public override XName XmlElementName
        {
            // Must match the ElementName and namespace given to the XmlParserFactoryMethod
            // attribute on Create, or the element saves under a name nothing parses.
            get { return XName.Get(DataValueReferenceReadPoser.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the specific kind of the element.
        /// </summary>
        public override string SpecificKind => DomainName + ":InPlaceElementStructure.ReadDataValueReferenceElement";

        /// <summary>
        /// Parser factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Persistence object.</param>
        /// <returns>Instance of the element.</returns>
        [XmlParserFactoryMethod(DataValueReferenceReadPoser.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static DataValueReferenceReadPoser Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor builds the three terminals first, so Initialize runs on an element
            // that already has its terminal layout.
            var element = new DataValueReferenceReadPoser();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DataValueReferenceReadPoser()
        {
            // Terminal creation order fixes the BorderNodeTerminals order: primary inner, error
            // inner, primary outer. EnsureTerminalHotspots relies on that order by index.
            this.Docking = BorderNodeDocking.Left;
            var primaryInner = this.MakePrimaryInnerTerminal();
            var errorInner = this.MakeInnerTerminal("i", "error out");
            BorderNodeTerminal primaryOuter = this.MakePrimaryOuterTerminal();
            SetIconViewGeometry(primaryInner, errorInner, primaryOuter, false);
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            return new Documentation
            {
                Name = DataValueReferenceReadPoser._terminalHelpIds[terminal.Index]
            };
        }

        /// <summary>
        /// The read node is 40x40, docked left. Its two inner outputs sit on the right edge, at y 5
        /// and 35, and the outer input sits at (0, 5). When onlySetHotspots is true, only hotspots
        /// are reset and bounds, directions, identifiers and types stay as they are.
        /// </summary>
        private void SetIconViewGeometry(BorderNodeTerminal dataValueTerminal, BorderNodeTerminal errorTerminal, BorderNodeTerminal dataValueReferenceTerminal, bool onlySetHotspots)
        {
            if (!onlySetHotspots)
            {
                this.Bounds = new SMRect(
                    this.Left,
                    this.Top, 
                    40, 
                    40);

                dataValueTerminal.Direction = Direction.Output;
                errorTerminal.Direction = Direction.Output;
                dataValueReferenceTerminal.Direction = Direction.Input;
                // The "ri"/"ro" identifiers pair with the write poser's "wi"/"wo", so the two
                // nodes never share an identifier.
                dataValueTerminal.TerminalIdentifier = "ri0";
                errorTerminal.TerminalIdentifier = "ri1";
                dataValueReferenceTerminal.TerminalIdentifier = "ro0";
                dataValueTerminal.DataType = NationalInstruments.DataTypes.SolvaNia.Void;
                errorTerminal.DataType = NationalInstruments.DataTypes.SolvaNia.Error;
                dataValueReferenceTerminal.DataType = NationalInstruments.DataTypes.SolvaNia.Void;
            }

            dataValueTerminal.Hotspot = new SMPoint(40, 5);
            errorTerminal.Hotspot = new SMPoint(40, 35);
            dataValueReferenceTerminal.Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// Gets or sets the write node that is associated with this read node.
        /// </summary>
        public DataValueReferenceWritePoser WritePoser
        {
            get
            {
                return _writePoser;
            }
            set
            {
                // Enlisting only on a real change keeps undo free of no-op entries. The field is
                // set here as well, because the enlisted setter is what undo and redo call.
                if (!ReferenceEquals(_writePoser, value))
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "WritePoser", _writePoser, value, (val, _) => _writePoser = val, TransactionHints.Semantic);
                    _writePoser = value;
                }
            }
        }

        /// <inheritdoc />
        IWritePoser IReadPoser.WritePoser
        {
            get => WritePoser;
            // The cast throws if another IWritePoser implementation is passed, so only a
            // DataValueReferenceWritePoser can be paired.
            set => WritePoser = (DataValueReferenceWritePoser)value;
        }

        /// <summary>
        /// Specific property symbol for <see cref="WritePoser"/> property.
        /// </summary>
        /// <remarks>This static is used by Source Model Persistence.</remarks>
        public static readonly PropertySymbol WritePoserPropertySymbol = ExposeStaticProperty<DataValueReferenceReadPoser>(
            "WritePoser",
            obj => obj.WritePoser,
            (obj, value) => obj.WritePoser = (DataValueReferenceWritePoser)value,
            PropertySerializers.NonObservingIdentifierReferenceSerializer);

        /// <inheritdoc/>
        public override BorderNodeMultiplicity Multiplicity => BorderNodeMultiplicity.Single;

        /// <summary>
        /// <see cref="BorderNode.CanTrimCompositeWireJoint"/>
        /// </summary>
        /// <returns>False to prevent wires from being trimmed on this element.</returns>
        public override bool CanTrimCompositeWireJoint => false;

        /// <summary>
        /// Test if the element can be removed when the terminal is disconnected. This will be true for tunnels on diagrams
        /// </summary>
        public override bool RemoveOnDisconnected => false;

        /// <inheritdoc />
        public override bool TerminalIdentifiersMatchAliasParent => false;

        /// <summary>
        /// Indexed by Terminal.Index, so the order must stay in step with terminal creation: data
        /// value, error out, then the outer data value reference.
        /// </summary>
        private static readonly string[] _terminalHelpIds = new[]
        {
            "data value",
            "error out",
            "data value reference",
        };

        /// <summary>
        /// Convenience property for getting the parent InPlaceElementStructure
        /// </summary>
        public InPlaceElementStructure InPlaceElementStructure => Structure as InPlaceElementStructure;

        /// <summary>
        /// Gets the element's default size.
        /// </summary>
        /// <remarks>Used when the bounds are set to empty.</remarks>
        /// <value>The default size of the element.</value>
        public override SMSize DefaultSize => new SMSize(40, 40);

        /// <inheritdoc />
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            EnsureViewWork(hints, oldBoundsMinusNewBounds);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            EnsureViewWork(hints, new RectDifference(0f, 0f, 0f, 0f));
        }

        /// <summary>
        /// Called after element's owner is changed in a new transaction; allows the element class to perform other processing as well.
        /// </summary>
        /// <param name="oldOwner">Previous owner element before changed to the current owner</param>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);

            // If the poser leaves a SimpleStructure, for example because it was removed, the
            // paired write poser is deleted as well, so neither half stays orphaned.
            var ifs = this.Owner as SimpleStructure;
            if (ifs == null)
            {
                this.OnDeleted();
                return;
            }

            ifs.AssociateBorderNodeWithSimpleStructure(this);
        }

        private void OnDeleted()
        {
            if (this.WritePoser != null)
            {
                this.WritePoser.Delete();
            }
        }
        
        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // Docking is forced back to Left before base layout, so any view update snaps the node
            // to the left border again.
            this.Docking = BorderNodeDocking.Left;
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            this.EnsureTerminalHotspots();
        }

        /// <summary>
        /// Ensures that the terminals are aliased on the Structures.
        /// </summary>
        public void EnsureTerminals()
        {
            // InPlaceElementStructure is null when the owner is another kind of structure, and
            // then this throws. Callers must only call it on an in-place element structure.
            this.InPlaceElementStructure.AddTerminalAlias(this.PrimaryOuterTerminal);
            foreach (var innerTerminal in InnerTerminals)
            {
                this.InPlaceElementStructure.NestedDiagram.AddTerminalAlias(innerTerminal);
            }

            this.EnsureTerminalHotspots();
        }

        /// <summary>
        /// Ensures that the terminal hotspots are correctly positioned. This shouldn't modify the layout if the terminal hotspot positions are correct already.
        /// </summary>
        private void EnsureTerminalHotspots()
        {
            var terminals = BorderNodeTerminals.ToList();
            // Assumes exactly three border terminals in creation order. Fewer throw, and a
            // reordering swaps the hotspots.
            this.SetIconViewGeometry(terminals[0], terminals[1], terminals[2], true);
        }

        /// <summary>
        /// Dispatches to the proper input visitor function per element type.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitDataValueReferenceReadPoser(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }

        /// <inheritdoc />
        public override BorderNodeTerminal GetPreferredWireableTerminal(IEnumerable<NationalInstruments.SourceModel.Diagram> diagramPathEndToStart, DiagramPoint nearPoint)
        {
            // Base picks the diagram side. Among terminals on that diagram, the one whose hotspot
            // is closest to the pointer wins, so with two inner terminals the nearer of data value
            // and error out is chosen.
            var prefered = base.GetPreferredWireableTerminal(diagramPathEndToStart, nearPoint);
            if (prefered == null)
            {
                return prefered;
            }

            var preferredDiagram = prefered.Diagram;
            var point = nearPoint.TransformTo(preferredDiagram);
            return this.BorderNodeTerminals.Where(t => t.Diagram == preferredDiagram)
                .OrderBy(t => ModelGeometryHelpers.Distance(point.Point, t.HotspotDiagramPoint.Point))
                .First();
        }

        /// <summary>
        /// Returns the Specific Kind based on the <paramref name="terminal"/> passed.
        /// </summary>
        /// <param name="terminal">Terminal to which Specific Kind needs to be fetched.</param>
        /// <returns>Specific Kind of the Terminal.</returns>
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Produces e.g. "<domain>:InPlaceElementStructure.ReadDataValueReferenceElement.error
            // out" for terminal index 1.
            return this.SpecificKind + '.' + DataValueReferenceReadPoser._terminalHelpIds[terminal.Index];
        }
    }
}
