/*
 * Forward XML mutation that, for project files only, removes the RootEnvoy attribute from each
 * EnvoyFacadeManager element, including the root element itself. It reports whether anything was
 * removed and never adds namespaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.SystemModel.Envoys
{
    internal sealed class RemoveRootEnvoyPropertyOnEnvoyFacadeManager : ForwardMutation
    {
        public RemoveRootEnvoyPropertyOnEnvoyFacadeManager(string version, DateTime dateAdded) :
            base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            // Other documents are left untouched and report no change.
            if (!MutationHelpers.IsProjectFile(rootElement))
                return false;

            var elementName = XName.Get("EnvoyFacadeManager",
                "http://www.ni.com/SystemDesigner/EnvoyManagement");
            return RemoveAttribute(rootElement, elementName, "RootEnvoy");
        }

        private static bool RemoveAttribute(XElement rootElement, XName elementName, XName attributeName)
        {
            var changed = false;
            // Elements without the attribute are skipped by the null filter.
            foreach (var envoyManager in rootElement.DescendantsAndSelf(elementName)
                .Select(e => e.Attribute(attributeName))
                .Where(a => a != null))
            {
                envoyManager.Remove();
                changed = true;
            }

            // True when at least one attribute was removed: two managers carrying RootEnvoy give
            // true, none gives false.
            return changed;
        }
    }
}
