using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    // Written new (declared in no part of this generation): the error of a file that names namespaces whose feature sets
    // are missing or incompatible; 246's themed feature set lists the missing feature sets' names from it.

    /// <summary>
    /// A model could not be parsed because namespaces it names are missing or incompatible.
    /// </summary>
    public class IncompatibleSourceModelFeatureSetException : ModelParserException
    {
        /// <summary>
        /// Initializes a new exception.
        /// </summary>
        /// <param name="message">What went wrong.</param>
        /// <param name="missingNamespaces">The namespaces of the file that no feature set of the application holds.</param>
        /// <param name="incompatibleNamespaces">The namespaces of the file whose version the application can't read.</param>
        public IncompatibleSourceModelFeatureSetException(string message, IEnumerable<IParsableNamespaceSchema> missingNamespaces, IEnumerable<IParsableNamespaceSchema> incompatibleNamespaces)
            : base(message)
        {
            MissingNamespaces = missingNamespaces?.ToList() ?? new List<IParsableNamespaceSchema>();
            IncompatibleNamespaces = incompatibleNamespaces?.ToList() ?? new List<IParsableNamespaceSchema>();
        }

        /// <summary>Gets the namespaces of the file that no feature set of the application holds.</summary>
        public IEnumerable<IParsableNamespaceSchema> MissingNamespaces { get; }

        /// <summary>Gets the namespaces of the file whose version the application can't read.</summary>
        public IEnumerable<IParsableNamespaceSchema> IncompatibleNamespaces { get; }
    }
}
