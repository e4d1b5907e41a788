using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Replaces the older subtype properties of G Library configurations by the GllConfiguration element: in a
    /// ComponentConfiguration of the G Library subtype (named, or the default when no identifier is written), a
    /// GLibraryProperties child becomes a GllConfiguration with the same id. GllConfiguration has no plug-in flag, so an
    /// older element that marks the library as a plug-in (IsPlugin true, which the GLL builders read) is kept as it is;
    /// a configuration that already holds a GllConfiguration is left.
    /// </summary>
    internal sealed class ReplaceGllConfigurationMutation : ForwardMutation
    {
        private const string GComponentNamespace = "http://www.ni.com/GComponent.xsd";
        // GLibraryComponentSubtype.Identifier, the subtype a configuration has when it names none
        private const string GLibraryComponentSubtypeIdentifier = "G Library";

        public ReplaceGllConfigurationMutation() : base("7.1.0d4", new DateTime(2019, 7, 15)) { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool result = false;
            // set "out" params
            addedNamespaces = null;

            var gllConfigurationName = XName.Get("GllConfiguration", GComponentNamespace);
            var gLibraryPropertiesName = XName.Get("GLibraryProperties", GComponentNamespace);
            foreach (var configuration in rootElement.DescendantsAndSelf(XName.Get("ComponentConfiguration", GComponentNamespace)))
            {
                var subtypeIdentifier = (string)configuration.Attribute("ComponentSubtypeIdentifier") ?? GLibraryComponentSubtypeIdentifier;
                if (subtypeIdentifier != GLibraryComponentSubtypeIdentifier || configuration.Element(gllConfigurationName) != null)
                {
                    continue;
                }
                // ToList takes a snapshot, because the elements are replaced while iterating.
                foreach (var gLibraryProperties in configuration.Elements(gLibraryPropertiesName).Where(p => !(bool.TryParse((string)p.Attribute("IsPlugin"), out var isPlugin) && isPlugin)).ToList())
                {
                    gLibraryProperties.ReplaceWith(new XElement(gllConfigurationName, gLibraryProperties.Attributes("Id")));
                    result = true;
                }
            }
            return result;
        }
    }
}
