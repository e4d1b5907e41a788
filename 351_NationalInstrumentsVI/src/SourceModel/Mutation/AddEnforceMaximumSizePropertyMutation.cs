/*
 * For the root and each NativeFrontPanel descendant that has Width and Height but no
 * EnforceMaximumSize, turns that setting on and copies the current size into MaxWidth and
 * MaxHeight, so the existing size becomes the maximum. Panels missing either dimension or already
 * holding the flag are left as they are, and the return value tells whether any panel changed.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    internal class AddEnforceMaximumSizePropertyMutation : ForwardMutation
    {
        public AddEnforceMaximumSizePropertyMutation(string version, DateTime dateAdded)
           : base(version, dateAdded)
        { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            var isMutated = false;
            addedNamespaces = null;

            var nativeFrontPanels = rootElement.DescendantsAndSelf(XName.Get("NativeFrontPanel", "http://www.ni.com/LabVIEW.VI"));

            foreach (var panel in nativeFrontPanels)
            {
                var widthAttribute = panel.Attribute(XName.Get("Width"));
                var heightAttribute = panel.Attribute(XName.Get("Height"));
                if(panel.Attribute("EnforceMaximumSize")==null && widthAttribute!=null && heightAttribute!=null)
                {
                    panel.SetAttributeValue("EnforceMaximumSize", "[bool]True");
                    // Attribute text is copied unchanged, including any type prefix.
                    panel.SetAttributeValue("MaxWidth", widthAttribute.Value);
                    panel.SetAttributeValue("MaxHeight", heightAttribute.Value);
                    isMutated = true;
                }
            }
            return isMutated;
        }
    }
}
