/*
 * Replaces the DeviceType attribute on chassis and module elements with DeviceFamily and BusType
 * attributes. MutateForward runs two passes. The chassis pass rewrites each ChassisModel and
 * records chassis elements by DeviceName. The module pass then rewrites modules, and a CompactDaq
 * module copies its bus type from the chassis found in that map. The chassis pass must run first
 * because the module pass reads the BusType attributes it writes.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class DeviceTypeToDeviceFamilyAndBusTypeMutation : ForwardMutation
    {
        public DeviceTypeToDeviceFamilyAndBusTypeMutation() : base("8.4.0f1",
            new DateTime(2021, 3, 3)) { }

        private const string DaqNamespace = "http://www.ni.com/FlexLogger/DAQmx";
        private const string CoreNamespace = "http://www.ni.com/Lumberjack.Core";

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null; // no changes to namespaces

            var chassisMutated = MutateChassis(rootElement, out var chassisNamesAndElements);
            // The non-short-circuit | makes MutateModules run even when the chassis pass already
            // reported a change. The result is true if either pass changed anything.
            return MutateModules(rootElement, chassisNamesAndElements) | chassisMutated;
        }

        /// <summary>
        /// This method mutates the DeviceType attribute on the chassis models to be the device family plus
        /// the appropriate bus type.
        /// 
        /// It then returns back a mapping of chassis names to their xml elements. The purpose of this is for
        /// the 2nd phase of this mutation, when we will need to lookup the chassis while processing a module
        /// so that modules can correctly pick up the bus type of their parent chassis.
        /// </summary>
        /// <param name="rootElement"></param>
        /// <param name="chassisNamesAndElements"></param>
        /// <returns></returns>
        private bool MutateChassis(XElement rootElement, out IDictionary<string, XElement> chassisNamesAndElements)
        {
            chassisNamesAndElements = new Dictionary<string, XElement>();
            var anyMutated = false;

            foreach (var chassisElem in rootElement.Descendants(XName.Get("ChassisModel", CoreNamespace)))
            {
                // Add this chassis to our mapping so we can later refer to its XML element when we are
                // mutating modules
                if (this.TryGetString(chassisElem, "DeviceName", out var chassisName))
                {
                    // Because this assigns through the indexer, a later chassis with the same
                    // DeviceName replaces an earlier one in the map.
                    chassisNamesAndElements[chassisName] = chassisElem;
                }

                var deviceTypeAttr = chassisElem.Attribute("DeviceType");
                if (deviceTypeAttr is null)
                {
                    continue;
                }

                // A DeviceType value matched by no case writes no new attributes, yet the
                // attribute is still removed below.
                switch (deviceTypeAttr.Value)
                {
                    case "[DeviceType]CompactDaq":
                        this.TryGetStringEnumeration(chassisElem, "IpAddresses",
                            out var ipAddresses);
                        // Ethernet is chosen when at least one listed IP address is non-empty. For
                        // example, a chassis whose only entry is an empty string becomes Usb.
                        var busType = ipAddresses.Any(ip => !string.IsNullOrEmpty(ip))
                            ? "[BusType]Ethernet"
                            : "[BusType]Usb";
                        SetDeviceFamilyAndBusType(chassisElem, "[DeviceFamily]CompactDaq", busType);
                        break;

                    case "[DeviceType]FieldDaq":
                        SetDeviceFamilyAndBusType(chassisElem, "[DeviceFamily]FieldDaq", "[BusType]Ethernet");
                        break;

                    case "[DeviceType]Pxi":
                        // Pxi chassis receive only a BusType; DeviceFamily is left unset.
                        SetDeviceFamilyAndBusType(chassisElem, busType: "[BusType]Pxi");
                        break;
                }

                // The attribute is removed and a change is reported for any chassis that had a
                // DeviceType, including values matched by no case.
                deviceTypeAttr.Remove();
                anyMutated = true;
            }

            return anyMutated;
        }

        private bool MutateModules(XElement rootElement, IDictionary<string, XElement> chassisNamesAndElements)
        {
            var anyMutated = false;

            foreach (var moduleElem in this.GetModuleElements(rootElement, DaqNamespace))
            {
                var deviceTypeAttr = moduleElem.Attribute("DeviceType");
                if (deviceTypeAttr is null)
                {
                    continue;
                }

                switch (deviceTypeAttr.Value)
                {
                    case "[DeviceType]CompactDaq":
                        // The parent chassis already had its device type mutated, so we can now inspect it
                        // and pluck out its bustype and assign it to the child module
                        string busType = null;
                        // The module's own DeviceName is the key into the chassis map. When it is
                        // missing or matches no chassis, busType stays null and the module gets
                        // only a DeviceFamily.
                        if (this.TryGetString(moduleElem, "DeviceName", out var parentChassisName)
                            && chassisNamesAndElements.TryGetValue(parentChassisName, out var parentChassis))
                        {
                            // Reads the BusType set by MutateChassis. A chassis that had no
                            // DeviceType has no BusType, so this gives null.
                            busType = parentChassis.Attribute("BusType")?.Value;
                        }

                        SetDeviceFamilyAndBusType(moduleElem, "[DeviceFamily]CompactDaq", busType);
                        break;

                    case "[DeviceType]FieldDaq":
                        // FieldDaq modules get only a DeviceFamily; no BusType is written.
                        SetDeviceFamilyAndBusType(moduleElem, "[DeviceFamily]FieldDaq");
                        break;

                    case "[DeviceType]Usb":
                        SetDeviceFamilyAndBusType(moduleElem, "[DeviceFamily]XSeries", "[BusType]Usb");
                        break;

                    case "[DeviceType]Pxi":
                        this.TryGetString(moduleElem, "ProductName", out var productName);
                        // The boolean result is ignored. When no pattern matches, deviceFamily is
                        // null and only BusType is written.
                        TryGetDeviceFamilyForProductName(productName, out var deviceFamily);
                        SetDeviceFamilyAndBusType(moduleElem, deviceFamily, "[BusType]Pxi");
                        break;
                }

                deviceTypeAttr.Remove();
                anyMutated = true;
            }

            return anyMutated;
        }

        private static bool TryGetDeviceFamilyForProductName(string productName, out string deviceFamily)
        {
            // Each pattern is unanchored, so it can match anywhere in the product name. It looks
            // for a bus prefix, a hyphen and a four-digit number with fixed first two digits. For
            // example, "PXIe-6368" matches only the 63xx pattern and maps to XSeries.
            var xSeriesRegex = new System.Text.RegularExpressions.Regex(@"(?:PXI|PXIe|PCI|PCIe|USB)-63\d\d");
            var mSeriesRegex = new System.Text.RegularExpressions.Regex(@"(?:PXI|PXIe|PCI|PCIe|USB)-62\d\d");
            var scExpressDeviceRegex = new System.Text.RegularExpressions.Regex(@"(?:PXI|PXIe|PCI|PCIe|USB)-43\d\d");
            var dynamicSignalAcquisitionDeviceRegex = new System.Text.RegularExpressions.Regex(@"(?:PXI|PXIe|PCI|PCIe|USB)-44\d\d");
            var digitalDeviceRegex = new System.Text.RegularExpressions.Regex(@"(?:PXI|PXIe|PCI|PCIe|USB)-65\d\d");
            var analogOutputDeviceRegex = new System.Text.RegularExpressions.Regex(@"(?:PXI|PXIe|PCI|PCIe|USB)-67\d\d");

            var deviceTypesForRegex =
                new[]
                {
                    new { Regex = xSeriesRegex, DeviceFamily = "[DeviceFamily]XSeries" },
                    new { Regex = mSeriesRegex, DeviceFamily = "[DeviceFamily]MSeries" },
                    new { Regex = scExpressDeviceRegex, DeviceFamily = "[DeviceFamily]ScExpress" },
                    new { Regex = dynamicSignalAcquisitionDeviceRegex, DeviceFamily = "[DeviceFamily]DynamicSignalAcquisition" },
                    new { Regex = digitalDeviceRegex, DeviceFamily = "[DeviceFamily]Digital" },
                    new { Regex = analogOutputDeviceRegex, DeviceFamily = "[DeviceFamily]AnalogOutput" }
                };

            // SingleOrDefault yields null when no pattern matches and throws
            // InvalidOperationException if more than one pattern matches the same name.
            deviceFamily = deviceTypesForRegex.SingleOrDefault(pair => pair.Regex.IsMatch(productName))?.DeviceFamily;
            return !string.IsNullOrEmpty(deviceFamily);
        }

        private void SetDeviceFamilyAndBusType(
            XElement hardwareElement,
            string deviceFamily = null,
            string busType = null)
        {
            // Null or empty values are skipped rather than written, so an attribute already
            // present keeps its value. Otherwise SetAttributeValue adds or replaces the attribute.
            if (!string.IsNullOrEmpty(deviceFamily))
            {
                hardwareElement.SetAttributeValue("DeviceFamily", deviceFamily);
            }

            if (!string.IsNullOrEmpty(busType))
            {
                hardwareElement.SetAttributeValue("BusType", busType);
            }
        }
    }
}
