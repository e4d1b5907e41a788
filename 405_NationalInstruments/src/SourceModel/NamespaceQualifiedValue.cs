using System;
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

        /// <summary>
        /// Creates a value printed by a function of the namespace prefixes (362's selector model names its item type so).
        /// </summary>
        /// <param name="print">Prints the value with the prefix of each namespace.</param>
        /// <param name="namespaceDependencies">The namespaces the value names.</param>
        /// <returns>The value.</returns>
        public static NamespaceQualifiedValue Create(Func<Dictionary<string, string>, string> print, IEnumerable<string> namespaceDependencies)
        {
            return new PrintedValue(print, namespaceDependencies.ToList());
        }

        /// <summary>
        /// Creates a value that names one namespace (309's literals, 351's panel and 362's name control and waveform
        /// viewer name one runtime namespace so).
        /// </summary>
        /// <param name="print">Prints the value with the prefix of each namespace.</param>
        /// <param name="namespaceDependency">The namespace the value names.</param>
        /// <returns>The value.</returns>
        public static NamespaceQualifiedValue Create(Func<Dictionary<string, string>, string> print, string namespaceDependency)
        {
            return Create(print, new[] { namespaceDependency });
        }

        private sealed class PrintedValue : NamespaceQualifiedValue
        {
            private readonly Func<Dictionary<string, string>, string> _print;
            private readonly IReadOnlyList<string> _namespaceDependencies;

            public PrintedValue(Func<Dictionary<string, string>, string> print, IReadOnlyList<string> namespaceDependencies)
            {
                _print = print;
                _namespaceDependencies = namespaceDependencies;
            }

            public override IEnumerable<string> NamespaceDependencies => _namespaceDependencies;

            public override string ToString(Dictionary<string, string> namespacePrefixes) => _print(namespacePrefixes);
        }
    }
}
