using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An event source seen below other event sources (its ancestors, such as the controls of a cluster): it gives only
    /// the events every ancestor supports for its descendants. Written new (declared in no part): 351's event structure
    /// gathers the event sources of a VI so.
    /// </summary>
    public class FilterableEventSource : IProvideDiagramEvents
    {
        private readonly IReadOnlyList<IProvideDiagramEvents> _ancestors;

        /// <summary>
        /// Creates the filtered event source.
        /// </summary>
        /// <param name="source">The event source.</param>
        /// <param name="ancestors">The event sources it stands below, outermost first.</param>
        public FilterableEventSource(IProvideDiagramEvents source, IEnumerable<IProvideDiagramEvents> ancestors)
        {
            Source = source;
            _ancestors = ancestors.ToList();
        }

        /// <summary>Gets the event source that is filtered.</summary>
        public IProvideDiagramEvents Source { get; }

        /// <inheritdoc />
        public string EventSourceName => Source.EventSourceName;

        /// <inheritdoc />
        public IEnumerable<IDiagramEvent> DiagramEvents =>
            Source.DiagramEvents?.Where(diagramEvent => _ancestors.All(ancestor => ancestor.IsDescendantEventSupported(diagramEvent)));

        /// <inheritdoc />
        public bool CanDescendantsProvideDiagramEvents => Source.CanDescendantsProvideDiagramEvents;

        /// <inheritdoc />
        public bool IsDescendantEventSupported(IDiagramEvent diagramEvent)
        {
            return Source.IsDescendantEventSupported(diagramEvent);
        }
    }

    /// <summary>
    /// Event sources seen below other event sources.
    /// </summary>
    public static class ProvideDiagramEventsExtensions
    {
        /// <summary>
        /// Gets the event source as seen below its ancestors: itself when it has none, else a
        /// <see cref="FilterableEventSource"/> that gives only the events the ancestors support for their descendants.
        /// </summary>
        /// <param name="source">The event source.</param>
        /// <param name="ancestors">The event sources it stands below, outermost first.</param>
        /// <returns>The event source to offer.</returns>
        public static IProvideDiagramEvents CreateFilterableEventSource(this IProvideDiagramEvents source, IEnumerable<IProvideDiagramEvents> ancestors)
        {
            return ancestors == null || !ancestors.Any() ? source : new FilterableEventSource(source, ancestors);
        }

        /// <summary>
        /// Gets whether the event source (the filtered source, for a <see cref="FilterableEventSource"/>) is a <typeparamref name="T"/>
        /// (351's event structure configuration groups the controls so).
        /// </summary>
        /// <typeparam name="T">The type asked for.</typeparam>
        /// <param name="source">The event source.</param>
        /// <returns>True when it is.</returns>
        public static bool IsEventSourceType<T>(this IProvideDiagramEvents source) where T : class
        {
            return source.AsEventSourceType<T>() != null;
        }

        /// <summary>
        /// Gets the event source (the filtered source, for a <see cref="FilterableEventSource"/>) as a <typeparamref name="T"/>, or null.
        /// </summary>
        /// <typeparam name="T">The type asked for.</typeparam>
        /// <param name="source">The event source.</param>
        /// <returns>The source as a <typeparamref name="T"/>, or null.</returns>
        public static T AsEventSourceType<T>(this IProvideDiagramEvents source) where T : class
        {
            return ((source as FilterableEventSource)?.Source ?? source) as T;
        }
    }
}
