// Stand-in for the FPGA module's file mutation that gives the algorithm integration nodes of files older than its version the
// module's default build spec. The build specs are the absent module's: a file without such nodes needs no change, and one
// with them stops at this boundary (D14).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.Fpga.SourceModel
{
    /// <summary>
    /// Forward mutation of the algorithm integration nodes of a document namespace.
    /// </summary>
    public class AlgorithmIntegrationNodeDefaultBuildSpecMutation : IXmlMutation
    {
        private const string NodeElementName = "AlgorithmIntegrationNode";

        private readonly string _namespaceName;

        /// <summary>
        /// Initializes a new instance of the <see cref="AlgorithmIntegrationNodeDefaultBuildSpecMutation"/> class for the nodes
        /// of <paramref name="namespaceName"/> in files older than <paramref name="version"/>.
        /// </summary>
        public AlgorithmIntegrationNodeDefaultBuildSpecMutation(string namespaceName, string version)
        {
            _namespaceName = namespaceName;
            Version = VersionExtensions.Parse(version);
        }

        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.Forward;

        /// <inheritdoc />
        public Version Version { get; }

        /// <inheritdoc />
        public DateTime DateAdded { get; }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            if (!rootElement.DescendantsAndSelf(XName.Get(NodeElementName, _namespaceName)).Any())
            {
                return false;
            }
            throw new NotSupportedException("The default build spec of an algorithm integration node is provided by the FPGA module, which is not installed.");
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            return false;
        }
    }
}
