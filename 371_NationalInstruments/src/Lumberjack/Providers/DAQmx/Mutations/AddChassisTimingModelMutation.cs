/*
 * Gives every DAQmx chassis proxy that has a DeviceName its set of chassis timing models. For each
 * such DAQmxChassisModelProxy under the root, MutateForward appends five ChassisSampleTimingModel
 * children, one each for the levels Slow, Medium, Fast, Digital and Counter, followed by one
 * ChassisOnDemandTimingModel at level OnDemand. The helper builds each of these elements from an
 * XML template in the DAQmx namespace.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class AddChassisTimingModelMutation : ForwardMutation
    {
        private const string DaqNamespace = "http://www.ni.com/FlexLogger/DAQmx";

        public AddChassisTimingModelMutation() : base("7.0.0d3", new DateTime(2019, 4, 10))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            var hasMutated = false;
            var daqProxyElements = rootElement.Descendants(XName.Get("DAQmxChassisModelProxy", DaqNamespace));

            foreach (var daqProxyElement in daqProxyElements)
            {
                // The device name itself is discarded; a proxy without a readable DeviceName gets
                // no models and does not count toward the result.
                if (this.TryGetString(daqProxyElement, "DeviceName", out var _))
                {
                    hasMutated = true;

                    // Add chassis timing model for each sample rate level
                    var chassisLevels = new List<SampleRateLevel>
                    {
                        SampleRateLevel.Slow,
                        SampleRateLevel.Medium,
                        SampleRateLevel.Fast,
                        SampleRateLevel.Digital,
                        SampleRateLevel.Counter
                    };

                    string xElementSampleString = @"<ChassisSampleTimingModel xmlns=""http://www.ni.com/FlexLogger/DAQmx"" />";
                    foreach (var level in chassisLevels)
                    {
                        AddChassisTimingModelXElementToDaqProxyXElement(daqProxyElement, xElementSampleString, level);
                    }

                    // Add on-demand chassis timing model.
                    string xElementOnDemandString = @"<ChassisOnDemandTimingModel xmlns=""http://www.ni.com/FlexLogger/DAQmx"" />";
                    AddChassisTimingModelXElementToDaqProxyXElement(daqProxyElement, xElementOnDemandString, SampleRateLevel.OnDemand);
                }
            }
            return hasMutated;
        }

        /// <summary>
        /// Parses the template anew on each call, so every proxy and level gets its own element.
        /// The Level attribute is the enum name behind a type tag, so Fast gives
        /// "[SampleRateLevel]Fast". The element is appended after the proxy's existing children.
        /// </summary>
        private void AddChassisTimingModelXElementToDaqProxyXElement(XElement daqProxyElement, string timingModelXElementString, SampleRateLevel level)
        {
            var addON = XElement.Parse(timingModelXElementString);
            addON.SetAttributeValue("Level", $"[SampleRateLevel]{level}");
            daqProxyElement.Add(addON);
        }
    }
}
