/*
 * Finds namespaces used by Instance Source names that no ParsableNamespace declares, and reports
 * those listed in _namespaces, with their versions, through addedNamespaces. It reads the XML
 * without changing it. The return value means namespaces were requested, not that the tree was
 * edited.
 */
using NationalInstruments.SourceModel.Mutation;
using System.Collections.Generic;
using System.Xml.Linq;
using System;
using System.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Adds in missing namespaces for FPGA-based targets
    /// which did not previously have their own FeatureSet.
    /// </summary>
    internal sealed class MutateMissingFeatureSets : ForwardMutation
    {
        /// <summary>
        /// Only these three namespaces can ever be reported; any other undeclared namespace is
        /// found but ignored.
        /// </summary>
        private readonly Dictionary<string, Version> _namespaces = new()
        {
            // FlexRIO
            { "http://www.ni.com/SystemDesigner/FlexRio/SystemModel", VersionExtensions.Parse("4.0.0d0") },
            // PXI
            { "http://www.ni.com/SystemDesigner/Pxi/SystemModel", VersionExtensions.Parse("4.0.0d0") },
            // USRP
            { "http://www.ni.com/SystemDesigner/Usrp/SystemModel", VersionExtensions.Parse("4.0.0d0") }
        };

        public MutateMissingFeatureSets(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            bool mutated = false;

            var mutatedNamespaces = new HashSet<string>();
            var parsedNamespaceNames = new HashSet<string>();

            // Find all ParsableNamespaces in the architecture
            foreach (var xElement in rootElement.DescendantsAndSelf().Where(e => e.Name.LocalName == "ParsableNamespace"))
            {
                // Each ParsableNamespace, matched by local name in any namespace, must have a Name
                // attribute or this throws; duplicate names collapse in the set.
                parsedNamespaceNames.Add(xElement.Attribute("Name").Value);
            }

            // Find all Instances in the file that may represent source-only targets
            var instances = rootElement.DescendantsAndSelf().Where(e => e.Name == XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore"));

            foreach (var xElement in instances)
            {
                var sourceAttribute = xElement.Attribute(XName.Get("Source"));
                if (sourceAttribute != null)
                {
                    var xName = XName.Get(sourceAttribute.Value);
                    if (!string.IsNullOrEmpty(xName.NamespaceName) && !parsedNamespaceNames.Contains(xName.NamespaceName))
                    {
                        mutatedNamespaces.Add(xName.NamespaceName);
                    }
                }
            }

            // Returns before the dictionary is created, so addedNamespaces stays null.
            if (mutatedNamespaces.Count == 0)
            {
                return false;
            }

            foreach (var parsedNamespaceName in mutatedNamespaces)
            {
                Version version;
                if (_namespaces.TryGetValue(parsedNamespaceName, out version))
                {
                    // The dictionary is created only when a match is found, so callers get null
                    // rather than an empty dictionary when nothing applies.
                    if (addedNamespaces == null)
                    {
                        addedNamespaces = new Dictionary<string, Version>();
                    }

                    addedNamespaces.Add(parsedNamespaceName, version);
                    mutated = true;
                }
            }

            // True exactly when addedNamespaces is non-null.
            return mutated;
        }

        private delegate bool MutateNamespace(XElement rootElement);
    }
}
