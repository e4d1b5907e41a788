using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A value whose text names XML namespaces: it is printed with the prefixes those namespaces have where it is written.
    /// </summary>
    public abstract class NamespaceQualifiedValue
    {
        /// <summary>
        /// Prints the value with the given namespace prefixes.
        /// </summary>
        /// <param name="namespacePrefixes">The prefix of each namespace.</param>
        /// <returns>The text.</returns>
        public abstract string ToString(Dictionary<string, string> namespacePrefixes);

        /// <summary>
        /// Gets the namespaces the value names.
        /// </summary>
        public virtual IEnumerable<string> NamespaceDependencies => Enumerable.Empty<string>();

        /// <inheritdoc />
        public override string ToString()
        {
            return ToString(new Dictionary<string, string>());
        }
    }
}
