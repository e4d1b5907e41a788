using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// StackedStructureTunnel is the base for the tunnels that decorate the CaseStructure and FlatSequenceStructure
    /// </summary>
    public abstract class StackedStructureTunnel : Tunnel
    {
        /// <summary>
        /// Exposes the DefaultIfUnwired property.
        /// </summary>
        public readonly static PropertySymbol DefaultIfUnwiredPropertySymbol = Element.ExposeStaticProperty(
            nameof(DefaultIfUnwired),
            (StackedStructureTunnel element) => element.DefaultIfUnwired,
            (element, value) => element.DefaultIfUnwired = (bool)value,
                VIPropertySerializers.DefaultIfUnwiredSerializer, false).WithOverridableMetadata();

        /// <summary>
        /// Path for LinkedTunnel property.
        /// </summary>
        public readonly static PropertySymbol LinkedTunnelPropertySymbol = Element.ExposeStaticProperty(
            nameof(LinkedTunnel),
            (StackedStructureTunnel obj) => obj.LinkedTunnel,
            (obj, value) => obj.LinkedTunnel = (StackedStructureTunnel)value,
            PropertySerializers.NonObservingIdentifierReferenceSerializer);

        /// <summary>
        /// Exposes an observable, settable BorderNodeTerminals property.
        /// </summary>
        public readonly static PropertySymbol BorderNodeTerminalsPropertySymbol = ExposeVariableBorderNodeTerminalsProperty(PropertySerializers.BorderNodeTerminalsAllVariableReferenceSerializer);
        private StackedStructureTunnel _linkedTunnel;
        private bool _defaultIfUnwired;
        IdContainer _idContainer = new IdContainer();

        /// <summary>
        /// Gets the Structure that owns this tunnel
        /// </summary>
        public StackedStructure StackedStructure => (StackedStructure)Owner;

        /// <summary>
        /// Gets or sets the DefaultIfUnwired property.
        /// </summary>
        public bool DefaultIfUnwired
        {
            get
            {
                return _defaultIfUnwired;
            }
            set
            {
                // The old value is captured before the field changes so the transaction can
                // restore it on undo.
                bool oldDefaultIfUnwired = _defaultIfUnwired;
                _defaultIfUnwired = value;
                // The undo callback writes the field directly rather than going through the
                // setter, so undoing does not enlist another transaction item.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(DefaultIfUnwired), oldDefaultIfUnwired, _defaultIfUnwired, (y, _) => _defaultIfUnwired = y, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets whether or not we can set the <see cref="DefaultIfUnwired"/> property based on our current state.
        /// </summary>
        public bool CanSetDefaultIfUnwired => PrimaryOuterTerminal != null && PrimaryOuterTerminal.Direction == Direction.Output;

        /// <summary>
        /// Gets whether or not we can set the <see cref="LinkedTunnel"/> property based on our current state.
        /// </summary>
        public bool CanSetLinkedTunnel
        {
            get
            {
                // Without an outer terminal there is no direction to compare, and IsLinkable would
                // dereference it.
                if (PrimaryOuterTerminal == null)
                {
                    return false;
                }
                // Linking is offered only when at least one tunnel on the same structure passes
                // IsLinkable; this also tests this tunnel against itself, which fails because the
                // directions match.
                return StackedStructure.StackedStructureTunnels.Any<StackedStructureTunnel>(IsLinkable);
            }
        }

        /// <summary>
        /// Gets whether or not this tunnel is possibly dataflow
        /// </summary>
        public bool IsOutputOrUnknownTunnel => PrimaryOuterTerminal.Direction == Direction.Output || PrimaryOuterTerminal.Direction == Direction.Unknown;

        /// <summary>
        /// Gets if this tunnel has a linking tunnel in another structure.
        /// </summary>
        public bool HasLinkedTunnel => LinkedTunnel != null;

        /// <summary>
        /// Denote whether <paramref name="possibleConnectedTunnel"/> may be linked to this tunnel.
        /// </summary>
        /// <param name="possibleConnectedTunnel">The other tunnel to consider.</param>
        /// <returns>true, if the tunnels may be linked.</returns>
        public bool IsLinkable(StackedStructureTunnel possibleConnectedTunnel)
        {
            // Only a case structure has a selector, so the selector check applies only when the
            // owner is a CaseStructure.
            CaseStructure caseStructure = this.StackedStructure as CaseStructure;

            bool parentIsCaseStructure = (null != caseStructure);

            // don't try to link a tunnel with the case selector
            if (parentIsCaseStructure && (caseStructure.Selector == possibleConnectedTunnel))
                return false;
            else if (possibleConnectedTunnel == null ||
                possibleConnectedTunnel.StackedStructure != this.StackedStructure ||
                possibleConnectedTunnel.OuterTerminal.Direction == this.OuterTerminal.Direction ||
                this.OuterTerminal.Direction == Direction.None ||
                possibleConnectedTunnel.OuterTerminal.Direction == Direction.None)
                return false;


            //An input tunnel may link with an output or unknown tunnel if its type can be copied into that tunnel's type,
            //or if that tunnel's type is still void.
            if (this.OuterTerminal.Direction == Direction.Input && possibleConnectedTunnel.IsOutputOrUnknownTunnel)
                return (!CopyCompareResultExtensions.IsError(NationalInstruments.DataTypes.CompareDataTypes.CompareTypesForCopy(DataType, possibleConnectedTunnel.DataType)) || possibleConnectedTunnel.DataType.IsVoid());

            //An output or unknown tunnel may link with an input tunnel if that tunnel's type can be copied into its type, or if its type is still void.
            else if (possibleConnectedTunnel.OuterTerminal.Direction == Direction.Input)
                return (IsOutputOrUnknownTunnel && (!CopyCompareResultExtensions.IsError(NationalInstruments.DataTypes.CompareDataTypes.CompareTypesForCopy(possibleConnectedTunnel.DataType, DataType)) || DataType.IsVoid()));

            // Reached when both tunnels are output or unknown, or when this tunnel is an input and
            // the other is not output or unknown.
            return false;
        }

        /// <summary>
        /// The identifier specified for the linking tunnel in the file
        /// </summary>
        public IdContainer LinkedTunnelIdentifierFromParse
        {
            get
            {
                return _idContainer;
            }
            set
            {
                _idContainer = value;
            }
        }

        /// <summary>
        /// Get/Set the tunnel of the same structure that this tunnel is linked to.
        /// </summary>
        public StackedStructureTunnel LinkedTunnel
        {
            get
            {
                return _linkedTunnel;
            }
            set
            {
                // Assigning the current value again enlists nothing, so no empty undo item is
                // recorded.
                if (_linkedTunnel != value)
                {
                    // Enlisted before the field changes, with the old value still held in
                    // _linkedTunnel.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(LinkedTunnel), _linkedTunnel, value, (val, _) => _linkedTunnel = val, TransactionHints.Semantic);
                    _linkedTunnel = value;
                }
            }
        }

        /// <summary>
        /// Called before an element is deleted
        /// </summary>
        protected override void OnDeleting()
        {
            //Unlink only while the tunnel still belongs to a structure.
            if (this.StackedStructure != null)
            {
                // Lets the structure clear links that point at this tunnel before it is removed.
                this.StackedStructure.UnlinkTunnels(this);
            }

            base.OnDeleting();

        }

        /// <summary>
        /// Adds the primary inner terminal for the given diagram, with the direction opposite to the outer terminal.
        /// </summary>
        public Terminal AddInnerTerminal(NestedDiagram forDiagram)
        {
            // The new terminal takes the direction opposite to the outer terminal, so data
            // entering from outside leaves on the inside and the reverse.
            BorderNodeTerminal borderNodeTerminal = MakePrimaryInnerTerminal(forDiagram);

            borderNodeTerminal.Direction = Terminal.GetOppositeDirection(PrimaryOuterTerminal.Direction);
            // Output terminals get a hotspot sized to this tunnel's Width and Height; input
            // terminals use the fixed Input1 hotspot.
            if (borderNodeTerminal.Direction == Direction.Output)
            {
                borderNodeTerminal.Hotspot = TerminalHotspots.CreateSingleCenteredOutputTerminalHotspot(Width, Height);
            }
            else
            {
                borderNodeTerminal.Hotspot = TerminalHotspots.Input1;
            }

            return borderNodeTerminal;
        }

        /// <summary>
        /// Attempts to retrieve the tunnel that this instance has been directly wired to.
        /// </summary>
        /// <returns>The wired tunnel of the same structure, or null.</returns>
        StackedStructureTunnel GetConnectedTunnel()
        {
            // Only the first visible input terminal is checked, so a tunnel whose visible
            // terminals are all outputs never reports a connected tunnel.
            if (VisibleTerminals.FirstOrDefault(t => t.Direction == Direction.Input) is BorderNodeTerminal myTerminal)
            {
                if (myTerminal.ConnectedWireTerminal is WireTerminal connectedTerminal)
                {
                    // Yields the first other tunnel of this structure on the same wire; wireables
                    // are compared by Identifier so this tunnel is left out.
                    return this.StackedStructure.StackedStructureTunnels.Intersect(connectedTerminal.Wire.ConnectedWireables
                        .Where(t => t.Identifier != this.Identifier))
                        .FirstOrDefault() as StackedStructureTunnel;
                }
            }
            return null;
        }

        /// <summary>
        /// Determine if this tunnel can be linked.
        /// </summary>
        public bool HasConnectedTunnel
        {
            get
            {
                StackedStructureTunnel connectedTunnel = GetConnectedTunnel();
                // Being wired is not enough; the wired tunnel must also satisfy IsLinkable for a
                // link to be allowed.
                return connectedTunnel != null && IsLinkable(connectedTunnel);
            }
        }

        /// <summary>
        /// Wire each unwired inner terminal of the target linked tunnel to its corresponding inner 
        /// terminal in this tunnel.
        /// </summary>
        public void WireLinkedTunnelUnwiredCases()
        {
            if (LinkedTunnel != null)
            {
                foreach (NestedDiagram diagram in Structure.NestedDiagrams)
                {
                    // Inner terminals are matched to diagrams by position, so this assumes one
                    // inner terminal per nested diagram in the same order on both tunnels. Wired
                    // cases are left as they are.
                    if (InnerTerminals.ElementAt(diagram.Index).ConnectedWireTerminal == null)
                        diagram.WireWithin(LinkedTunnel.InnerTerminals.ElementAt(diagram.Index), InnerTerminals.ElementAt(diagram.Index));
                }
            }
        }

        /// <summary>
        /// Link this tunnel to the tunnel it is wired to within the structure.  Use <see cref="HasConnectedTunnel"/>
        /// to determine if the link would be permitted.
        /// </summary>
        public void CreateLinkedTunnel()
        {
            StackedStructureTunnel connectedTunnel = GetConnectedTunnel();
            // With no wired tunnel the existing link stays, so this never clears a link.
            if (connectedTunnel != null)
            {
                this.LinkedTunnel = connectedTunnel;
            }
        }

        /// <summary>
        /// Clear the linked tunnels - handles connection removal.
        /// </summary>
        public void ClearLinkedTunnel()
        {
            LinkedTunnel = null;
        }

        /// <summary>
        /// Remove an inner terminal from the tunnel.
        /// </summary>
        /// <param name="terminal">The terminal to remove.</param>
        public void RemoveInnerTerminal(Terminal terminal)
        {
            this.RemoveComponent(terminal);
        }

        /// <inheritdoc/>
        public override BorderNodeMultiplicity Multiplicity => BorderNodeMultiplicity.MaximumOneTerminalPerInnerDiagram;

        /// <inheritdoc/>
        public override IEnumerable<Terminal> VisibleTerminals
        {
            get
            {
                var terminals = new List<Terminal>();
                // The list always holds the outer terminal, plus the inner terminal of the
                // selected diagram when the tunnel has a structure, so model checks expect exactly
                // two.
                terminals.Add(PrimaryOuterTerminal);
                if (this.StackedStructure != null)
                {
                    terminals.Add(this.GetPrimaryTerminal(this.StackedStructure.SelectedDiagram));
                }
                return terminals;
            }
        }

        /// <inheritdoc/>
        public override bool CheckModel(ValidationContext context)
        {
            if (context.State == ValidationState.Modeling || context.State == ValidationState.Checkin)
            {
                if (this.File != null)
                {
                    // Runs only while modeling or at check-in, and only for elements in a file, so
                    // detached elements are not checked.
                    context.Assert(VisibleTerminals.Count() == 2, "no selected case or invalid return from VisibleTerminals.");
                }
            }

            return CoreCheckModel(context);
        }

        /// <summary>
        /// Perform model checks defined in this class
        /// </summary>
        /// <param name="context">The validation context.</param>
        protected bool CoreCheckModel(ValidationContext context)
        {
            if (context.State == ValidationState.Modeling || context.State == ValidationState.Checkin)
            {
                if (this.File != null)
                {
                    context.Assert(this.PrimaryOuterTerminal != null, "missing outer terminal");
                    // Multiplicity allows at most one terminal per inner diagram; together with
                    // the next check, every terminal is either the single outer terminal or one
                    // inner terminal per diagram.
                    context.Assert(this.PrimaryInnerTerminals.Count() == this.Structure.NestedDiagrams.Count(), "missing inner terminals");
                    context.Assert(this.PrimaryInnerTerminals.Count() + 1 == this.Terminals.Count(), "extra terminals");
                    context.Assert(VisibleTerminals.Count() == 2, "no selected case or invalid return from VisibleTerminals.");
                }
            }

            return base.CheckModel(context);
        }

        /// <summary>
        /// Accept the given visitor
        /// </summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;

            if (virtualInstrumentVisitor != null)
            {
                // first, call the base visitor if specified
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                    base.AcceptVisitor(visitor);

                // the visitor itself
                virtualInstrumentVisitor.VisitStackedStructureTunnel(this);

                // then, call the base visitor if specified
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.After)
                    base.AcceptVisitor(visitor);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
    }
}
