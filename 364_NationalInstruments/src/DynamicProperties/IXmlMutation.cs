using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// A change applied to persisted XML to move it between versions.
    /// </summary>
    public interface IXmlMutation
    {
        /// <summary>
        /// Gets the attributes of the mutation.
        /// </summary>
        MutationAttributes Attributes { get; }

        /// <summary>
        /// Gets the version of the mutation.
        /// </summary>
        Version Version { get; }

        /// <summary>
        /// Gets the date the mutation was added.
        /// </summary>
        DateTime DateAdded { get; }

        /// <summary>
        /// Mutates the XML forward.
        /// </summary>
        bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces);

        /// <summary>
        /// Mutates the XML backward.
        /// </summary>
        bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces);
    }
}
