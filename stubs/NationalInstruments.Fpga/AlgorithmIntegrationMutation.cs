// Stand-in for the FPGA module's file upgrade of the algorithm integration nodes that a hosting namespace (the multirate
// diagram's) holds: the 4.0.0d0 change of their default build spec. The module is absent and no file tells what the
// change was, so this upgrade changes nothing: an older document's algorithm nodes load as they were saved (the module's
// nodes can't be compiled here in any case).
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.Fpga.SourceModel
{
    /// <summary>
    /// The upgrade of the algorithm integration nodes' default build spec in a hosting namespace.
    /// </summary>
    public sealed class AlgorithmIntegrationNodeDefaultBuildSpecMutation : ForwardMutation
    {
        /// <summary>Initializes the upgrade.</summary>
        /// <param name="namespaceName">The namespace whose documents hold the nodes.</param>
        /// <param name="version">The version the upgrade leads to.</param>
        public AlgorithmIntegrationNodeDefaultBuildSpecMutation(string namespaceName, string version)
            : base(version, DateTime.MinValue)
        {
            NamespaceName = namespaceName;
        }

        /// <summary>Gets the namespace whose documents hold the nodes.</summary>
        public string NamespaceName { get; }

        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            return false;
        }
    }
}
