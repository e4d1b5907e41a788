using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Notifies when the status of a filter changes.
    /// </summary>
    public interface INotifyFilterStatus
    {
        /// <summary>
        /// Raised when the status changes.
        /// </summary>
        event EventHandler StatusChanged;
    }

    /// <summary>
    /// A filter over property entries.
    /// </summary>
    public interface IPropertyFilter
    {
        /// <summary>
        /// Indicates whether the property entry matches the filter.
        /// </summary>
        /// <param name="target">The property entry.</param>
        /// <returns><c>true</c> if the entry matches; otherwise, <c>false</c>.</returns>
        bool Match(PropertyEntry target);
    }

    /// <summary>
    /// A predicate over property entries.
    /// </summary>
    public interface IPropertyFilterPredicate
    {
        /// <summary>
        /// Indicates whether the property entry matches the predicate.
        /// </summary>
        /// <param name="entry">The property entry.</param>
        /// <returns><c>true</c> if the entry matches; otherwise, <c>false</c>.</returns>
        bool MatchesPredicate(PropertyEntry entry);
    }

    /// <summary>
    /// An object to which a property filter can be applied.
    /// </summary>
    public interface IPropertyFilterTarget
    {
        /// <summary>
        /// Gets a value indicating whether the object matches the applied filter.
        /// </summary>
        bool MatchesFilter { get; }

        /// <summary>
        /// Applies the filter.
        /// </summary>
        /// <param name="filter">The filter to apply.</param>
        void ApplyFilter(IPropertyFilter filter);
    }
}
