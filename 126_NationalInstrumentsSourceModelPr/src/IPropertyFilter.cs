using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Describes a set of properties to display in <see cref="PropertyGrid"/>.
    /// </summary>
    public interface IPropertyFilter
    {
        /// <summary>
        /// Returns if the <paramref name="target"/> property meets any criteria this filter defines.
        /// </summary>
        /// <param name="target">The target property to check for a filter match.</param>
        /// <returns>If the specified property matches the current filter.</returns>
        bool Match(PropertyEntry target);
    }
}
