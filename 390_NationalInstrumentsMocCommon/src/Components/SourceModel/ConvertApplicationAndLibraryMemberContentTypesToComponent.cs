using NationalInstruments.SourceModel.Mutation;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    internal sealed class ConvertApplicationAndLibraryMemberContentTypesToComponent : ForwardMutation
    {
        public ConvertApplicationAndLibraryMemberContentTypesToComponent() : base("5.2.0f0", new System.DateTime(2017, 12, 20)) { }

        /// <summary>
        /// Applications and Libraries built with MemberContentTypes of
        /// Application or Library will be mutated forward into a model where the MemberContentTypes are set
        /// to Components
        /// </summary>
        /// <param name="rootElement"> root element</param>
        /// <param name="addedNamespaces"> the XML namespaces being added as a result of the the mutation </param>
        /// <returns> true if the xml was mutated </returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            // set "out" param
            addedNamespaces = null;
            bool result = false;
            XName distributionMemberDependencySourceName = XName.Get("DistributionMemberDependencySource", "http://www.ni.com/GComponent.xsd");
            // Other content types, and members without a MemberContentType, are left unchanged.
            foreach (XElement distributionMemberDependencySourceElement in rootElement.Descendants(distributionMemberDependencySourceName))
            {
                var contentTypeNameAttribute = distributionMemberDependencySourceElement.Attribute("MemberContentType");
                if (contentTypeNameAttribute != null)
                {
                    // Converting Libraries and Applications to Components
                    if (contentTypeNameAttribute.Value == "Library" || contentTypeNameAttribute.Value == "Application")
                    {
                        contentTypeNameAttribute.SetValue("Component");
                        result = true;
                    }
                }
            }
            return result;
        }
    }
}
