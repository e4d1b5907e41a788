using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Implements <see cref="Tunnel"/> to provide a 'write' tunnel on a <see cref="InPlaceElementStructure"/>
    /// </summary>
    public class DataValueReferenceWritePoser : NationalInstruments.SourceModel.Tunnel, IWritePoser
    {
        /// <summary>
        /// Persisted element name and parser key. It must stay identical to the attribute argument
        /// on Create.
        /// </summary>
        private const string ElementName = "InPlaceElementStructure.WritePoser";

        private DataValueReferenceReadPoser _dataValueReferenceReadPoser;

        /// <summary>
        /// The name to serialize the Element in the VIResource.
        /// </summary>
        public override XName XmlElementName => XName.Get(DataValueReferenceWritePoser.ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Gets the specific kind of the element.
        /// </summary>
        public override string SpecificKind => DomainName + ":InPlaceElementStructure.WriteDataValueReferenceElement";

        /// <summary>
        /// Parser factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Persistence object.</param>
        /// <returns>Instance of the element.</returns>
        [XmlParserFactoryMethod(DataValueReferenceWritePoser.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static DataValueReferenceWritePoser Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new DataValueReferenceWritePoser();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Create an instance of the <see cref="DataValueReferenceWritePoser"/>
        /// </summary>
        public DataValueReferenceWritePoser()
        {
            // Created in the order primary inner, primary outer, error outer. The help-id table
            // and EnsureTerminalHotspots depend on that order.
            Docking = BorderNodeDocking.Right;
            var primaryInner = this.MakePrimaryInnerTerminal(null);
            var primaryOuter = this.MakePrimaryOuterTerminal(null);
            var errorOuter = this.MakeOuterTerminal("o", "error out", null);
            SetIconViewGeometry(primaryInner, primaryOuter, errorOuter, false);
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            return new Documentation
            {
                Name = DataValueReferenceWritePoser._terminalHelpIds[terminal.Index]
            };
        }

        /// <summary>
        /// Sets the write tunnel's terminals to their correct locations and the bounds of the node. onlySetHotspots will only set the terminal hotspots.
        /// </summary>
        /// <param name="dataValueTerminal">The data value terminal.</param>
        /// <param name="dataValueReferenceTerminal">The data value reference terminal.</param>
        /// <param name="errorTerminal">The error terminal.</param>
        /// <param name="onlySetHotspots">flag controlling if only the hotspots should be modified</param>
        private void SetIconViewGeometry(BorderNodeTerminal dataValueTerminal, BorderNodeTerminal dataValueReferenceTerminal, BorderNodeTerminal errorTerminal, bool onlySetHotspots)
        {
            // The write node mirrors the read node: 40x40, docked right, with its inner input at
            // (0, 5) and its two outer outputs on the right edge at y 5 and 35, so the paired
            // nodes line up.
            if (!onlySetHotspots)
            {
                this.Bounds = new SMRect(
                    this.Left,
                    this.Top,
                    40,
                    40);

                dataValueTerminal.Direction = Direction.Input;
                dataValueReferenceTerminal.Direction = Direction.Output;
                errorTerminal.Direction = Direction.Output;
                dataValueTerminal.TerminalIdentifier = "wi0";
                dataValueReferenceTerminal.TerminalIdentifier = "wo0";
                errorTerminal.TerminalIdentifier = "wo1";
                dataValueTerminal.DataType = SolvaNia.Void;
                dataValueReferenceTerminal.DataType = SolvaNia.Void;
                errorTerminal.DataType = SolvaNia.Error;
            }
            dataValueTerminal.Hotspot = new SMPoint(0, 5);
            dataValueReferenceTerminal.Hotspot = new SMPoint(40, 5);
            errorTerminal.Hotspot = new SMPoint(40, 35);
        }

        /// <summary>
        /// A reference to the read counterpart poser for this element. This element and the read poser should
        /// always be parented to the same diagram.
        /// </summary>
        public DataValueReferenceReadPoser ReadPoser
        {
            get
            {
                return _dataValueReferenceReadPoser;
            }
            set
            {
                if (!ReferenceEquals(_dataValueReferenceReadPoser, value))
                {
                    // Same undo pattern as the read poser's WritePoser. The lambda restores the
                    // field on undo without enlisting again.
                    TransactionRecruiter.EnlistPropertyItem(this, "ReadPoser", _dataValueReferenceReadPoser, value,
                        (val, _) => _dataValueReferenceReadPoser = val, TransactionHints.Semantic);
                    _dataValueReferenceReadPoser = value;
                }
            }
        }

        /// <inheritdoc />
        IReadPoser IWritePoser.ReadPoser
        {
            get => ReadPoser;
            // Throws InvalidCastException for any IReadPoser that is not a
            // DataValueReferenceReadPoser.
            set => ReadPoser = (DataValueReferenceReadPoser)value;
        }

        /// <inheritdoc/>
        public override BorderNodeMultiplicity Multiplicity => BorderNodeMultiplicity.Single;

        /// <summary>
        /// <see cref="BorderNode.CanTrimCompositeWireJoint"/>
        /// </summary>
        /// <returns>False to prevent wires from being trimmed on this element.</returns>
        public override bool CanTrimCompositeWireJoint { get { return false; } }

        /// <summary>
        /// Test if the element can be removed when the terminal is disconnected. This will be true for tunnels on diagrams.
        /// </summary>
        public override bool RemoveOnDisconnected { get { return false; } }

        /// <inheritdoc />
        public override bool TerminalIdentifiersMatchAliasParent => false;

        /// <summary>
        /// Indexed by Terminal.Index, so its order matches creation order: data value, data value
        /// reference, error out. This differs from the read poser's table.
        /// </summary>
        private static readonly string[] _terminalHelpIds = new[]
        {
            "data value",
            "data value reference",
            "error out"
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
            // Unlike the read poser, a full EnsureView here also re-registers terminal aliases, so
            // both halves' aliases refresh through the write node once it is on a structure.
            EnsureViewWork(hints, new RectDifference(0f, 0f, 0f, 0f));
            if (InPlaceElementStructure != null)
            {
                EnsureTerminals();
            }
        }

        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // While the write poser has no structure there is nothing to dock against, so layout
            // is skipped and the read poser is not touched.
            if (Structure == null)
            {
                return;
            }
            Docking = BorderNodeDocking.Right;
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            // The read poser is kept level with this node. It throws if ReadPoser is null, so the
            // pair must be linked before the first layout with a structure.
            ReadPoser.Top = Top;
            this.EnsureTerminalHotspots();
        }
        
        /// <summary>
        /// Ensures that the terminals are aliased on the Structures.
        /// </summary>
        public void EnsureTerminals()
        {
            // Only the first inner terminal, the data value, is aliased on the nested diagram.
            // Both outer terminals are aliased on the structure.
            this.InPlaceElementStructure.NestedDiagram.AddTerminalAlias(this.InnerTerminals.FirstOrDefault());
            foreach (var outerTerminal in OuterTerminals)
            {
                this.InPlaceElementStructure.AddTerminalAlias(outerTerminal);
            }
            this.EnsureTerminalHotspots();
        }

        /// <summary>
        /// Ensures that the terminal hotspots are correctly positioned. This shouldn't modify the layout if the terminal hotspot positions are correct already.
        /// </summary>
        private void EnsureTerminalHotspots()
        {
            var terminals = BorderNodeTerminals.ToList();
            this.SetIconViewGeometry(terminals[0], terminals[1], terminals[2], true);
        }

        /// <summary>
        /// Called after element's owner is changed in a new transaction; allows the element class to perform other processing as well.
        /// </summary>
        /// <param name="oldOwner">Previous owner element before changed to the current owner</param>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);

            // If the owner is no longer a SimpleStructure, the paired read poser is deleted too.
            // Each half's OnDeleted deletes the other, so removing either removes both.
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
            if (ReadPoser != null)
            {
                ReadPoser.Delete();
            }
        }

        /// <summary>
        /// Dispatches to the proper input visitor function per element type.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
                viVisitor.VisitDataValueReferenceWritePoser(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Returns the Specific Kind based on the <paramref name="terminal"/> passed.
        /// </summary>
        /// <param name="terminal">Terminal to which Specific Kind needs to be fetched.</param>
        /// <returns>Specific Kind of the Terminal.</returns>
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // For example, terminal index 2 yields "...WriteDataValueReferenceElement.error out".
            return this.SpecificKind + '.' + DataValueReferenceWritePoser._terminalHelpIds[terminal.Index];
        }
    }
}
