/*
 * Forward mutation that rewrites the MemberContentType attribute of each
 * DistributionMemberDependencySource element from "Library" or "Application" to "Component". Any
 * other value, and any element without the attribute, is left as it is.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    internal sealed class ConvertApplicationAndLibraryMemberContentTypesToComponent : ForwardMutation
    {
        public ConvertApplicationAndLibraryMemberContentTypesToComponent() : base("5.2.0f0", new DateTime(2017, 12, 20)) { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var mutate = false;

            var distributionMemberDependencySelection = XName.Get("DistributionMemberDependencySource", "http://www.ni.com/GComponent.xsd");
            foreach (var distributionMemberDependency in rootElement.Descendants(distributionMemberDependencySelection))
            {
                var memberContentTypeAttribute = distributionMemberDependency.Attribute("MemberContentType");
                if (memberContentTypeAttribute != null)
                {
                    // The comparison is exact and case-sensitive, so a value such as "library" is
                    // not converted.
                    if(memberContentTypeAttribute.Value == "Library" || memberContentTypeAttribute.Value == "Application")
					{
					    memberContentTypeAttribute.SetValue("Component");
					    mutate = true;
					}
                }
            }

            // True only when at least one attribute was rewritten, so a file with nothing to
            // convert reports no change.
            return mutate;
        }
    }
}
