using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An event that a model raises on the diagram (a control's value change, a panel's closing, ...), which an event
    /// structure handles.
    /// </summary>
    public interface IDiagramEvent
    {
        /// <summary>Gets how many event cases handle the event.</summary>
        int UsageCount { get; }

        /// <summary>Gets the type the event's data is marshaled as.</summary>
        ValriTor MarshalType { get; }

        /// <summary>Gets a value indicating whether handling the event locks the panel.</summary>
        bool ShouldLockPanel { get; }

        // The members 351's attached events, event data and filter nodes read through the interface (DiagramEvent
        // holds them).

        /// <summary>Gets what raises the event.</summary>
        EventSourceType EventSourceType { get; }

        /// <summary>Gets the element that raises the event.</summary>
        Content EventSource { get; }

        /// <summary>Gets the id of the event.</summary>
        string EventId { get; }

        /// <summary>Gets the index the runtime raises the event with.</summary>
        uint EventIndex { get; }

        /// <summary>Gets the name of the event.</summary>
        string EventName { get; }

        /// <summary>Gets the name of the category the event is listed under; empty when none.</summary>
        string CategoryName { get; }

        /// <summary>Gets the type of the event's data as the diagram sees it.</summary>
        ValriTor EventDataType { get; }

        /// <summary>Gets whether a handler of the event may lock the panel while it runs.</summary>
        bool SupportsPanelLocking { get; }

        /// <summary>Gets whether the number of queued instances of the event may be limited.</summary>
        bool SupportsInstanceLimit { get; }

        /// <summary>Gets the event data fields shown on a new event data node.</summary>
        System.Collections.Generic.IEnumerable<string> DefaultEventDataNodeProperties { get; }

        /// <summary>Gets the fields shown on a new filter node.</summary>
        System.Collections.Generic.IEnumerable<string> DefaultEventFilterNodeProperties { get; }

        /// <summary>Gets whether an event data field is shown to the user.</summary>
        /// <param name="fieldName">The field.</param>
        /// <returns>Whether it is.</returns>
        bool ShouldExposeProperty(string fieldName);

        /// <summary>Gets whether a field can be set on a filter node.</summary>
        /// <param name="propertyName">The field.</param>
        /// <returns>Whether it can.</returns>
        bool ShouldExposePropertyInFilterNode(string propertyName);

        /// <summary>Gets the localized name of the event data field at a path; empty when the event has none.</summary>
        /// <param name="fieldPath">The path of field names.</param>
        /// <returns>The name.</returns>
        string GetLocalizedEventDataFieldName(System.Collections.Generic.IEnumerable<string> fieldPath);

        /// <summary>Counts one more event case that handles the event.</summary>
        void IncrementUsageCount();

        /// <summary>Counts one event case fewer that handles the event.</summary>
        void DecrementUsageCount();

        /// <summary>Counts one more handler that locks the panel while it runs.</summary>
        void IncrementLockPanel();

        /// <summary>Counts one handler fewer that locks the panel while it runs.</summary>
        void DecrementLockPanel();
    }
}
