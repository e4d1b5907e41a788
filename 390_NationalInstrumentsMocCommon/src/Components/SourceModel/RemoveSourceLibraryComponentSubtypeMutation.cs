using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Removes the source library subtype from component configurations: a ComponentConfiguration whose subtype
    /// identifier is the source library's ("Source") loses that identifier, so it is read as the configuration's default
    /// subtype, the G Library (source libraries are treated as G libraries). Other subtypes stay.
    /// </summary>
    internal sealed class RemoveSourceLibraryComponentSubtypeMutation : ForwardMutation
    {
        private const string GComponentNamespace = "http://www.ni.com/GComponent.xsd";
        // SourceLibraryComponentSubtype.Identifier
        private const string SourceLibraryComponentSubtypeIdentifier = "Source";

        public RemoveSourceLibraryComponentSubtypeMutation() : base("7.1.0d3", new DateTime(2019, 7, 8)) { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool result = false;
            // set "out" params
            addedNamespaces = null;

            foreach (var configuration in rootElement.DescendantsAndSelf(XName.Get("ComponentConfiguration", GComponentNamespace)))
            {
                var subtypeIdentifier = configuration.Attribute("ComponentSubtypeIdentifier");
                if (subtypeIdentifier != null && subtypeIdentifier.Value == SourceLibraryComponentSubtypeIdentifier)
                {
                    subtypeIdentifier.Remove();
                    result = true;
                }
            }
            return result;
        }
    }
}
