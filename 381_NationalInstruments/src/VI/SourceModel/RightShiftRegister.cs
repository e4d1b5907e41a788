using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SourceModel.ExplicitRelationshipModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Represents the right shift register.
	/// </summary>
	public class RightShiftRegister : SimpleTunnel
	{
		/// <summary>
		/// Gets the XML element name for this model.
		/// </summary>
		public override XName XmlElementName
		{
			// The same ElementName feeds the parser factory attribute on Create, so the saved
			// element name and the name the parser looks up always match. Renaming it changes
			// both.
			get { return XName.Get(ElementName, SourceModelXmlNamespaces.LvSourceModelNamespace); }
		}

		private const string ElementName = "RightShiftRegister";

		/// <summary>
		/// Static method that is used by the XML parser to create an instance of this element.
		/// </summary>
		/// <param name="elementCreateInfo">Information for creating an element.</param>
		/// <returns>A new RightShiftRegister.</returns>
		[XmlParserFactoryMethod(ElementName, SourceModelXmlNamespaces.LvSourceModelNamespace)]
		public static RightShiftRegister Create(IElementCreateInfo elementCreateInfo)
		{
			var res = new RightShiftRegister();
			// Init fills the new instance from the create info. The parser gets it back only after
			// this step.
			res.Init(elementCreateInfo);
			return res;
		}

		/// <summary>
		/// Instantiates a new RightShiftRegister
		/// </summary>
		public RightShiftRegister() : base()
        {
			// The constructor sets docking and both primary terminal directions. EnsureTerminals
			// and EnsureViewWork repeat this later because other code can change them.
			Docking = BorderNodeDocking.Right;

            PrimaryOuterTerminal.Direction = Direction.Output;
            PrimaryInnerTerminals.First().Direction = Direction.Input;
        }

        private LeftShiftRegister _leftShiftRegister;

        /// <summary>
        /// Gets or sets the left shift register.
        /// </summary>
        public LeftShiftRegister LeftShiftRegister
        {
            get { return _leftShiftRegister; }
            set 
            {
                if (_leftShiftRegister != value)
                {
                    // Only a real change is enlisted, so setting the same value adds no
                    // transaction entry. The lambda lets the transaction put the old or new value
                    // back. The field is then set directly for the current state.
                    this.TransactionRecruiter.EnlistPropertyItem(this, "LeftShiftRegister", _leftShiftRegister, value, (val, reason) => { _leftShiftRegister = val; }, TransactionHints.Semantic);
                    _leftShiftRegister = value;
                }
            }
        }

		/// <summary>
		/// Gets whether or not the composite wire joints can be trimmed
		/// </summary>
		public override bool CanTrimCompositeWireJoint
		{
			// Always false, so composite wire joints on this register are never trimmed.
			get { return false; }
		}

		/// <summary>
		/// Gets whether or not the element is removed when it's terminals become disconnected
		/// </summary>
		public override bool RemoveOnDisconnected
		{
			// Always false, so the register stays on the diagram after its wires are removed.
			get { return false; }
		}

		/// <summary>
		/// Converts the shift register into two tunnels. Converted tunnels
		/// are always LoopTunnel regardless the parent structure type.
		/// </summary>
        public void ConvertToTunnels()
        {
            // Only a left register with at most two terminals can be converted. More throws before
            // any wire is moved or anything is deleted.
            if (LeftShiftRegister.Terminals.Count() > 2)
            {
                throw new InvalidOperationException("Cannot convert shift registers to tunnels when they have history.");
            }

            // Both halves move their wires to new tunnels before Delete. A half with no connected
            // terminal gets no tunnel.
            ConvertToTunnel(this);
            ConvertToTunnel(LeftShiftRegister);
			// Removing this register also deletes the paired left register through OnDeleted.
			Delete();
        }

        /// <summary>
        /// Converts a register to a tunnel.
        /// </summary>
        /// <param name="register">The register to convert.</param>
        protected static void ConvertToTunnel(BorderNode register)
        {
            if (register.Terminals.Any(t => t.Connected))
            {
                var tunnel = (register.Structure as Loop).MakeDefaultTunnel();
                tunnel.Left = register.Left;
                tunnel.Top = register.Top;

                foreach (var terminal in register.Terminals)
                {
                    if (terminal.Connected)
                    {
                        // Each wire's far end is reattached to the tunnel's primary terminal on
                        // the same diagram as the old terminal.
                        terminal.ConnectedTerminal.ConnectedTerminal = tunnel.GetPrimaryTerminal(terminal.Diagram);
                    }
                }
            }
		}

		/// <summary>
		/// Ensures that the view is updated to reflect the settings on the model.
		/// </summary>
		/// <param name="hints"></param>
		public override void EnsureView(EnsureViewHints hints)
		{
			EnsureViewWork(hints, new RectDifference());		
		}		

		/// <summary>
		/// Ensures that the view is updated to reflect the settings on the model.
		/// </summary>
		/// <param name="hints"></param>
		/// <param name="oldBoundsMinusNewBounds">The RectDifference between the old and new bounds</param>
		public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
		{
			EnsureViewWork(hints, oldBoundsMinusNewBounds);					
		}		    

		private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
		{
			// Without a structure there is no wall to dock on, so nothing is laid out.
			if (this.Structure == null)
			{
				return;				
			}
 
			// Docking is forced back to Right before the base class positions the node.
			Docking = BorderNodeDocking.Right;
			base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);

		    // Keeps the left half level with this one after the base class may have moved it.
		    LeftShiftRegister.Top = Top;

			// Runs after base positioning because the outer hotspot uses the final Width.
			EnsureTerminals();
		}

		/// <inheritdoc/>
		protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
		{
			base.OnOwnerChangedFromNewTransaction(oldOwner);

			// An owner of null from a new transaction means removal, so the paired left register
			// is deleted too.
			if (this.Owner == null)
				OnDeleted();
		}

		/// <summary>
		/// Called when the entire model is getting deleted
		/// </summary>
		private void OnDeleted()
		{
			if (LeftShiftRegister != null)
				LeftShiftRegister.Delete();
		}

		/// <summary>
		/// Called when a child component is inserted into the model.
		/// </summary>
		/// <param name="component">The component that is inserted.</param>
		protected override void OnComponentInserted(Element component)
		{
			base.OnComponentInserted(component);

			int index = Components.IndexOf(component);

			var terminal = component as BorderNodeTerminal;
			if (terminal != null)
			{
				// Terminals alternate by index. Even indexes are Loop inputs and odd indexes are
				// Shift outputs. Only index 0 and index 1 are primary, so index 2 is a non-primary
				// input and index 3 a non-primary output.
				if (index % 2 == 0)
				{
					terminal.Direction = Direction.Input;
					terminal.Role = BorderNodeTerminalRole.Loop;
					terminal.Primary = index == 0;
				}
				else
				{
					terminal.Direction = Direction.Output;
					terminal.Role = BorderNodeTerminalRole.Shift;
					terminal.Primary = index == 1;
				}
			}
		}
       
		/// <summary>
		/// Changes the terminal in the shift register pair that the wire should connect to.
		/// </summary>
		/// <param name="path">Diagram path for the wire that is being rubber banded.</param>
		/// <param name="currentStartTerminal">The current terminal for the start terminal of this rubber band wire.</param>
		/// <returns>As appropriate either the terminal in the shift register or the current terminal.</returns>
		/// <remarks>Since only the inside can be used for shift registers, only that side needs to be checked.</remarks>
		public override BorderNodeTerminal SwitchWireableTerminalIfNecessary(DiagramPath path, BorderNodeTerminal currentStartTerminal)
		{
			// Only a start terminal on the same diagram as the structure may be switched. Any
			// other terminal is returned unchanged.
			if (currentStartTerminal.Diagram == Structure.Diagram)
			{
				return WiringHelpers.SwitchWireableTerminal(path, currentStartTerminal, this);
			}

			return currentStartTerminal;
		}

		/// <summary>
		/// Ensures that the terminals on the shift register match their intended directions.
		/// </summary>
		public void EnsureTerminals()
		{
			PrimaryOuterTerminal.Direction = Direction.Output;
			// The outer hotspot sits on the right edge (x = Width) and the inner one on the left
			// edge (x = 0), both at the same vertical offset.
			PrimaryOuterTerminal.Hotspot = new SMPoint(Width, TerminalHotspots.SmallTerminalHotspotOffset);
			
			Terminal pit = this.PrimaryInnerTerminals.First();
			pit.Direction = Direction.Input;
			pit.Hotspot = new SMPoint(0, TerminalHotspots.SmallTerminalHotspotOffset);
		}
		#region IElementExtension

		/// <inheritdoc />
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor is IVirtualInstrumentVisitor)
			{
				var viVisitor = visitor as IVirtualInstrumentVisitor;

				// Before runs the base visit before VisitRightShiftRegister and After runs it
				// after. Any other setting skips the base visit entirely.
				if (viVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
				{
					base.AcceptVisitor(visitor);
				}

				viVisitor.VisitRightShiftRegister(this);

				if (viVisitor.BaseCalling == ElementVisitorBaseCalling.After)
				{
					base.AcceptVisitor(visitor);
				}
			}
			else
				base.AcceptVisitor(visitor);
		}
		#endregion IElementExtension

		#region SpecificKind overrides

		/// <summary>
		/// The model syntax sugar kind.
		/// </summary>

		public override string SpecificKind
		{
			get
			{
				if (Structure != null)
				{
					// A structure whose kind is K gives "K.RightShiftRegister".
					return Structure.SpecificKind + "." + XmlElementName.LocalName;
				}
				else
				{
					return base.SpecificKind;
				}
			}
		}
		#endregion
		#region StaticCustomProperties

		/// <summary>The <see cref="PropertySymbol"/> for the <see cref="LeftShiftRegister"/> property.</summary>
		public static readonly PropertySymbol RightShiftRegisterPropertySymbol =
			ExposeStaticPropertyForLinkedContextPropagation<RightShiftRegister>(
				"LeftShiftRegister",
				obj => obj.LeftShiftRegister,
				(obj, value) => { obj.LeftShiftRegister = (LeftShiftRegister)value; },
				PropertySerializers.NonObservingIdentifierReferenceSerializer);
		#endregion

	}
}
