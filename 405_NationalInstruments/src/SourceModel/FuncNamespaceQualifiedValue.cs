using System;
using System.Collections.Generic;
using System.Linq;


namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Represents a NamespaceQualifiedValue that prints using a user-supplied function.
    /// </summary>
    internal class FuncNamespaceQualifiedValue : NamespaceQualifiedValue
    {
        // dictates how the value will be printed out
        private readonly Func<Dictionary<string, string>, string> _valuePrinter;
        private readonly string[] _namespaceDependencies;

        public FuncNamespaceQualifiedValue(Func<Dictionary<string, string>, string> valuePrinter,
            params string[] namespaceDependencies
            )
        {
            _valuePrinter = valuePrinter;
            // The params array is stored as given; when no dependencies are passed it is an empty
            // array, not null.
            _namespaceDependencies = namespaceDependencies;
        }
        /// <summary>
        /// Converts the specified namespace prefixes to a string.
        /// </summary>
        /// <param name="namespacePrefixes">The namespace prefixes.</param>
        /// <returns></returns>
        public override string ToString(Dictionary<string, string> namespacePrefixes)
        {
            // The printer receives the prefix map for each call, so output depends on the prefixes
            // in force at print time.
            return _valuePrinter(namespacePrefixes);
        }

        /// <summary>
        /// Gets the namespace dependencies.
        /// </summary>
        /// <value>
        /// The namespace dependencies.
        /// </value>
        public override IEnumerable<string> NamespaceDependencies
        {
            get
            {
                // The stored array is exposed through AsEnumerable, which returns the same
                // instance, so callers can cast it back and change it.
                return _namespaceDependencies.AsEnumerable();
            }
        }
    }
}
