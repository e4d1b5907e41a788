/*
 * Handles three graph element kinds. For each one, it finds graphs whose single horizontal axis
 * has its Adjuster set to None, then resets the Adjuster of every axis in that graph. Horizontal
 * axes get a per-kind default and all other axes get GrowLoosely. MutateForward walks the
 * parameter list, picks graphs with FindHorizontalAxis and IsAxisAdjusterNone, and calls
 * ResetAxisAdjusterToNonHeldDefault for each axis. It returns true if any graph qualified.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.CBSCommon.Mutations
{
    /// <summary>
    /// Help us update the axis for held graphs with `None` for their axis range.
    /// </summary>
    internal class HeldGraphAxisAdjusterMutation : ForwardMutation
    {
        #region Member Declarations
        static readonly string _parsableNamespaceName = "http://www.ni.com/ConfigurationBasedSoftware.Core";
        static readonly string AxisOrientationXmlAttributeName = "Orientation";
        static readonly string HorizontalOrientationXmlValue = "[SMOrientation]Horizontal";
        static readonly string AxisAdjusterXmlAttributeName = "Adjuster";
        static readonly string RangeAdjusterNoneXmlValue = "[RangeAdjuster]None";
        static readonly string DefaultVerticalAxisAdjusterXmlValue = "[RangeAdjuster]GrowLoosely";
        #endregion

        /// <summary>
        /// Groups a graph element name, the element name of its axes, and the Adjuster value a
        /// horizontal axis of that graph receives.
        /// </summary>
        private class HeldGraphAxisAdjusterMutationParameters
        {
            public HeldGraphAxisAdjusterMutationParameters(string graphXmlName, string axisXmlName, string defaultHorizontalAxisAdjusterXmlValue)
            {
                GraphXmlName = graphXmlName;
                AxisXmlName = axisXmlName;
                DefaultHorizontalAxisAdjusterXmlValue = defaultHorizontalAxisAdjusterXmlValue;
            }

            public string GraphXmlName { get; }
            public string AxisXmlName { get; }
            public string DefaultHorizontalAxisAdjusterXmlValue { get; }
        }

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public HeldGraphAxisAdjusterMutation()
            : base("6.0.0f0", new DateTime(2018, 10, 9))
        {
        }

        #endregion
        #region Public Methods.

        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            var result = false;

            var graphMutationList = new List<HeldGraphAxisAdjusterMutationParameters>();
            graphMutationList.Add(new HeldGraphAxisAdjusterMutationParameters("HighSpeedGraph", "HighSpeedGraphAxis", "[RangeAdjuster]ContinuousChart"));
            graphMutationList.Add(new HeldGraphAxisAdjusterMutationParameters("LongHistoryGraph", "LongHistoryLengthGraphAxis", "[RangeAdjuster]ContinuousChart"));
            // Both continuous graphs reset horizontal axes to ContinuousChart, while FFTGraph uses
            // FitExactly.
            graphMutationList.Add(new HeldGraphAxisAdjusterMutationParameters("FFTGraph", "FFTGraphAxis", "[RangeAdjuster]FitExactly"));

            foreach (HeldGraphAxisAdjusterMutationParameters parameters in graphMutationList)
            {
                foreach (var graphElement in rootElement.Descendants(XName.Get(parameters.GraphXmlName, _parsableNamespaceName)))
                {
                    // FindHorizontalAxis uses Single, so a matching graph with zero or more than
                    // one horizontal axis throws and aborts the whole mutation.
                    var horizontalAxisElement = FindHorizontalAxis(graphElement, parameters);

                    // Only the horizontal axis decides; a graph whose vertical axes are None but
                    // whose horizontal axis is not is left untouched.
                    if (IsAxisAdjusterNone(horizontalAxisElement))
                    {
                        result = true;
                        // Once a graph is chosen, every axis in it is overwritten, including
                        // vertical axes that were not None.
                        foreach (var axis in graphElement.Descendants(XName.Get(parameters.AxisXmlName, _parsableNamespaceName)))
                        {
                            ResetAxisAdjusterToNonHeldDefault(axis, parameters);
                        }
                    }
                }
            }
            return result;
        }

        #endregion

        #region Private Methods

        private void ResetAxisAdjusterToNonHeldDefault(XElement axis, HeldGraphAxisAdjusterMutationParameters graphMutationParameters)
        {
            // For example, a horizontal FFTGraphAxis gets "[RangeAdjuster]FitExactly" and a
            // vertical one gets "[RangeAdjuster]GrowLoosely"; SetAttributeValue adds the attribute
            // when it is absent.
            axis.SetAttributeValue(
                XName.Get(AxisAdjusterXmlAttributeName),
                IsHorizontalAxis(axis)
                        ? graphMutationParameters.DefaultHorizontalAxisAdjusterXmlValue
                        : DefaultVerticalAxisAdjusterXmlValue);
        }

        private bool IsAxisAdjusterNone(XElement horizontalAxisElement)
        {
            var adjusterXmlValue = horizontalAxisElement.Attribute(XName.Get(AxisAdjusterXmlAttributeName))?.Value;
            // A missing or empty Adjuster counts as not None, and the comparison is exact and
            // case-sensitive.
            return !string.IsNullOrEmpty(adjusterXmlValue) && adjusterXmlValue.Equals(RangeAdjusterNoneXmlValue);
        }

        private XElement FindHorizontalAxis(XElement graphElement, HeldGraphAxisAdjusterMutationParameters graphMutationParameters)
        {
            // Descendants searches the whole graph subtree, so axes nested at any depth count
            // toward the single-horizontal-axis requirement.
            return graphElement.Descendants(XName.Get(graphMutationParameters.AxisXmlName, _parsableNamespaceName))
                .Single(IsHorizontalAxis);
        }

        private bool IsHorizontalAxis(XElement axisElement)
        {
            var orientationXmlValue = axisElement.Attribute(XName.Get(AxisOrientationXmlAttributeName))?.Value;
            // An axis with no Orientation attribute, or with any other value, counts as not
            // horizontal, so a reset gives it the vertical default.
            return !string.IsNullOrEmpty(orientationXmlValue) && orientationXmlValue.Equals(HorizontalOrientationXmlValue);
        }
        #endregion
    }
}
