/*
 * Adds an AllowMaximize attribute, named by NativeFrontPanel.AllowMaximizeSymbol, to the root and
 * to each NativeFrontPanel descendant in the LabVIEW.VI namespace that lacks it, and returns true
 * once any panel was changed.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    internal class AddAllowMaximizePropertyMutation : ForwardMutation
    {
        public AddAllowMaximizePropertyMutation(string version, DateTime dateAdded)
           : base(version, dateAdded)
        { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            var isMutated = false;
            addedNamespaces = null;

            var nativeFrontPanels = rootElement.DescendantsAndSelf(XName.Get("NativeFrontPanel", "http://www.ni.com/LabVIEW.VI"));
            XName property = XName.Get(NativeFrontPanel.AllowMaximizeSymbol.Name);

            foreach (var panel in nativeFrontPanels)
            {
                if (panel.Attribute(property) == null)
                {
                    // The value becomes "[bool]False"; panels that already carry the attribute
                    // keep their value, so a second run changes nothing.
                    panel.SetAttributeValue(property, "[bool]" + false.ToString());
                    isMutated = true;
                }
            }
            return isMutated;
        }
    }
}
