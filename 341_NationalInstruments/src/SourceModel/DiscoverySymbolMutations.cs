/*
 * Renames the Process.DiscoveryAlias attribute to Process.HardwareAlias, keeping its value and its
 * namespace, on each Symbols element of each Instance in the mapping manager. It walks Project,
 * then the first EnvoyFacadeManager found below it, then MappingManager. If any of these is
 * missing, it returns false without changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    internal sealed class DiscoverySymbolMutations : ForwardMutation
    {
        public DiscoverySymbolMutations(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var projectElement = rootElement.Element(XName.Get("Project", "http://www.ni.com/PlatformFramework"));
            if (projectElement == null)
            {
                return false;
            }

            // Only the first EnvoyFacadeManager in document order is used.
            var envoyFacadeManager = projectElement.Descendants(XName.Get("EnvoyFacadeManager", "http://www.ni.com/SystemDesigner/EnvoyManagement")).FirstOrDefault();
            if (envoyFacadeManager == null)
            {
                return false;
            }

            var mappingManager = envoyFacadeManager.Element(XName.Get("MappingManager", "http://www.ni.com/SystemDesigner/SystemModelCore"));
            if (mappingManager == null)
            {
                return false;
            }

            bool mutated = false;
            var instances = mappingManager.Elements(XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore"));
            foreach (var instance in instances)
            {
                var symbols = instance.Elements(XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore"));
                foreach (var symbol in symbols)
                {
                    if (symbol != null)
                    {
                        var discoveryAliasAttribute = symbol.Attribute(XName.Get("Process.DiscoveryAlias", "http://www.ni.com/SystemDesigner/Discovery"));
                        if (discoveryAliasAttribute != null)
                        {
                            var discoveryNamespace = XNamespace.Get("http://www.ni.com/SystemDesigner/Discovery");
                            // Adding the new attribute throws if the Symbols element already has a
                            // Process.HardwareAlias attribute, so the two names must not coexist.
                            // The new attribute is appended at the end of the attribute list.
                            symbol.Add(new XAttribute(discoveryNamespace + "Process.HardwareAlias", discoveryAliasAttribute.Value));
                            discoveryAliasAttribute.Remove();
                            mutated = true;
                        }
                    }
                }
            }

            // True if at least one attribute was renamed; no namespaces are ever requested.
            return mutated;
        }
    }
}
