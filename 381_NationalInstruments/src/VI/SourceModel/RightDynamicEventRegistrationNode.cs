/*
 * Output border node on the right edge of an event structure that carries the event registration
 * refnum out. The constructor creates the primary outer terminal as an output with the default
 * refnum type and docks the node on the right. EnsureView and OnComponentInserted both enforce the
 * terminal directions: the primary terminal is the output and every other terminal is an input.
 * The node cannot be deleted. Create is the parser factory for its element name, and visitors that
 * handle VI elements are dispatched to VisitRightDynamicEventRegistration.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System;
    using System.Xml.Linq;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;

    using SysLinq = System.Linq;

    /// <summary>
    /// Class RightDynamicEventRegistrationNode
    /// </summary>
    public sealed class RightDynamicEventRegistrationNode : DynamicEventRegistrationNode
    {
        /// <summary>
        /// The same name feeds XmlElementName and the parser factory attribute, so saved and parsed
        /// elements match.
        /// </summary>
        private const string ElementName = "EventStructure.RightDynamicEventRegistration";

        /// <summary>
        /// Initializes a new instance of the <see cref="RightDynamicEventRegistrationNode"/> class.
        /// </summary>
        public RightDynamicEventRegistrationNode()
        {
            BorderNodeTerminal outerTerminal = this.MakePrimaryOuterTerminal();
            outerTerminal.Direction = Direction.Output;
            outerTerminal.DataType = EventDataTypes.DefaultEventRegistrationRefnum;
            // The hotspot sits at x = NodeWidth with the small terminal vertical offset.
            outerTerminal.Hotspot = new SMPoint(NodeWidth, TerminalHotspots.SmallTerminalHotspotOffset);

            Docking = BorderNodeDocking.Right;
        }

        /// <summary>
        /// Gets whether this node may be deleted (overridable).
        /// </summary>
        public override bool CanDelete => false;

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);

            BorderNodeTerminal primaryOuterTerminal = this.PrimaryOuterTerminal;
            // Directions are re-asserted on every EnsureView, whatever hints are passed.
            primaryOuterTerminal.Direction = Direction.Output;

            foreach (Terminal terminal in this.Terminals)
            {
                if(terminal != primaryOuterTerminal)
                {
                    terminal.Direction = Direction.Input;
                }
            }
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                // Before runs the base visit first and After runs it last. Any other value runs
                // only the VI-specific visit.
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                viVisitor.VisitRightDynamicEventRegistration(this);

                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that are not VI visitors get only the base visit.
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        protected override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);
            if (component is BorderNodeTerminal terminal)
            {
                // A terminal inserted at component index 0 becomes the output. Any later terminal
                // becomes an input, which matches the rule in EnsureView.
                if (this.Components.IndexOf(component) == 0)
                {
                    terminal.Direction = Direction.Output;
                }
                else
                {
                    terminal.Direction = Direction.Input;
                }
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, ConstructHelpers.VINamespace); }
        }

        /// <summary>
        /// Create method
        /// </summary>
        /// <param name="elementCreateInfo">The element create info</param>
        /// <returns>New RightDynamicEventRegistrationNode</returns>
        [XmlParserFactoryMethod(ElementName, ConstructHelpers.VINamespace)]
        public static RightDynamicEventRegistrationNode Create(IElementCreateInfo elementCreateInfo)
        {
            var destroyNode = new RightDynamicEventRegistrationNode();
            // Init runs after the constructor, so the primary outer terminal already exists when
            // initialization starts.
            destroyNode.Init(elementCreateInfo);

            return destroyNode;
        }
    }
}
