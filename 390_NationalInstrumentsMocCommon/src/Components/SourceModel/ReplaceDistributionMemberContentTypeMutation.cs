using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Replaces the member content types of a distribution's members: the older format names them by a plain id
    /// ("SupportFile", "Palette", "Conversion", "Component"), the current one by the content type's qualified name in
    /// the GComponent namespace. A component member becomes a source component, or an add-on component when the
    /// distribution's ContentType is Binary (that attribute is removed by the next mutation of the schema); the
    /// distribution's post-parse fixup then turns application-rooted source members into add-on members.
    /// Values that are already qualified are left as they are.
    /// </summary>
    internal sealed class ReplaceDistributionMemberContentTypeMutation : ForwardMutation
    {
        private const string GComponentNamespace = "http://www.ni.com/GComponent.xsd";

        public ReplaceDistributionMemberContentTypeMutation(string version, DateTime dateAdded) : base(version, dateAdded) { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool result = false;
            // set "out" params
            addedNamespaces = null;

            var distributionDefinitionName = XName.Get("DistributionDefinition", GComponentNamespace);
            foreach (var member in rootElement.Descendants(XName.Get("DistributionMemberDependencySource", GComponentNamespace)))
            {
                var memberContentType = member.Attribute("MemberContentType");
                if (memberContentType == null || string.IsNullOrEmpty(memberContentType.Value) || memberContentType.Value.StartsWith("{", StringComparison.Ordinal))
                {
                    continue;
                }

                var distributionDefinition = member.Ancestors(distributionDefinitionName).FirstOrDefault()
                    ?? rootElement.DescendantsAndSelf(distributionDefinitionName).FirstOrDefault();
                bool isBinary = distributionDefinition?.Attribute("ContentType")?.Value == "Binary";
                var localName = memberContentType.Value == "Component"
                    ? (isBinary ? "Component_Addon" : "Component_Source")
                    : memberContentType.Value;
                memberContentType.SetValue(XName.Get(localName, GComponentNamespace).ToString());
                result = true;
            }
            return result;
        }
    }
}
