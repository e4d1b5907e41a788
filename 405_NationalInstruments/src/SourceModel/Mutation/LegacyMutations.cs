/*
 * Applies every R3 legacy mutation and then every R4 legacy mutation to a document in one forward
 * step, and reports which parsable namespaces appeared. Namespace versions are read before the
 * mutations and again after them. Only names that are new in the second reading, and not already
 * reported by a legacy mutation, are added to the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Mutation
{
    internal class LegacyMutations  : PlatformFrameworkMutation
    {
        private static readonly Version _version = VersionExtensions.Parse("4.0.0d11");
        private static readonly DateTime _date = new DateTime(2015, 05, 12);

        public override Version Version { get { return _version; } }
        public override DateTime DateAdded { get { return _date; } }

        public override bool MutateForward(ref XElement rootElement, string fileExtension, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = new Dictionary<string, Version>();
            var oldNs = GetNamespaces(rootElement);

            var modified = false;
            
            // R3 mutations run before R4 ones, and each one sees the element left by the one
            // before. Every mutation runs even after an earlier one has changed the document.
            foreach (var legacyMutation in Legacy.R3LegacyMutations.All)
            {
                var thisModified = legacyMutation.Mutate(ref rootElement, fileExtension, addedNamespaces);
                modified |= thisModified;
            }
            foreach (var legacyMutation in Legacy.R4LegacyMutations.All)
            {
                var thisModified = legacyMutation.Mutate(ref rootElement, fileExtension, addedNamespaces);
                modified |= thisModified;
            }

            // Skipped when nothing changed, so untouched documents get only one namespace scan.
            if (modified)
            {
                var newNs = GetNamespaces(rootElement);

                foreach (var ns in newNs)
                {
                    // A name present before the mutations is not reported, even if its version
                    // changed. The check on addedNamespaces keeps Add from throwing on a name a
                    // legacy mutation already recorded.
                    if (!oldNs.ContainsKey(ns.Key) && !addedNamespaces.ContainsKey(ns.Key))
                    {
                        addedNamespaces.Add(ns);
                    }
                }
            }
            
            return modified;
        }

        private static IDictionary<string, Version> GetNamespaces(XElement rootElement)
        {
            var result = new Dictionary<string, Version>();

            var namespacesXName = XName.Get("ParsableNamespace", "http://www.ni.com/PlatformFramework");
            var namespaces = rootElement.Descendants(namespacesXName);
            foreach (var ns in namespaces)
            {
                var nameAttribute = ns.Attribute("Name");
                if (nameAttribute != null)
                {
                    var versionAttribute = ns.Attribute("Version");
                    Version version;
                    // Elements without a Name, without a Version, or with a Version that does not
                    // parse are ignored. If a name repeats, the last version in document order
                    // wins.
                    if (versionAttribute != null && Version.TryParse(versionAttribute.Value, out version))
                    {
                        result[nameAttribute.Value] = version;
                    }
                }
            }

            return result;
        }
    }
}
