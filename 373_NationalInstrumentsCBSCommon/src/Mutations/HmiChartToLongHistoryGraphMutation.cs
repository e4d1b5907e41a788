/*
 * Turns each HmiChart element into a LongHistoryGraph. It drops the HistoryLength and RecordTime
 * attributes, renames the element, and renames its nested HmiChartPlot and HmiChartAxis
 * descendants to the graph's plot and axis element names. It returns true when at least one chart
 * was found.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.CBSCommon.Mutations
{
    /// <summary>
    /// Mutation class for the move of LongHistoryGraph to CBS 6.0
    /// </summary>
    public class HmiChartToLongHistoryGraphMutation : ForwardMutation
    {
        #region Member Declarations
        static readonly string _configurationBasedSoftwareParsableNamespaceName = "http://www.ni.com/ConfigurationBasedSoftware.Core";
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public HmiChartToLongHistoryGraphMutation()
            : base("6.0.0d0", new DateTime(2017, 12, 8))
        {
        }

        #endregion
        #region Public Methods.

        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            var result = false;
            foreach (var element in rootElement.Descendants(XName.Get("HmiChart", _configurationBasedSoftwareParsableNamespaceName)))
            {
                // The result is set for any chart found, even one that had neither attribute to
                // remove.
                result = true;
                //RecordTime is Obsolete
                //history length is removed so historylength property in graph is not going to get set, so remove it
                element.Attribute("HistoryLength")?.Remove();
                // The null-conditional calls let charts that lack either attribute pass through
                // without error.
                element.Attribute("RecordTime")?.Remove();
                element.Name = XName.Get("LongHistoryGraph", _configurationBasedSoftwareParsableNamespaceName);
                // Every rename stays in the same namespace, so only the local name changes; plots
                // and axes anywhere under the chart, not just direct children, are renamed.
                foreach (var plot in element.Descendants(XName.Get("HmiChartPlot", _configurationBasedSoftwareParsableNamespaceName)))
                {
                    plot.Name = XName.Get("HmiGraphPlot", _configurationBasedSoftwareParsableNamespaceName);
                }
                foreach (var axis in element.Descendants(XName.Get("HmiChartAxis", _configurationBasedSoftwareParsableNamespaceName)))
                {
                    axis.Name = XName.Get("LongHistoryLengthGraphAxis", _configurationBasedSoftwareParsableNamespaceName);
                }
            }

            // A document with no HmiChart elements is left as is and yields false.
            return result;
        }
        #endregion
    }
}
