using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Source model element events that a method marked with <see cref="SourceModelOverrideAttribute"/> handles.
    /// </summary>
    public enum SourceModelElementEventType
    {
        /// <summary>
        /// The element has been loaded.
        /// </summary>
        ElementLoaded
    }

    /// <summary>
    /// Marks a method (taking the element and its element services) as the handler of a source model element event.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class SourceModelOverrideAttribute : Attribute
    {
        /// <summary>
        /// Marks the method as the handler of <paramref name="eventType"/>.
        /// </summary>
        /// <param name="eventType">The element event the method handles.</param>
        public SourceModelOverrideAttribute(SourceModelElementEventType eventType)
        {
            EventType = eventType;
        }

        /// <summary>
        /// Gets the element event the method handles.
        /// </summary>
        public SourceModelElementEventType EventType { get; }
    }
}
