/*
 * Rewrites saved documents so that the device kind is stored as a typed DeviceType attribute.
 * MutateForward first converts each module that carries an IsFieldDaq attribute: it picks one of
 * two device-type literals from the module classification helper, then drops the old attribute. It
 * then stamps a DeviceType on each chassis element whose StyleProviderId can be read. Both passes
 * share one mutated flag passed by reference, so the result is true if either pass changed
 * anything, and no namespaces are ever added.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class FieldDaqToDeviceTypeMutation : ForwardMutation
    {
        private const string CoreNamespace = "http://www.ni.com/Lumberjack.Core";
        private const string DaqNamespace = "http://www.ni.com/FlexLogger/DAQmx";

        public FieldDaqToDeviceTypeMutation()
             : base("7.0.0d0", new DateTime(2019, 3, 28))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutated = false;

            ConvertIsFieldDaqToDeviceType(rootElement, ref mutated);
            SetDeviceTypeOnChassis(rootElement, ref mutated);

            return mutated;
        }

        private void ConvertIsFieldDaqToDeviceType(XElement rootElement, ref bool mutated)
        {
            var modules = this.GetModuleElements(rootElement, DaqNamespace);
            foreach (var module in modules)
            {
                // Modules without the old attribute are left untouched and do not set the flag, so
                // a second run over an already converted document reports no change.
                if (module.Attribute("IsFieldDaq") == null)
                    continue;

                var isFieldDaqModule = this.ModuleElementIsFieldDaq(module);
                var deviceType = isFieldDaqModule ? "FieldDaq" : "CompactDaq";
                SetDeviceType(module, deviceType);
                // The attribute is removed only after the classification call, so the helper still
                // sees the module as it was loaded.
                module.Attribute("IsFieldDaq").Remove();

                mutated = true;
            }
        }

        private void SetDeviceTypeOnChassis(XElement rootElement, ref bool mutated)
        {
            var chassisXName = XName.Get("ChassisModel", CoreNamespace);
            var chassisElements = rootElement.Descendants(chassisXName);
            foreach (var chassisElement in chassisElements)
            {
                string stylePovider;
                if (this.TryGetString(chassisElement, "StyleProviderId", out stylePovider))
                {
                    // Only the one display-strategy provider literal maps to the first device
                    // type; any other readable provider value, including an unrecognised one, maps
                    // to the second.
                    var deviceType = stylePovider == "FieldDAQDeviceDisplayStrategyProvider" ? "FieldDaq" : "CompactDaq";
                    SetDeviceType(chassisElement, deviceType);

                    mutated = true;
                }
            }
        }

        private void SetDeviceType(XElement element, string deviceTypeString)
        {
            // The value carries a [DeviceType] type prefix ahead of the name, and
            // SetAttributeValue replaces an existing DeviceType attribute rather than adding a
            // second one.
            element.SetAttributeValue("DeviceType", "[DeviceType]" + deviceTypeString);
        }
    }
}
