using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel.UtilityClasses;
using static NationalInstruments.SourceModel.StockTypeAssets;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This terminal type is used by the Register For Events node to receive the event sources whose events are registered.
    /// </summary>
    public sealed class EventSourceTerminal : NodeTerminal
    {
        /// <summary>
        /// The static representation of the currently selected event.
        /// Synchronized with the data type of the terminal during model creation.
        /// </summary>
        public static readonly PropertySymbol EventNameProperty = ExposeStaticProperty<EventSourceTerminal>(nameof(SelectedEventName)
            , (EventSourceTerminal obj) => obj.SelectedEventName
            , (EventSourceTerminal obj, object value) => obj.SelectedEventName = (string)value
            , PropertySerializers.StringSerializer
            , null);

        private const string EventTerminalResource = "EventSource";
        private const string EventSourceTerminalName = "EventSourceTerminal";

        /// <summary>
        /// An empty name means no event is selected; SelectedEvent returns ValriTor.Unset for it.
        /// </summary>
        private string _selectedEventName = string.Empty;

        /// <summary>
        /// See <see cref="SourceElement.XmlElementName"/>
        /// </summary>
        public override XName XmlElementName => XName.Get(EventSourceTerminalName, NIVIConstants.ViNamespace);

        /// <summary>
        /// Gets the name of the selected event
        /// </summary>
        public string SelectedEventName
        {
            get { return SelectedEventNameNoUpdate; }
            set
            {
                // The stored name is updated and enlisted for undo before the Register For Events
                // node rebuilds the parameters of this terminal's vertical chunk from the new
                // event type.
                SelectedEventNameNoUpdate = value;
                // While the terminal is not attached to a node, only the name is stored.
                if (RegisterForEventsNode != null)
                {
                    var index = RegisterForEventsNode.GetVerticalChunkIndexFromTerminal(this);
                    RegisterForEventsNode.UpdateParametersInVerticalChunkFromSelectedEventType(index);
                }
            }
        }

        // This is used to explicitly update the SelectedEventName without update the Register For Events node and causing DataType change
        internal string SelectedEventNameNoUpdate
        {
            private get { return _selectedEventName; }
            set
            {
                // Setting the same value returns early, so no transaction item is enlisted for a
                // no-op.
                if (value == _selectedEventName)
                {
                    return;
                }

                var oldValue = _selectedEventName;
                _selectedEventName = value;
                // The undo/redo action writes the field directly and skips the Register For Events
                // update, so replaying a transaction does not change the data type again.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(SelectedEventName), oldValue, _selectedEventName, (c, _) => _selectedEventName = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets the currently selected event data type based on the name of the event. If the Name of the event is unable to be found in the types,
        /// DefaultEvent is returned.
        /// </summary>
        public ValriTor SelectedEvent
        {
            get
            {
                //in the case that this terminal is not an Event Data Reference, simply return the data type
                if (!DataType.HasMemberEvent()) return DataType;

                //handle bad name cases
                if (string.IsNullOrEmpty(SelectedEventName))
                {
                    // A data type with events but no selected name yields Unset rather than the
                    // default event.
                    return ValriTor.Unset;
                }

                //check and see if the selected name is in the events.  if not, return the default event
                var selectedEvent = DataType.GetEvents().FirstOrDefault(e => e.GetName() == SelectedEventName);
                // A name that matches none of the type's events falls back to
                // EventDataTypes.DefaultEvent.
                return selectedEvent == default(ValriTor) 
                    ? EventDataTypes.DefaultEvent 
                    : selectedEvent;
            }
        }

        /// <summary>
        /// Add event name update after datatype change
        /// </summary>
        public override ValriTor DataType
        {
            get
            {
                return base.DataType;
            }
            set
            {
                // The event name is recomputed only on a real type change, so assigning an equal
                // type keeps the current selection.
                if (!DataType.Equals(value))
                {
                    base.DataType = value;
                    // The base type must be set first, because the name is derived from the new
                    // type.
                    UpdateEventNameFromTerminalDataType();
                }
            }
        }

        private RegisterForEventsNode RegisterForEventsNode => (RegisterForEventsNode)Node;

        private ITypeAssetProvider TypeAssetProvider => ((Terminal)this).DataType.GetTypeAssets(Host);

        private EventSourceTerminal()
        {
            // Event source terminals are always inputs of the Register For Events node.
            base.Direction = Direction.Input;
        }

        /// <summary>
        /// Creates the Element from the VI file.
        /// </summary>
        /// <param name="elementCreateInfo">The input element to be created.</param>
        /// <returns>A new event source terminal</returns>
        [XmlParserFactoryMethod(EventSourceTerminalName, NIVIConstants.ViNamespace)]
        public static EventSourceTerminal CreateEventSourceTerminal(IElementCreateInfo elementCreateInfo)
        {
            // do not replace any references in this method!
            var result = new EventSourceTerminal();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // While parsing, the saved event name is read from the file, so it is not recomputed
            // from the data type.
            if (!info.ForParse)
            {
                UpdateEventNameFromTerminalDataType();
            }
        }

        /// <summary>
        /// Get context help at this terminal.
        /// </summary>
        /// <returns>Description if one is loaded, else [null]</returns>
        public string GetContextHelp()
        {
            var eventService = TypeAssetProvider.GetEventService();
            return eventService.GetEventContextHelp(SelectedEventName);
        }

        /// <inheritdoc/>
        protected override IDocumentation CreateDocumentation()
        {
            return CreateDocumentation(RegisterForEventsNode.NameFormat);
        }

        private IDocumentation CreateDocumentation(FieldNameFormat format)
        {
            // Documentation is chosen in this order: the event service name, then the raw selected
            // name, then the static terminal resource.
            var eventName = TypeAssetProvider.GetEventService().GetEventName(SelectedEventName, format);
            if (!string.IsNullOrEmpty(eventName))
            {
                return new Documentation { Name = eventName, Description = eventName };
            }

            if (!string.IsNullOrEmpty(SelectedEventName))
            {
                return new Documentation { Name = SelectedEventName, Description = SelectedEventName };
            }

            var baseResourceName = DocumentationResourceHelpers.GetResourceBaseName(RegisterForEventsNode) + "_" + EventTerminalResource;
            var documentation = new Documentation(StaticDocumentation.RetrieveForTerminal(RegisterForEventsNode, baseResourceName));
            // The resource text is a format string filled in with the terminal's position among
            // the variable terminals, counted from zero after the node's fixed terminals.
            documentation.Name = string.Format(System.Globalization.CultureInfo.InvariantCulture, documentation.Name, Index - RegisterForEventsNode.FixedTerminalCount);
            documentation.InstanceName = string.Format(System.Globalization.CultureInfo.InvariantCulture, documentation.InstanceName, Index - RegisterForEventsNode.FixedTerminalCount);
            return documentation;
        }

        // This will update the model name of the terminal with the terminal data type
        private void UpdateEventNameFromTerminalDataType()
        {
            string nameToSet;
            // A void type or the default event clears the name, which is how "no event selected"
            // is kept.
            if (((Terminal)this).DataType.IsVoid() || ((Terminal)this).DataType == EventDataTypes.DefaultEvent)
            {
                nameToSet = string.Empty;
            }
            else if (DataType.HasMemberEvent())
            {
                // if the selected event name matches one of the enum types, no update is necessary, otherwise, update to the first in the list
                if (DataType.GetEvents().Any(e => e.GetName() == SelectedEventName)) return;
                // When the current name is not one of the type's events, the first event is
                // selected.
                nameToSet = DataType.GetEvents().FirstOrDefault().GetName();
            }
            else
            {
                // A type without member events is itself the event, so its own name is used.
                nameToSet = DataType.GetName();
            }
            SelectedEventName = nameToSet;
        }
    }
}
