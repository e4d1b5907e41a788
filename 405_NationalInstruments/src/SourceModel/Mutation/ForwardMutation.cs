using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// A mutation that updates the XML of an older file version as it is loaded; it has no backward step.
    /// </summary>
    public abstract class ForwardMutation : IXmlMutation
    {
        /// <summary>
        /// Creates the mutation.
        /// </summary>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        protected ForwardMutation(string version, DateTime dateAdded)
        {
            Version = VersionExtensions.Parse(version);
            DateAdded = dateAdded;
        }

        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.Forward;

        /// <inheritdoc />
        public Version Version { get; }

        /// <inheritdoc />
        public DateTime DateAdded { get; }

        /// <inheritdoc />
        public abstract bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces);

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            return false;
        }
    }
}
