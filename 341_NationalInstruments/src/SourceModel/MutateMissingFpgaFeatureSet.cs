using NationalInstruments.SourceModel.Mutation;
using System.Collections.Generic;
using System.Xml.Linq;
using System;
using System.Linq;
using NationalInstruments.DynamicProperties;
using System.Collections.ObjectModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Adds in a missing FPGA-related namespace which may have had references to it
    /// incorrectly removed by our RemoveUnusedNamespaces mutation because it did not
    /// have its own SM FeatureSet/NamespaceManager
    /// </summary>
    internal sealed class MutateMissingFpgaFeatureSet : ForwardMutation
    {
        private readonly Tuple<string, Version> _fpgaNamespace;
        private readonly Collection<string> _namespacesRequiringFpga = new()
        {
            "http://www.ni.com/SystemDesigner/FlexRio/SystemModel",
            "http://www.ni.com/SystemDesigner/Usrp/SystemModel",
            "http://www.ni.com/Internal/FpgaDiagnosticTargets/SystemModel",
            "http://www.ni.com/CompactRio/SystemModel"
        };

        public MutateMissingFpgaFeatureSet(string version, DateTime dateAdded, string missingFpgaNamespaceVersion)
            : base(version, dateAdded)
        {
            // The version is parsed once here, so an unparsable version string fails at
            // construction rather than during mutation.
            _fpgaNamespace = new Tuple<string, Version>("http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel", VersionExtensions.Parse(missingFpgaNamespaceVersion));
        }

        /// <summary>
        /// Adds the FPGA namespace at most once, and only when it is absent and some FlexRIO, USRP,
        /// FPGA diagnostic or CompactRIO namespace is either parsed or referenced by an instance
        /// Source.
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            // If the FeatureSet/namespace already exists, leave it as-is.
            // Find all ParsableNamespaces in the architecture
            HashSet<string> parsedNamespaceNames = new HashSet<string>();
            foreach (var xElement in rootElement.DescendantsAndSelf().Where(e => e.Name.LocalName == "ParsableNamespace"))
            {
                // Throws if a ParsableNamespace element has no Name attribute.
                parsedNamespaceNames.Add(xElement.Attribute("Name").Value);
            }

            // Check if we're missing our FPGA-related namespace
            if (parsedNamespaceNames.Contains(_fpgaNamespace.Item1))
            {
                return false;
            }

            // Check if this file contains at least one reference to a namespace which requires us to add in an FPGA namespace.
            if (parsedNamespaceNames.Intersect(_namespacesRequiringFpga).Any())
            {
                addedNamespaces = AddFpgaFeatureSet();
                return true;
            }

            // Lastly, do a pass over all of the Instances to see if there are any references to namespaces requiring
            // our FPGA feature set.
            var instances = rootElement.DescendantsAndSelf().Where(e => e.Name == XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore"));
            foreach (var xElement in instances)
            {
                var sourceAttribute = xElement.Attribute(XName.Get("Source"));
                if (sourceAttribute != null)
                {
                    var xName = XName.Get(sourceAttribute.Value);
                    if (!string.IsNullOrEmpty(xName.NamespaceName) && _namespacesRequiringFpga.Contains(xName.NamespaceName))
                    {
                        // The first matching instance is enough; further instances would add the
                        // same single namespace.
                        addedNamespaces = AddFpgaFeatureSet();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a new dictionary on each call, so the caller may modify the result.
        /// </summary>
        private IDictionary<string, Version> AddFpgaFeatureSet()
        {
            return new Dictionary<string, Version>() { { _fpgaNamespace.Item1, _fpgaNamespace.Item2 } };
        }
    }
}
