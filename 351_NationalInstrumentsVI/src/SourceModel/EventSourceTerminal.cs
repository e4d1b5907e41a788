using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using static NationalInstruments.DataTypes.EventDataTypes;
using static NationalInstruments.SourceModel.Element;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents an event source terminal.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "")]
    public sealed class EventSourceTerminal : NodeTerminal
    {
        #region Property Users

        /// <summary>
        /// This property is used to serialize the terminal.
        /// </summary>
        public override XName XmlElementName => XName.Get(EventSourceTerminalName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Gets or sets the selected event name.
        /// </summary>
        public string SelectedEventName
        {
            get
            {
                return SelectedEventNameNoUpdate;
            }

            set
            {
                // The name is stored first so the chunk update below reads the new selection.
                SelectedEventNameNoUpdate = value;

                if (ShouldUpdateParametersInVerticalChunkCount())
                {
                    // The update only runs when the node can supply a chunk index for this
                    // terminal, which the check above guards.
                    int affectedChunkIndex = RegisterForEventsNode.GetVerticalChunkIndexFromTerminal(this);
                    RegisterForEventsNode.UpdateParametersInVerticalChunkFromSelectedEventType(affectedChunkIndex);
                }
            }
        }

        internal string SelectedEventNameNoUpdate
        {
            private get
            {
                return _selectedEventName;
            }

            set
            {
                // Setting the same name again returns early, so no transaction entry is enlisted.
                if (value == _selectedEventName)
                {
                    return;
                }

                var previousValue = _selectedEventName;
                _selectedEventName = value;
                // The change is enlisted with its old and new values so undo and redo can restore
                // the field directly, without rerunning the chunk update.
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    nameof(SelectedEventName),
                    previousValue,
                    _selectedEventName,
                    (propertyValue, _) => _selectedEventName = propertyValue,
                    TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets the event type if the terminal type has the MemberEvent field.
        /// </summary>
        public ValriTor SelectedEvent
        {
            get
            {
                // A type without member events is itself the event, so it is returned as is.
                if (!DataType.HasMemberEvent())
                {
                    return DataType;
                }

                // No selection gives Unset rather than the default event.
                if (string.IsNullOrEmpty(SelectedEventName))
                {
                    return ValriTor.Unset;
                }

                var selectedEvent = DataType.GetEvents().FirstOrDefault(e => e.GetName() == SelectedEventName);
                // A saved name that no longer matches any event falls back to DefaultEvent.
                return selectedEvent != default(ValriTor) ? selectedEvent : DefaultEvent;
            }
        }

        /// <summary>
        /// Override for datatype that only sets the base datatype when the value changes
        /// </summary>
        public override ValriTor DataType
        {
            get
            {
                return base.DataType;
            }

            set
            {
                // The base setter only runs on a real change, so assigning an equal type has no
                // effect.
                if (!DataType.Equals(value))
                {
                    base.DataType = value;
                    InitializeEventName();
                }
            }
        }

        #endregion

        #region Private Members

        private const string EventTerminalResource = "EventSource";
        private const string EventSourceTerminalName = "EventSourceTerminal";

        /// <summary>The selected event name.</summary>
        private string _selectedEventName = string.Empty;

        /// <summary>
        /// The terminal always starts as an output.
        /// </summary>
        private EventSourceTerminal() => Direction = Direction.Output;

        /// <summary>
        /// This cast throws if the owning node is not a RegisterForEvents node.
        /// </summary>
        private RegisterForEvents RegisterForEventsNode => (RegisterForEvents)Node;

        private ITypeAssetProvider TypeAssetProvider =>
                StockTypeAssets.GetTypeAssets(DataType, Host);

        /// <summary>Field used to serialize a terminal in a source file.</summary>
        public static readonly PropertySymbol EventNameProperty =
            ExposeStaticProperty<EventSourceTerminal>(
                "SelectedEventName",
                obj => obj.SelectedEventName,
                (obj, value) => obj.SelectedEventName = (string)value,
                PropertySerializers.StringSerializer);

        #endregion

        #region IContextHelpProvider Implementation

        /// <inheritdoc />
        public string GetContextHelp() => TypeAssetProvider.GetEventService().GetEventContextHelp(SelectedEventName);
        #endregion

        /// <summary>
        /// Creates the documentation for this terminal from the selected event, or from the
        /// Register For Events node's resources when no event is selected.
        /// </summary>
        /// <returns>
        /// Documentation instance for this terminal.
        /// </returns>
        protected override IDocumentation CreateDocumentation() => CreateDocumentation(RegisterForEventsNode.NameFormat);

        /// <summary>
        /// Naming falls back in three steps: the event service name, then the raw selected name,
        /// then the node's resource strings.
        /// </summary>
        private IDocumentation CreateDocumentation(FieldNameFormat format)
        {
            var name = TypeAssetProvider.GetEventService().GetEventName(SelectedEventName, format);
            if (!string.IsNullOrEmpty(name))
            {
                return new Documentation { Name = name, Description = name };
            }

            if (!string.IsNullOrEmpty(SelectedEventName))
            {
                return new Documentation { Name = SelectedEventName, Description = SelectedEventName };
            }

            // Use documentation stringtable name of the Register For Events node to get the event source terminal's name and docs.
            var baseResource = ResourceBasedDocumentation.GetResourceBaseName(RegisterForEventsNode) + "_" + EventTerminalResource;

            // The resource strings are format patterns. They take the terminal's position after
            // the fixed terminals, so with two fixed terminals, index 3 gives 1.
            var documentation = new Documentation(ResourceBasedDocumentation.RetrieveForTerminal(Host, RegisterForEventsNode, baseResource));
            documentation.Name = string.Format(CultureInfo.InvariantCulture, documentation.Name, Index - RegisterForEventsNode.FixedTerminalCount);
            documentation.InstanceName = string.Format(CultureInfo.InvariantCulture, documentation.InstanceName, Index - RegisterForEventsNode.FixedTerminalCount);

            return documentation;
        }

        private void InitializeEventName()
        {
            string eventName;

            // A void type or the default event has no specific event, so the selection is cleared.
            if (DataType.IsVoid() || DataType == DefaultEvent)
            {
                eventName = string.Empty;
            }
            else if (DataType.HasMemberEvent())
            {
                // A saved name that is still valid is kept, so a loaded selection survives this
                // step.
                if (DataType.GetEvents().Any(e => e.GetName() == SelectedEventName))
                {
                    return;
                }

                // Otherwise the first member event is picked. Its name is used even if the type
                // reports no events, since FirstOrDefault then returns a default value.
                eventName = DataType.GetEvents().FirstOrDefault().GetName();
            }
            else
            {
                eventName = DataType.GetName();
            }

            // This goes through the public setter, so the chunk parameters update as well.
            SelectedEventName = eventName;
        }

        /// <summary>
        /// Initializes the terminal and, outside of parsing, its selected event name.
        /// </summary>
        /// <param name="info">The element create information.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Instances under the Parse context don't have any parents yet, so
            // most of this logic won't work.
            if (!info.ForParse)
            {
                InitializeEventName();
            }
        }

        private bool ShouldUpdateParametersInVerticalChunkCount()
        {
            // The null check lets this run before the terminal is attached to a node.
            return RegisterForEventsNode != null &&
                   DataType != DefaultEvent &&
                   (DataType.IsEvent() || DataType.HasMemberEvent());
        }

        /// <summary>
        /// The event source terminal factory method.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        /// <returns>The created event source terminal</returns>
        [XmlParserFactoryMethod(EventSourceTerminalName, "http://www.ni.com/LabVIEW.VI")]
        public static EventSourceTerminal CreateEventSourceTerminal(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so this factory is the only way in, and it is also how
            // parsing creates terminals.
            EventSourceTerminal terminal = new EventSourceTerminal();
            terminal.Initialize(elementCreateInfo);
            return terminal;
        }
    }
}
