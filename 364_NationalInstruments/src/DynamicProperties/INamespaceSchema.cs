using System;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Describes an XML namespace used for persistence.
    /// </summary>
    public interface INamespaceSchema : IXmlMutationFactory
    {
        /// <summary>
        /// Gets the current version of the namespace.
        /// </summary>
        Version Version { get; }

        /// <summary>
        /// Gets the oldest version that is compatible with the current one.
        /// </summary>
        Version OldestCompatibleVersion { get; }

        /// <summary>
        /// Gets the oldest version that can still be parsed.
        /// </summary>
        Version OldestParsableVersion { get; }

        /// <summary>
        /// Gets the file version of the assembly that defines the namespace.
        /// </summary>
        Version AssemblyFileVersion { get; }

        /// <summary>
        /// Gets the name of the feature set.
        /// </summary>
        string FeatureSetName { get; }

        /// <summary>
        /// Gets the address of the feature set.
        /// </summary>
        Uri FeatureSetUrl { get; }

        /// <summary>
        /// Gets the namespace name.
        /// </summary>
        string NamespaceName { get; }

        /// <summary>
        /// Gets a value indicating whether unknown content is ignored.
        /// </summary>
        bool IgnoreUnknownContent { get; }

        /// <summary>
        /// Creates a parsable version of this namespace.
        /// </summary>
        /// <returns>The parsable namespace schema.</returns>
        IParsableNamespaceSchema CreateParsableNamespace();
    }
}
