/*
 * Upgrades documents by adding display-strategy information: every module gets a StyleProviderId,
 * and chassis elements get a DeviceLabel derived from their existing StyleProviderId.
 * MutateForward runs the module pass and then the chassis pass, threading a shared mutated flag by
 * reference. The module pass overwrites StyleProviderId on every module the helper returns,
 * choosing between two provider literals through the module classification helper, so any document
 * with at least one module reports a change. Chassis labels come from two sources: two fixed
 * provider literals map straight to one label, while one other provider value is resolved through
 * a product-identifier lookup.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class HardwareDisplayStrategyMutation : ForwardMutation
    {
        private const string CoreNamespace = "http://www.ni.com/Lumberjack.Core";
        private const string DaqNamespace = "http://www.ni.com/FlexLogger/DAQmx";

        /// <summary>
        /// Maps a chassis ProductIdentifier to the label written for chassis that use the device
        /// display-strategy provider. Several identifiers share one label, and keys are compared
        /// exactly as the integers read from the element.
        /// </summary>
        private readonly Dictionary<int, string> _fieldDaqProductIdentifierToDeviceLabelDictionary =
            new Dictionary<int, string>()
            {
                { 31239, "FieldDAQVoltageInputDevice" },
                { 31045, "FieldDAQVoltageInputDevice" },
                { 31041, "FieldDAQTemperatureInputDevice" },
                { 31231, "FieldDAQTemperatureInputDevice" },
                { 31043, "FieldDAQStrainBridgeInputDevice" }
            };

        public HardwareDisplayStrategyMutation()
             : base("6.3.0d1", new DateTime(2018, 9, 19))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutated = false;

            SetStyleProviderIdOnModules(rootElement, ref mutated);
            SetDeviceLabelOnChassis(rootElement, ref mutated);
            return mutated;
        }

        private void SetStyleProviderIdOnModules(XElement rootElement, ref bool mutated)
        {
            var modules = this.GetModuleElements(rootElement, DaqNamespace);
            foreach (var module in modules)
            {
                var isFieldDaqModule = this.ModuleElementIsFieldDaq(module);
                var styleProviderId = isFieldDaqModule
                    ? "FieldDAQBankDisplayStrategyProvider"
                    : "CdaqModuleDisplayStrategyProvider";

                // Unlike the chassis pass, this sets the flag unconditionally, even when the
                // module already held the same value.
                SetStyleProviderId(module, styleProviderId);
                mutated = true;
            }
        }

        private void SetDeviceLabelOnChassis(XElement rootElement, ref bool mutated)
        {
            var chassisElements = rootElement.Descendants(XName.Get("ChassisModel", CoreNamespace));
            foreach (var chassisElement in chassisElements)
            {
                string stylePovider;
                if (this.TryGetString(chassisElement, "StyleProviderId", out stylePovider))
                {
                    // Both accepted provider literals for this chassis family yield the same fixed
                    // label, with no identifier lookup.
                    if (stylePovider == "UsbCdaqChassisDisplayStrategyProvider"
                        || stylePovider == "NetworkCdaqChassisDisplayStrategy")
                    {
                        SetDeviceLabel(chassisElement, "CompactDAQChassis");
                        mutated = true;
                    }
                    else
                    {
                        // The lookup runs only when the provider matches and ProductIdentifier
                        // reads as an integer. A chassis that fails either test gets no new label
                        // and leaves the flag as it was.
                        int productIdentifier;
                        if (stylePovider == "FieldDAQDeviceDisplayStrategyProvider"
                            && this.TryGetInteger(chassisElement, "ProductIdentifier", out productIdentifier))
                        {
                            // A product identifier that is not among the five keys in the map
                            // gets no label.
                            string deviceLabel;
                            if (_fieldDaqProductIdentifierToDeviceLabelDictionary.TryGetValue(productIdentifier, out deviceLabel))
                            {
                                SetDeviceLabel(chassisElement, deviceLabel);
                                mutated = true;
                            }
                        }
                    }                   
                }
            }
        }

        private void SetStyleProviderId(XElement element, string providerId)
        {
            // Both setters prefix the value with [string], and SetAttributeValue replaces any
            // existing attribute of that name.
            element.SetAttributeValue("StyleProviderId", "[string]" + providerId);
        }

        private void SetDeviceLabel(XElement element, string deviceLabel)
        {
            element.SetAttributeValue("DeviceLabel", "[string]" + deviceLabel);
        }
    }
}
