using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Describes a set of properties to display in <see cref="PropertyGrid"/>.
    /// </summary>
    public interface IPropertyFilterPredicate
    {
        /// <summary>
        /// Returns if the specified property matches this predicate.
        /// </summary>
        /// <param name="entry">The entry to test for a predicate match.</param>
        /// <returns>If the <paramref name="entry"/> matches the current predicate.</returns>
        bool MatchesPredicate(PropertyEntry entry);
    }
}
