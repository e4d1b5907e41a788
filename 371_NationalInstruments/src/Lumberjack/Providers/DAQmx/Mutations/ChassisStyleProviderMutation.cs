/*
 * Assigns a display style to each chassis by writing a StyleProviderId attribute onto every Core
 * ChassisModel that has a DeviceName. The chassis is paired with the DAQmxChassisModelProxy whose
 * DeviceName equals its own. A proxy holding a module flagged IsFieldDaq gives the FieldDAQ style.
 * Otherwise, any non-empty entry in the chassis's IpAddresses gives the network cDAQ style, and
 * everything else falls back to the USB cDAQ style.
 */
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class ChassisStyleProviderMutation : ForwardMutation
    {
        private readonly ICompositionHost _host;

        private const string CoreNamespace = "http://www.ni.com/Lumberjack.Core";
        private const string DaqNamespace = "http://www.ni.com/FlexLogger/DAQmx";

        public ChassisStyleProviderMutation(ICompositionHost host) : base("6.2.0d4", new DateTime(2018, 7, 19))
        {
            _host = host;
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var mutateOccured = false;

            var chassisModelElements = rootElement.Descendants(XName.Get("ChassisModel", CoreNamespace));
            // This query is lazy and is walked again from the start for each chassis lookup.
            var daqProxyElements = rootElement.Descendants(XName.Get("DAQmxChassisModelProxy", DaqNamespace));

            foreach (var chassisModelElement in chassisModelElements)
            {
                if (this.TryGetString(chassisModelElement, "DeviceName", out var chassisDeviceName))
                {
                    // Set before the style is chosen, so every chassis with a DeviceName counts as
                    // mutated even when its attribute ends up with the value it already had.
                    mutateOccured = true;

                    if (TryGetDAQmxChassisModelProxyElementForChassis(daqProxyElements, chassisDeviceName, out XElement daqProxyElement) &&
                        DAQmxChassisModelProxyElementIsFieldDaq(daqProxyElement))
                    {
                        SetStyleProviderId(chassisModelElement, "FieldDAQDeviceDisplayStrategyProvider");
                    }
                    // If a cDAQ does not have a valid IPv4 address it is a USB cDAQ
                    // Otherwise it is a ethernet cDAQ
                    else if (this.TryGetStringEnumeration(chassisModelElement, "IpAddresses", out var ipAddresses) &&
                        ipAddresses.Any(address => !string.IsNullOrEmpty(address)))
                    {
                        SetStyleProviderId(chassisModelElement, "NetworkCdaqChassisDisplayStrategy");
                    }
                    else
                    {
                        SetStyleProviderId(chassisModelElement, "UsbCdaqChassisDisplayStrategyProvider");
                    }
                }
            }
            return mutateOccured;
        }

        /// <summary>
        /// A linear search that returns the first proxy whose DeviceName equals the chassis name,
        /// using ordinal string equality. Later proxies with the same name are ignored, and a false
        /// result with a null element means no proxy matched.
        /// </summary>
        private bool TryGetDAQmxChassisModelProxyElementForChassis(
            IEnumerable<XElement> daqProxyElements,
            string chassisName,
            out XElement daqProxyElement)
        {
            foreach (var candidateDaqProxyElement in daqProxyElements)
            {
                this.TryGetString(candidateDaqProxyElement, "DeviceName", out var deviceNameForProxyElement);

                if (deviceNameForProxyElement == chassisName)
                {
                    daqProxyElement = candidateDaqProxyElement;
                    return true;
                }
            }

            daqProxyElement = null;
            return false;
        }
        
        /// <summary>
        /// Checks only direct child module elements with the unidirectional or bidirectional model
        /// names, the names that BidirectionalModuleModelMutation gives to modules. The first one
        /// whose IsFieldDaq reads true decides the result, and a proxy with no such module returns
        /// false.
        /// </summary>
        private bool DAQmxChassisModelProxyElementIsFieldDaq(XElement daqProxyElement)
        {
            XName unidirectionalModuleXName = XName.Get("UnidirectionalDAQmxModuleModel", DaqNamespace);
            XName bidirectionalModuleXName = XName.Get("BidirectionalDAQmxModuleModel", DaqNamespace);

            // Loop through all of the module models for this chassis and look for an IsFieldDaq property that is true.
            foreach (var moduleModel in daqProxyElement.Elements().Where(e => e.Name == unidirectionalModuleXName || e.Name == bidirectionalModuleXName))
            {
                this.TryGetBoolean(moduleModel, "IsFieldDaq", out var isFieldDaq);
                if (isFieldDaq)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Overwrites any existing value. The id is stored behind a type tag, so the USB case
        /// writes "[string]UsbCdaqChassisDisplayStrategyProvider".
        /// </summary>
        private void SetStyleProviderId(XElement chassisModelElement, string providerId)
        {
            chassisModelElement.SetAttributeValue("StyleProviderId", $"[string]{providerId}");
        }
    }
}
