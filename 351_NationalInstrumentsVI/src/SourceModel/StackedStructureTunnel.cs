using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using BorderNode = NationalInstruments.SourceModel.BorderNode;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// A tunnel on stacked structures
	/// </summary>
	public abstract class StackedStructureTunnel : NationalInstruments.SourceModel.Tunnel
	{
		IdContainer _idContainer = new IdContainer();
		private StackedStructureTunnel _linkedTunnel;
		private bool _defaultIfUnwired;

		#region PropertySymbols
		/// <summary>
		/// Symbol for <see cref="LinkedTunnel"/>
		/// </summary>
        public static readonly PropertySymbol LinkedTunnelPropertySymbol = StackedStructure.ExposeStaticProperty<StackedStructureTunnel>(
			"LinkedTunnel",
			obj => obj.LinkedTunnel,
			(obj, value) => { obj.LinkedTunnel = (StackedStructureTunnel)value; },
            PropertySerializers.NonObservingIdentifierReferenceSerializer);

        /// <summary>Defines the BorderNodeTerminals PropertyDescriptor</summary>
        public static readonly PropertySymbol BorderNodeTerminalsPropertySymbol =
            BorderNode.ExposeVariableBorderNodeTerminalsProperty<StackedStructureTunnel>(
                PropertySerializers.BorderNodeTerminalsAllVariableReferenceSerializer);

	    /// <summary>
	    /// Symbol for <see cref="DefaultIfUnwired"/>
	    /// </summary>
	    public static readonly PropertySymbol DefaultIfUnwiredPropertySymbol = StackedStructure.ExposeStaticProperty<StackedStructureTunnel>(
			"DefaultIfUnwired",
			element => element.DefaultIfUnwired,
			(element, value) => { element.DefaultIfUnwired = (bool)value; },
			VIPropertySerializers.DefaultIfUnwiredSerializer,
			false).WithOverridableMetadata();
		#endregion PropertySymbols

		#region Tunnels

		/// <summary>
		/// Gets the stacked structure that owns this tunnel
		/// </summary>
		public StackedStructure StackedStructure
		{
			// The cast throws if the owner is not a StackedStructure, and the result is null when
			// there is no owner.
			get { return (StackedStructure)Owner; }
		}

		/// <summary>
		/// Do we set case structure label to default value if the wire is unwired
		/// </summary>
		public bool DefaultIfUnwired
		{
			get { return _defaultIfUnwired; }
			set
			{
				// The old value is captured before assignment so undo restores it; unlike
				// LinkedTunnel this enlists even when the value does not change.
				var currentDefaultIfUnwired = _defaultIfUnwired;
				_defaultIfUnwired = value;
				TransactionRecruiter.EnlistPropertyItem(
						this,
						"DefaultIfUnwired",
						currentDefaultIfUnwired,
						_defaultIfUnwired,
						(y, _) => _defaultIfUnwired = y,
						TransactionHints.Semantic);
			}
		}

		/// <summary>
		/// Can the default if unwired property be set
		/// </summary>
		public bool CanSetDefaultIfUnwired
		{
			// Only output tunnels take a default value.
			get { return PrimaryOuterTerminal != null && PrimaryOuterTerminal.Direction == Direction.Output; }
		}

		/// <summary>
		/// Returns true if there exists a stacked structure tunnel that this can be connected to
		/// <seealso cref="IsLinkable"/>
		/// </summary>
		public bool CanSetLinkedTunnel
		{
			get
			{
				if (PrimaryOuterTerminal == null)
					return false;
                // Linkability is checked against every tunnel on the same structure, including
                // this one, which IsLinkable rejects by matching direction.
                return StackedStructure.StackedStructureTunnels.Any(IsLinkable);
			}
		}

		/// <summary>
		/// Returns true if this is an output tunnel or the direction is unknown
		/// </summary>
		public bool IsOutputOrUnknownTunnel
		{
			// Throws when there is no outer terminal; CanSetLinkedTunnel checks that first.
			get { return PrimaryOuterTerminal.Direction == Direction.Output || PrimaryOuterTerminal.Direction == Direction.Unknown; }
		}

		/// <summary>
		/// Returns true if this tunnel has linked tunnel
		/// </summary>
		public bool HasLinkedTunnel
		{
			get { return LinkedTunnel != null; }
		}

		/// <summary>
		/// Checks if possibleConnectedTunnel is an acceptable linked tunnel of this tunnel
		/// </summary>
		/// <param name="possibleConnectedTunnel">a StackedStructureTunnel that may or may not be connected to this tunnel</param>
		/// <returns>true if the supplied tunnel is connectable</returns>
        public bool IsLinkable(StackedStructureTunnel possibleConnectedTunnel)
        {
			var caseStructure = StackedStructure as CaseStructure;
            // A link is rejected for the case selector, a tunnel on another structure, tunnels of
            // the same direction, or any by-reference tunnel.
            if ( ReferenceEquals(caseStructure?.Selector, possibleConnectedTunnel) ||
			    possibleConnectedTunnel == null || 
                !ReferenceEquals(possibleConnectedTunnel.StackedStructure, StackedStructure) ||
				possibleConnectedTunnel.OuterTerminal.Direction == OuterTerminal.Direction ||
                OuterTerminal.Direction == Direction.ParameterByReference ||
				possibleConnectedTunnel.OuterTerminal.Direction == Direction.ParameterByReference)
			{
				return false;
			}
			// When this tunnel is an input, the candidate's type must copy into this tunnel's
			// type, or the candidate must be void.
			if (OuterTerminal.Direction == Direction.Input && possibleConnectedTunnel.IsOutputOrUnknownTunnel)
			{
				// For example, thisTunnelType = Boolean, possibleConnectedTunnelType = I8
				// Types are copy compatible, so tunnels are compatible 
				// OR
				// thisTunnelType = I32, possibleConnectedTunnelType = Void
				// void types can be connected to input tunnels (and their corresponding case will use default value of corresponding type)
				return possibleConnectedTunnel.DataType.IsVoid() ||
						!CompareDataTypes.CompareTypesForCopy(DataType, possibleConnectedTunnel.DataType).IsError();
			}

			// Otherwise the roles swap: this output or unknown tunnel's type must copy into the
			// input candidate, or be void.
			return possibleConnectedTunnel.OuterTerminal.Direction == Direction.Input && IsOutputOrUnknownTunnel &&
					(DataType.IsVoid() ||
					!CompareDataTypes.CompareTypesForCopy(possibleConnectedTunnel.DataType, DataType).IsError());
		}
	
		/// <summary>
		/// Current IdContainer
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
		/// The linked tunnel is a tunnel which is updated when this one is updated
		/// </summary>
		public StackedStructureTunnel LinkedTunnel
		{
			get
			{
				return _linkedTunnel;
			}
			set
			{
				// Setting the same tunnel again enlists nothing, which keeps the undo history free
				// of empty changes.
				if (!ReferenceEquals(_linkedTunnel, value))
				{
					TransactionRecruiter.EnlistPropertyItem(
						this,
						"LinkedTunnel", 
						_linkedTunnel, 
						value,
						(val, _) => _linkedTunnel = val,
                        TransactionHints.Semantic);

					_linkedTunnel = value;
				}
			}
		}

		/// <summary>
		/// Deletes tunnel
		/// </summary>
		protected override void OnDeleting()
		{
			if (StackedStructure != null)
			{
				// Clears other tunnels' links to this one before deletion so no link is left
				// pointing at a deleted tunnel.
				StackedStructure.UnlinkTunnels(this);
			}
			base.OnDeleting();
		}

        /// <summary>
        /// Add an inner terminal for a diagram
        /// </summary>
        /// <param name="forDiagram"></param>
        /// <returns></returns>
        public BorderNodeTerminal AddInnerTerminal(NestedDiagram forDiagram)
        {
            var terminal = MakePrimaryInnerTerminal(forDiagram);
            // Inner terminals always face the other way from the outer terminal: an input outer
            // terminal gets an output inner terminal.
            terminal.Direction = PrimaryOuterTerminal.Direction.GetOppositeDirection();
            if (terminal.Direction == Direction.Output)
            {
                terminal.Hotspot = TerminalHotspots.CreateSingleCenteredOutputTerminalHotspot(Width, Height);
            }
            else
            {
                terminal.Hotspot = TerminalHotspots.Input1;
            }
            return terminal;
        }

		private StackedStructureTunnel GetConnectedTunnel()
		{
		    // Looks at the input side among the visible terminals, meaning the outer terminal or
		    // the selected diagram's inner terminal.
		    var terminal = VisibleTerminals.FirstOrDefault(t => t.Direction == Direction.Input) as BorderNodeTerminal;
		    if (terminal == null)
		        return null;
		    var wire = terminal.ConnectedWireTerminal;
		    if (wire == null)
		        return null;
            // Finds another tunnel on the same structure on the same wire; this tunnel is excluded
            // by identifier.
            return StackedStructure.StackedStructureTunnels.Intersect(wire.Wire.ConnectedWireables.Where(t => t.Identifier != Identifier)).FirstOrDefault() as StackedStructureTunnel;
		}

		/// <summary>
		/// Returns true if this tunnel has a connected tunnel
		/// </summary>
		public bool HasConnectedTunnel
		{
			get
			{
				var connectedTunnel = GetConnectedTunnel();
                return connectedTunnel != null && IsLinkable(connectedTunnel);
			}
		}

		/// <summary>
		/// Wires the linked tunnel unwired cases.
		/// </summary>
		public void WireLinkedTunnelUnwiredCases()
		{
			if (LinkedTunnel != null)
			{
				foreach (var diagram in Structure.NestedDiagrams)
				{
					// Assumes inner terminals follow diagram order, so a diagram's Index selects
					// its terminal in both tunnels.
					if (InnerTerminals.ElementAt(diagram.Index).ConnectedWireTerminal == null)
					{
						diagram.WireWithin(LinkedTunnel.InnerTerminals.ElementAt(diagram.Index), InnerTerminals.ElementAt(diagram.Index));
					}
				}
			}
		}

		/// <summary>
		/// Create a tunnel link with the connected tunnel, if one exists
		/// </summary>
		public void CreateLinkedTunnel()
		{
			var connectedTunnel = GetConnectedTunnel();
			if (connectedTunnel != null)
			{
				LinkedTunnel = connectedTunnel;
			}
		}

		/// <summary>
		/// Clears the linked tunnel.
		/// </summary>
		public void ClearLinkedTunnel()
		{
			LinkedTunnel = null;
		}

		/// <summary>
		/// Removes an inner terminal
		/// </summary>
		/// <param name="terminal">Terminal to be removed</param>
		public void RemoveInnerTerminal(NationalInstruments.SourceModel.Terminal terminal)
		{
			RemoveComponent(terminal);
		}

		/// <summary>
		/// Get the multiplicity of inner terminals
		/// </summary>
		public override BorderNodeMultiplicity Multiplicity
		{
			// Each nested diagram gets exactly one inner terminal; CoreCheckModel asserts this.
			get { return BorderNodeMultiplicity.OneForEachDiagram; }
		}

        /// <summary>
        /// Gets the terminals that are visible
        /// </summary>
        public override IEnumerable<NationalInstruments.SourceModel.Terminal> VisibleTerminals
		{
			get
			{
                // Outer terminal plus the selected diagram's terminal; without an owner only one
                // is returned, which fails the count-of-two check.
                var terminals = new List<Terminal> { PrimaryOuterTerminal };
			    if (StackedStructure != null)
			    {
					terminals.Add(GetPrimaryTerminal(StackedStructure.SelectedDiagram));
			    }
			    return terminals;
			}
		}

		#endregion Tunnels

		#region AcceptVisitor
		/// <summary>
		/// Accepts a visitor
		/// </summary>
		/// <param name="visitor"></param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			var labVisitor = visitor as IVirtualInstrumentVisitor;
			if (null != labVisitor)
				labVisitor.VisitStackedStructureTunnel(this);
			else
				base.AcceptVisitor(visitor);
		}
		#endregion AcceptVisitor

		#region ModelChecking
        /// <summary>
        /// Checks the model
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool CheckModel(ValidationContext context)
        {
            // Checks are made only for correctness and equality validation, and only on elements
            // attached to a file.
            if (context.State == ValidationState.Correctness || context.State == ValidationState.Equality)
            {
                if (File != null)
                {
                    // CoreCheckModel repeats this assert, so a failure is reported twice.
                    context.Assert(VisibleTerminals.Count() == 2, "no selected case or invalid return from VisibleTerminals.");
                }
            }
            return CoreCheckModel(context);
        }

        /// <summary>
        /// Core check model
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected bool CoreCheckModel(ValidationContext context)
        {
            if (context.State == ValidationState.Correctness || context.State == ValidationState.Equality)
            {
                if (File != null)
                {
                    context.Assert(PrimaryOuterTerminal != null, "missing outer terminal");
                    context.Assert(PrimaryInnerTerminals.Count() == Structure.NestedDiagrams.Count(), "missing inner terminals");
                    // The single extra terminal is the outer one; e.g. three diagrams give three
                    // inner terminals and four in total.
                    context.Assert(PrimaryInnerTerminals.Count() + 1 == Terminals.Count(), "extra terminals");
                    context.Assert(VisibleTerminals.Count() == 2, "no selected case or invalid return from VisibleTerminals.");
                }
            }
            return base.CheckModel(context);
        }
		#endregion ModelChecking

		/// <summary>
		/// Mandatory constructor
		/// </summary>
        protected StackedStructureTunnel()
		{
		}
	}
}
