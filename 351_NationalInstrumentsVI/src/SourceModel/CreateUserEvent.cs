using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.Dfir;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.VI.Resources;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a create user event node on a block diagram. 
    /// </summary>
    public sealed class CreateUserEvent : Node
    {
        /// <summary>
        /// Element name when serialized in text-source
        /// </summary>
        private const string ElementName = "CreateUserEvent";
        /// <summary>
        /// The name of the event.
        /// </summary>
        private string _eventName;

        /// <summary>
        /// Default constructor. Initializes the event name of the CreateUserEvent element. 
        /// </summary>
        private CreateUserEvent()
        {
            // Default name until EventName is set or the value is deserialized through
            // EventNamePropertySymbol.
            _eventName = LocalizedStrings.CreateUserEventNode_UserEventDisplayName;
        }

        /// <summary>
        /// Gets the xml element name of the CreateUserEvent
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Type terminal.
        /// </summary>
        public NodeTerminal TypeTerminal { get; private set; }

        /// <summary>
        /// Error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal { get; private set; }

        /// <summary>
        /// Error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal { get; private set; }

        /// <summary>
        /// User event out terminal.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal { get; private set; }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                // Yields null until Initialize has created the terminals. The yield order differs
                // from the hotspot layout and fixes the component order.
                yield return TypeTerminal;
                yield return ErrorInTerminal;
                yield return ReferenceOutTerminal;
                yield return ErrorOutTerminal;
            }
        }

        /// <summary>
        /// Creates a new node with the given create info.
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo for this new node.</param>        
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static CreateUserEvent Create(IElementCreateInfo elementCreateInfo)
        {
            var newCreateUserEvent = new CreateUserEvent();
            newCreateUserEvent.Initialize(elementCreateInfo);
            return newCreateUserEvent;
        }

        /// <summary>
        /// Initializes the terminals and geometry of the node.
        /// </summary>
        /// <param name="info">The IElementCreateInfo for this new node. Can be null if deserialization</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            // The base initialization runs before the terminals exist. EnsureView guards against
            // TypeTerminal being null for the same reason.
            base.Initialize(info);
            Width = 40;
            Height = 40;
            TypeTerminal = new NodeTerminal(Direction.Input, PFTypes.EmptyCluster, "user event data type",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size40, 0));
            ErrorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size40, 3));
            // Typed Void at creation. Any other type this output carries must come from later
            // processing.
            ReferenceOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Void, "user event out",
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Size40, Width, 0));
            ErrorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out",
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Size40, Width, 3));

            // Terminals are stored in properties rather than in a component collection, so each
            // one has to be reported as inserted by hand.
            OnComponentInserted(TypeTerminal);
            OnComponentInserted(ErrorInTerminal);
            OnComponentInserted(ReferenceOutTerminal);
            OnComponentInserted(ErrorOutTerminal);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    Width = 40;
                    Height = 40;
                    // Only TypeTerminal is checked; the four terminals are always created together
                    // in Initialize.
                    if (TypeTerminal != null)
                    {
                        TypeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size40, 0);
                        ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size40, 3);
                        ReferenceOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Size40, Width, 0);
                        ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Size40, Width, 3);
                    }
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// The name of the event this node was created from.  Used to create the ID for an event cluster outside the project.
        /// </summary>
        public string EventName
        {
            get { return _eventName; }
            set
            {
                // Setting the same value again records nothing in the transaction. An undo
                // restores only the field, through the lambda, and does not refresh the label.
                if (value != _eventName)
                {
                    var oldValue = _eventName;
                    _eventName = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(EventName), oldValue, value, (v, r) => _eventName = v, TransactionHints.Semantic);

                    // The label needs to be refreshed with the new name.
                    if (Label != null)
                        Label.Text = GetLabelText(Documentation);
                }
            }
        }

        /// <summary>
        /// Gets the appropriate label text based on the documentation.
        /// </summary>
        /// <param name="documentation">The node's documentation.</param>
        /// <returns>Label text.</returns>
        private string GetLabelText(IDocumentation documentation) =>
            String.Format(CultureInfo.CurrentCulture, "{0}: {1}", documentation.Name, this.EventName);

        /// <inheritdoc/>
        public override void InitializeLabel(DiagramLabel label)
        {
            base.InitializeLabel(label);
            label.Text = GetLabelText(Documentation);
        }

        /// <inheritdoc/>
        protected override IDocumentation CreateDocumentation()
        {
            var documentation = base.CreateDocumentation();
            // Make initial instance name similar to structure default name behavior if no label exists.
            if ((this.Label == null))
            {
                // With no label yet, the instance name takes the label format. For example, a node
                // named "Create User Event" with the default event name gets an instance name
                // built as "Create User Event: " followed by that default event name.
                documentation = new Documentation(documentation) { InstanceName = GetLabelText(documentation) };
            }

            return documentation;
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A VI-specific visitor gets only the dedicated callback, and base traversal is
            // skipped for it.
            if (visitor is IVirtualInstrumentVisitor viSpecificVisitor)
            {
                viSpecificVisitor.VisitCreateUserEvent(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Exposes a string value that stores the data element of the user event data type.
        /// </summary>
        public static readonly PropertySymbol EventNamePropertySymbol = ExposeStaticProperty<CreateUserEvent>("EventName",
            (element) => element._eventName, (element, value) => element._eventName = (string)value,
            PropertySerializers.StringSerializer, LocalizedStrings.CreateUserEventNode_UserEventDisplayName);
    }
}
