using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Links together terminals of an event source for use with <see cref="RegisterForEventsNode"/>.
    /// </summary>
    public sealed class EventSourceWrapper
    {
        private readonly Terminal _eventSource;
        private readonly List<Terminal> _parameters;
       
        /// <summary>
        /// Create an event source wrapper for use with <see cref="RegisterForEventsNode"/>.
        /// </summary>
        /// <param name="eventSource">The event source terminal.</param>
        /// <param name="selectedEventName">The name of the event that is registered for.</param>
        internal EventSourceWrapper(Terminal eventSource, string selectedEventName)
        {
            _eventSource = eventSource;
            _parameters = new List<Terminal>();
            // The type is captured at construction, so later changes to the terminal's DataType do
            // not affect OriginalType.
            _originalType = eventSource.DataType;

            SelectedEventName = selectedEventName;
        }

        /// <summary>
        /// Create an event source wrapper for use with <see cref="RegisterForEventsNode"/>.
        /// </summary>
        /// <param name="eventSource">The event source terminal.</param>
        /// <param name="selectedEventName">The name of the event that is registered for.</param>
        /// <param name="parameters">The parameters associated with the event.</param>
        internal EventSourceWrapper(Terminal eventSource, string selectedEventName, IEnumerable<Terminal> parameters)
        {
            _eventSource = eventSource;
            // Parameters are copied into a new list, so later adds and removes do not touch the
            // source collection.
            _parameters = new List<Terminal>(parameters);
            _originalType = eventSource.DataType;

            SelectedEventName = selectedEventName;
        }

        /// <summary>
        /// Adds a terminal to the parameter list of this collection.
        /// </summary>
        /// <param name="parameter">The terminal to add to the parameter list.</param>
        public void AddParameter(Terminal parameter)
        {
            _parameters.Add(parameter);
        }

        /// <summary>
        /// Removes a terminal from the parameter list of this collection.
        /// </summary>
        /// <param name="parameter">The terminal to remove from the parameter list.</param>
        public void RemoveParameter(Terminal parameter)
        {
            _parameters.Remove(parameter);
        }

        /// <summary>
        /// The event source terminal.
        /// </summary>
        public Terminal EventSource => _eventSource;

        /// <summary>
        /// The name of the event registered for.
        /// </summary>
        public string SelectedEventName { get; set; }

        /// <summary>
        /// The event parameter terminals.
        /// </summary>
        public IReadOnlyCollection<Terminal> Parameters => _parameters;

        /// <summary>
        /// This is set once from the event source terminal's type when the wrapper is built, and
        /// never changes afterwards.
        /// </summary>
        private readonly ValriTor _originalType;
        /// <summary>
        /// The event source type as it originally appeared in the CD, before any errors were thrown with duplicate events.
        /// </summary>
        public ValriTor OriginalType => _originalType;
	}
}
