using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A model that is a source of diagram events (a VI, its panel, a panel's execution window, a dynamic event
    /// registration terminal, an event structure): the event structure's configuration lists its events under its name.
    /// </summary>
    public interface IProvideDiagramEvents
    {
        /// <summary>Gets the name the event source is listed under.</summary>
        string EventSourceName { get; }

        /// <summary>Gets the events this source provides itself.</summary>
        IEnumerable<IDiagramEvent> DiagramEvents { get; }

        /// <summary>Gets a value indicating whether the source's descendants (its controls, ...) provide events too.</summary>
        bool CanDescendantsProvideDiagramEvents { get; }

        /// <summary>Gets a value indicating whether a descendant's event can be handled through this source.</summary>
        /// <param name="diagramEvent">The descendant's event.</param>
        /// <returns>True when the event is supported.</returns>
        bool IsDescendantEventSupported(IDiagramEvent diagramEvent);
    }
}
