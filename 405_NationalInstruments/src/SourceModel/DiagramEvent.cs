using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An event of a diagram element, bound to a behavior in the generated XAML: the type of its data, how often the
    /// diagram uses it, and whether handling it locks the panel.
    /// </summary>
    public class DiagramEvent : Content, IDiagramEvent
    {
        /// <summary>
        /// Creates an event raised by <paramref name="eventSource"/>.
        /// </summary>
        /// <param name="eventSourceType">What raises the event.</param>
        /// <param name="eventSource">The element that raises the event.</param>
        /// <param name="eventId">The id of the event.</param>
        /// <param name="eventIndex">The index the runtime raises the event with.</param>
        /// <param name="eventName">The name of the event.</param>
        public DiagramEvent(EventSourceType eventSourceType, Content eventSource, string eventId, uint eventIndex, string eventName)
        {
            EventSourceType = eventSourceType;
            EventSource = eventSource;
            EventId = eventId;
            EventIndex = eventIndex;
            EventName = eventName;
        }

        /// <summary>
        /// Creates an event raised by <paramref name="eventSource"/> whose data has the given types (362's click events).
        /// </summary>
        /// <param name="eventSourceType">What raises the event.</param>
        /// <param name="eventSource">The element that raises the event.</param>
        /// <param name="eventId">The id of the event.</param>
        /// <param name="eventIndex">The index the runtime raises the event with.</param>
        /// <param name="eventName">The name of the event.</param>
        /// <param name="eventDataType">The type of the event's data as the diagram sees it.</param>
        /// <param name="marshalType">The type of the event's data as it is marshalled to the diagram.</param>
        public DiagramEvent(EventSourceType eventSourceType, Content eventSource, string eventId, uint eventIndex, string eventName, ValriTor eventDataType, ValriTor marshalType)
            : this(eventSourceType, eventSource, eventId, eventIndex, eventName)
        {
            _eventDataType = eventDataType;
            MarshalType = marshalType;
        }

        /// <summary>
        /// Creates an event whose data has the given types and which says whether its handlers may lock the panel and
        /// limit its queued instances (351's timeout and user-defined events say neither).
        /// </summary>
        /// <param name="eventSourceType">What raises the event.</param>
        /// <param name="eventSource">The element that raises the event.</param>
        /// <param name="eventId">The id of the event.</param>
        /// <param name="eventIndex">The index the runtime raises the event with.</param>
        /// <param name="eventName">The name of the event.</param>
        /// <param name="eventDataType">The type of the event's data as the diagram sees it.</param>
        /// <param name="marshalType">The type of the event's data as it is marshalled to the diagram.</param>
        /// <param name="supportsPanelLocking">Whether a handler may lock the panel.</param>
        /// <param name="supportsInstanceLimit">Whether the queued instances may be limited.</param>
        public DiagramEvent(EventSourceType eventSourceType, Content eventSource, string eventId, uint eventIndex, string eventName, ValriTor eventDataType, ValriTor marshalType, bool supportsPanelLocking, bool supportsInstanceLimit)
            : this(eventSourceType, eventSource, eventId, eventIndex, eventName, eventDataType, marshalType)
        {
            SupportsPanelLocking = supportsPanelLocking;
            SupportsInstanceLimit = supportsInstanceLimit;
        }

        private readonly ValriTor _eventDataType = ValriTor.Unset;
        private bool _shouldLockPanel;
        private int _lockPanelCount;

        /// <summary>Gets whether a handler of the event may lock the panel while it runs (by default it may).</summary>
        public bool SupportsPanelLocking { get; } = true;

        /// <summary>Gets whether the number of queued instances of the event may be limited (by default it may).</summary>
        public bool SupportsInstanceLimit { get; } = true;

        /// <summary>
        /// Gets the localized name of a default event data field (the fields every event has); the default fields carry
        /// no localized names of their own here, so it is the field's name.
        /// </summary>
        /// <param name="fieldName">The field's name.</param>
        /// <returns>The name to show.</returns>
        public static string GetLocalizedDefaultEventDataFieldName(string fieldName) => fieldName ?? string.Empty;

        /// <inheritdoc />
        public void IncrementUsageCount() => ++UsageCount;

        /// <inheritdoc />
        public void DecrementUsageCount()
        {
            if (UsageCount > 0)
            {
                --UsageCount;
            }
        }

        /// <inheritdoc />
        public void IncrementLockPanel() => ++_lockPanelCount;

        /// <inheritdoc />
        public void DecrementLockPanel()
        {
            if (_lockPanelCount > 0)
            {
                --_lockPanelCount;
            }
        }

        /// <summary>Gets what raises the event.</summary>
        public EventSourceType EventSourceType { get; }

        /// <summary>Gets the element that raises the event.</summary>
        public Content EventSource { get; }

        /// <summary>Gets the id of the event.</summary>
        public string EventId { get; }

        /// <summary>Gets the index the runtime raises the event with.</summary>
        public uint EventIndex { get; }

        /// <summary>Gets the name of the event.</summary>
        public string EventName { get; }

        /// <summary>Gets the category the event is listed under; empty for none.</summary>
        public virtual string CategoryName => string.Empty;

        /// <summary>Gets the type of the event's data as the diagram sees it.</summary>
        public virtual ValriTor EventDataType => _eventDataType;

        /// <summary>Gets or sets how many event structures of the diagram handle the event.</summary>
        public int UsageCount { get; set; }

        /// <summary>Gets or sets the type of the event's data as it is marshalled to the diagram.</summary>
        public virtual ValriTor MarshalType { get; set; }

        /// <summary>
        /// Gets or sets whether the panel is locked while the event is handled: set so, or while a handler that locks
        /// the panel is counted (<see cref="IncrementLockPanel"/>).
        /// </summary>
        public bool ShouldLockPanel
        {
            get => _shouldLockPanel || _lockPanelCount > 0;
            set => _shouldLockPanel = value;
        }

        /// <summary>Gets the event data fields shown on a new event data node.</summary>
        public virtual IEnumerable<string> DefaultEventDataNodeProperties => Enumerable.Empty<string>();

        /// <summary>Gets the fields shown on a new filter node; an event with any is a filter event.</summary>
        public virtual IEnumerable<string> DefaultEventFilterNodeProperties => Enumerable.Empty<string>();

        /// <summary>Gets whether the event data field <paramref name="fieldName"/> is shown to the user.</summary>
        public virtual bool ShouldExposeProperty(string fieldName) => true;

        /// <summary>Gets whether the field <paramref name="propertyName"/> can be set on a filter node.</summary>
        public virtual bool ShouldExposePropertyInFilterNode(string propertyName) => false;

        /// <summary>
        /// Gets the localized name of the event data field at <paramref name="fieldPath"/>; empty when the event has
        /// none, so the caller uses the field's own name.
        /// </summary>
        public virtual string GetLocalizedEventDataFieldName(IEnumerable<string> fieldPath) => string.Empty;
    }
}
