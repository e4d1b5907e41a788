/*
 * Defines the tunnel that carries data across an event structure's border: one outer terminal plus
 * one inner terminal per nested diagram. Terminals are typed as they are inserted, so the first
 * component becomes the left-side input and every later one a right-side output. VisibleTerminals
 * reports only the outer terminal and the one on the currently selected diagram. The validation
 * methods check these counts against the owning structure while File is set. The parser builds
 * instances through Create, which pairs the parameterless constructor with Initialize.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    public class EventTunnel : StackedStructureTunnel
    {
        private const string ElementName = "EventStructure.Tunnel";

        /// <summary>
        /// Runs once before first use of the type and overrides the DefaultIfUnwired property
        /// metadata for EventTunnel only, leaving other tunnel types on their own metadata.
        /// </summary>
        static EventTunnel()
        {
            DefaultIfUnwiredPropertySymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(true),
                typeof(EventTunnel));
        }

        /// <summary>
        /// Creates a new instance of the <see cref="EventTunnel"/> class.
        /// </summary>
        public EventTunnel()
        {
            DefaultIfUnwired = true;
        }

        /// <inheritdoc />
        public EventStructure EventStructure
        {
            // The explicit cast yields null when there is no owner and throws when the owner is
            // some other structure type.
            get { return (EventStructure)Owner; }
        }

        /// <summary>
        /// Gets BorderNodeMultiplicity.Zero because Event Structure Tunnels cannot be paired or unpaired.
        /// </summary>
        public override BorderNodeMultiplicity Multiplicity
        {
            get { return BorderNodeMultiplicity.Zero; }
        }

        /// <inheritdoc/>
        public override IEnumerable<Terminal> VisibleTerminals
        {
            get
            {
                // The list holds one entry when there is no owning event structure and two
                // otherwise: the outer terminal, then the selected diagram's primary terminal.
                List<Terminal> terminals = new List<Terminal>();
                terminals.Add(PrimaryOuterTerminal);
                if (EventStructure != null)
                    terminals.Add(GetPrimaryTerminal(EventStructure.SelectedDiagram));
                return terminals;
            }
        }

        /// <inheritdoc />
        public override bool CheckModel(ValidationContext context)
        {
            // Only the structure-validating and verifying passes check anything here, and only for
            // tunnels attached to a file; every other pass goes straight to CoreCheckModel.
            if ((context.State == ValidationState.StructureValidating) || (context.State == ValidationState.Verifying))
            {
                if (File != null)
                {
                    // must have a terminal on neighbor diagrams and one on this element's owning structure
                    context.Assert(VisibleTerminals.Count() == 2, "no selected case or invalid return from VisibleTerminals.");
                }
            }
            return CoreCheckModel(context);
        }

        protected bool CoreCheckModel(ValidationContext context)
        {
            if ((context.State == ValidationState.StructureValidating) || (context.State == ValidationState.Verifying))
            {
                if (File != null)
                {
                    // must have a terminal on neighbor diagrams and one on this element's owning structure
                    context.Assert(PrimaryOuterTerminal != null, "missing outer terminal");
                    // One inner terminal per nested diagram: an event structure with 3 cases needs
                    // 3 inner terminals, and with the outer one that makes 4 terminals in total,
                    // which the next assertion checks.
                    context.Assert(PrimaryInnerTerminals.Count() == Structure.NestedDiagrams.Count(), "missing inner terminals");
                    context.Assert((PrimaryInnerTerminals.Count() + 1) == Terminals.Count(), "extra terminals");
                    context.Assert(VisibleTerminals.Count() == 2, "no selected case or invalid return from VisibleTerminals.");
                }
            }
            return base.CheckModel(context);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A visitor that knows VI elements gets the dedicated VisitEventTunnel call and the
            // base dispatch is skipped; any other visitor falls through to the base
            // implementation.
            var vielementVisitor = visitor as IVirtualInstrumentVisitor;
            if (vielementVisitor != null)
            {
                vielementVisitor.VisitEventTunnel(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }

        /// <inheritdoc />
        public override SMSize DefaultSize
        {
            get
            {
                BorderNodeDockingAxis axis = BorderNode.GetBorderNodeDockingAxis(Docking);
                // An undocked tunnel keeps its current size instead of receiving a default.
                if (axis == BorderNodeDockingAxis.None)
                {
                    return Bounds.Size();
                }
                // A horizontally docked tunnel is 13 wide, and any other axis uses
                // DynamicEventRegistration.NodeWidth; the height is 10 in both cases.
                return new SMSize((axis == BorderNodeDockingAxis.Horizontal) ? 13 : DynamicEventRegistration.NodeWidth, 10);
            }
        }

        /// <inheritdoc />
        protected override void OnComponentInserted(Element component)
        {
            // The base insertion runs first, so the component is already in Components when its
            // position is looked up below.
            base.OnComponentInserted(component);

            if (component is BorderNodeTerminal terminal)
            {
                terminal.Primary = true;
                // Position in Components decides the role: the component at index 0 becomes the
                // left-side input, and each terminal inserted after it becomes a right-side
                // output.
                if (Components.ToList().IndexOf(component) == 0)
                {
                    terminal.Direction = Direction.Input;
                    terminal.Role = BorderNodeTerminalRole.Left;
                }
                else
                {
                    terminal.Direction = Direction.Output;
                    terminal.Role = BorderNodeTerminalRole.Right;
                }
            }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // Built from the same ElementName and namespace as the factory attribute on Create, so
            // a saved tunnel is parsed back through that factory.
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// XmlParser create method
        /// </summary>
        /// <param name="elementCreateInfo"> Initialization info created by the <see cref="Parser"/> during Xml deserialization.
        /// The parser puts in the ID, documentation, state, resources, control, indicator and scripting nodes.</param>
        /// <returns> a new instance of EventTunnel.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static EventTunnel Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new EventTunnel();
            // Initialize applies the parser's create info after the constructor has already set
            // DefaultIfUnwired to true.
            element.Initialize(elementCreateInfo);
            return element;
        }
    }
}
