/*
 * Deletes each EmbeddedDefinitionReference or EnvoyReference element in the PlatformFramework
 * namespace whose Name ends with ".wbassets", and only in project files, returning whether any
 * element was removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel.Mutation
{
    [Export(typeof(ForwardMutation))]
    internal class RemoveWbassetsProjectItemMutation : ForwardMutation
    {
        private static readonly string PlatformFrameworkNamespace = "http://www.vendor.example/PlatformFramework";

        public RemoveWbassetsProjectItemMutation()
            : base("4.0.0d36", new DateTime(2015, 12, 11))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // The out parameter must be assigned on every path, including the early return, and no
            // namespaces are ever added.
            addedNamespaces = null;
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            // ToList snapshots the matches first, because removing elements while lazily
            // enumerating Descendants would disturb the traversal.
            List<XElement> definitions = rootElement.Descendants()
                .Where(xElement => xElement.Name == XName.Get("EmbeddedDefinitionReference", PlatformFrameworkNamespace)
                    || xElement.Name == XName.Get("EnvoyReference", PlatformFrameworkNamespace)).ToList();

            bool modified = false;

            foreach (XElement definition in definitions)
            {
                XAttribute nameAttribute = definition.Attribute(XName.Get("Name"));

                // The ordinal comparison is case-sensitive, so a name ending in ".WBASSETS", or an
                // element with no Name attribute, is kept.
                if (nameAttribute != null && nameAttribute.Value.EndsWith(".wbassets", StringComparison.Ordinal))
                {
                    definition.Remove();
                    modified = true;
                }
            }
            return modified;
        }
    }
}
