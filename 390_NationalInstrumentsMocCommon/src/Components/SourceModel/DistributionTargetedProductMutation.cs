using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Upgrades the targeted product of a distribution definition: the product targets the older format wrote for the
    /// preview variants of the product (LabVIEWTechPreview, LabVIEWPdp) are not in DistributionBuildProductTarget any
    /// more, so they become that product's target (LabVIEW). Shared, LabVIEW and a missing value (Shared) stay.
    /// </summary>
    internal sealed class DistributionTargetedProductMutation : ForwardMutation
    {
        private const string GComponentNamespace = "http://www.ni.com/GComponent.xsd";

        public DistributionTargetedProductMutation(string version, DateTime dateAdded) : base(version, dateAdded) { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool result = false;
            // set "out" params
            addedNamespaces = null;

            foreach (var distributionDefinition in rootElement.DescendantsAndSelf(XName.Get("DistributionDefinition", GComponentNamespace)))
            {
                var targetedProduct = distributionDefinition.Attribute("TargetedProduct");
                if (targetedProduct != null && (targetedProduct.Value == "LabVIEWTechPreview" || targetedProduct.Value == "LabVIEWPdp"))
                {
                    targetedProduct.SetValue("LabVIEW");
                    result = true;
                }
            }
            return result;
        }
    }
}
