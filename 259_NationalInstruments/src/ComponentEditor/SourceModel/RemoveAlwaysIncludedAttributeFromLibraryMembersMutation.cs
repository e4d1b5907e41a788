/*
 * Forward mutation that, in files containing a ComponentDefinition, deletes AlwaysIncluded="True"
 * from ComponentItemProperties entries whose AssociatedEnvoyId matches the Id of a
 * SourceFileReference. The file is left alone when the first ComponentConfiguration's
 * ComponentOutputType is Application, Bitfile or WebApplication. A change is reported only when at
 * least one attribute was removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    internal sealed class RemoveAlwaysIncludedAttributeFromLibraryMembersMutation : ForwardMutation
    {
        public RemoveAlwaysIncludedAttributeFromLibraryMembersMutation() : base("5.1.0f0", new DateTime(2017, 07, 28)) { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutate = false;

            //Only applies to project libraries
            if (rootElement.Descendants(XName.Get("ComponentDefinition", "http://www.ni.com/GComponent.xsd")).FirstOrDefault() == null)
            { return false; }

            var componentItemPropertiesName = XName.Get("ComponentItemProperties", "http://www.ni.com/GComponent.xsd");
            var componentConfigName = XName.Get("ComponentConfiguration", "http://www.ni.com/GComponent.xsd");
            var sfrName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");

            // Only the first ComponentConfiguration in document order decides the output type. A
            // missing attribute gives null, which does not trigger the early return.
            var componentOutputType = rootElement.Descendants(componentConfigName).First().Attribute("ComponentOutputType")?.Value;
            if (componentOutputType == "Application" || componentOutputType == "Bitfile" || componentOutputType == "WebApplication") { return false; }

            // Builds a lookup of SourceFileReference elements keyed by their Id. Elements without
            // an Id are left out.
            var libraryMembers = rootElement.Descendants(sfrName)
                .Where(sfr => sfr.Attribute("Id") != null)
                .ToDictionary(sfr => sfr.Attribute("Id").Value, sfr => sfr);
            foreach (var componentItemProperty in rootElement.Descendants(componentItemPropertiesName))
            {
                var alwaysIncludedAttribute = componentItemProperty.Attribute("AlwaysIncluded");
                // The value check is exact and case-sensitive, so only the text True qualifies,
                // and entries with other values keep the attribute.
                if (alwaysIncludedAttribute != null &&
                    alwaysIncludedAttribute.Value == "True" &&
                    libraryMembers.ContainsKey(componentItemProperty.Attribute("AssociatedEnvoyId").Value))
                {
                    alwaysIncludedAttribute.Remove();
                    mutate = true;
                }
            }

            return mutate;
        }
    }
}
