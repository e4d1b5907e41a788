/*
 * Sets a Visible attribute of "[bool]False" on every HmiChartScaleLegend element, the root
 * included, and reports whether any such element was found.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.Mutation;
using System.Xml.Linq;

namespace NationalInstruments.CBSCommon.Mutations
{
    public class HideHmiChartScaleLegendMutation : ForwardMutation
    {
        private const string _scaleLegendNamespace = "http://www.ni.com/ConfigurationBasedSoftware.Core";
        private readonly XName _scaleLegendModelName = XName.Get("HmiChartScaleLegend", _scaleLegendNamespace);

        public HideHmiChartScaleLegendMutation(string version, DateTime date)
            : base(version, date)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutated = false;
            // DescendantsAndSelf also matches the root; an element that already has a Visible
            // attribute gets it overwritten and still counts as mutated.
            foreach (XElement scaleLegend in rootElement.DescendantsAndSelf(_scaleLegendModelName))
            {
                scaleLegend.SetAttributeValue("Visible", "[bool]False");
                mutated = true;
            }

            return mutated;
        }
    }
}
