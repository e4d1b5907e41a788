using System;
using System.Xml.Linq;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Version information of persisted content.
    /// </summary>
    public interface IParsableVersionInformation
    {
        /// <summary>
        /// Gets a value indicating whether all persisted versions match the current ones.
        /// </summary>
        bool AllPersistedVersionsMatchCurrent { get; }

        /// <summary>
        /// Determines whether the persisted version for the given name matches the current one.
        /// </summary>
        bool DoesPersistedVersionMatchCurrent(XName parsableName);

        /// <summary>
        /// Determines whether unknown content is ignored for the given namespace.
        /// </summary>
        bool IgnoreUnknownContentForNamespace(string namespaceName);

        /// <summary>
        /// Gets the persisted version for the given name.
        /// </summary>
        Version GetPersistedVersion(XName parsableName);

        /// <summary>
        /// Gets the current version for the given name.
        /// </summary>
        Version GetCurrentVersion(XName parsableName);

        /// <summary>
        /// Gets the version of the application that persisted the content.
        /// </summary>
        Version ApplicationVersion { get; }

        /// <summary>
        /// Gets the name of the application that persisted the content.
        /// </summary>
        string ApplicationName { get; }
    }
}
