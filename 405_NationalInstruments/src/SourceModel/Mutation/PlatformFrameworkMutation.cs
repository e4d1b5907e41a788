using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// A forward mutation of the platform framework's own XML, which may depend on the extension of the file it mutates.
    /// </summary>
    public abstract class PlatformFrameworkMutation : IXmlMutation
    {
        /// <inheritdoc />
        public virtual MutationAttributes Attributes => MutationAttributes.Forward;

        /// <inheritdoc />
        public abstract Version Version { get; }

        /// <inheritdoc />
        public abstract DateTime DateAdded { get; }

        /// <summary>
        /// Mutates the XML of a file forward.
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        /// <param name="fileExtension">The extension of the file, or null when it is not known.</param>
        /// <param name="addedNamespaces">The namespaces the mutation added, with their versions.</param>
        /// <returns>Whether the XML changed.</returns>
        public abstract bool MutateForward(ref XElement rootElement, string fileExtension, out IDictionary<string, Version> addedNamespaces);

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            return MutateForward(ref rootElement, null, out addedNamespaces);
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Forward only.
            addedNamespaces = null;
            return false;
        }
    }
}
