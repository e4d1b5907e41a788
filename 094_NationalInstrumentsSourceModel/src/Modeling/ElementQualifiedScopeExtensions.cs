using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Set of extension methods for <see cref="Element"/> associated with qualified scopes.
    /// </summary>
    public static class ElementQualifiedScopeExtensions
    {
        /// <summary>
        /// Gets the first <see cref="IQualifiedScope"/> parent; null if there are none in this set of parents.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The containing scope or null.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public static IQualifiedScope GetParentScope(this Element element)
        {
            Element current = element.Parent;

            while (current != null)
            {
                // Searching starts at the parent, so the element itself is never returned even
                // when it is a scope.
                var scope = current as IQualifiedScope;
                if (scope != null)
                {
                    return scope;
                }

                current = current.Parent;
            }

            return null;
        }
    }
}
