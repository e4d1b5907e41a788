/*
 * Regroups DAQmx module models under per-chassis elements. It finds the first ChannelSpecification
 * and the first DAQmxProcessingElement, then attaches a new ChassisModelOwner to the channel
 * specification. Next it collects every ModuleModel into _chassisDictionary, keyed by the text of
 * its Chassis attribute. For each chassis it then creates two elements: a ChassisModel under the
 * owner and a DAQmxChassisModelProxy under the processing element. The chassis's modules are moved
 * into the proxy and renamed DAQmxModuleModel. Collecting all modules before moving any keeps the
 * tree unchanged while it is being searched. The method always returns true.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class ChassisModelMutation : ForwardMutation
    {
        private const string CoreNamespace = "http://www.ni.com/Lumberjack.Core";
        private const string DaqNamespace = "http://www.ni.com/FlexLogger/DAQmx";
        private const string ChassisModelOwnerTemplate = "<ChassisModelOwner xmlns=\"http://www.ni.com/Lumberjack.Core\" />";
        /// <summary>
        /// The placeholders are, in order: the element's local name, the chassis name, the serial
        /// number and the namespace. The two values get the [string] tag prefix.
        /// </summary>
        private const string ChassisModelTemplate = "<{0} DeviceName=\"[string]{1}\" SerialNumber=\"[string]{2}\" xmlns=\"{3}\" />";

        /// <summary>
        /// MutateForward fills this map and never clears it, so entries accumulate across calls on
        /// the same instance.
        /// </summary>
        private readonly Dictionary<string, ChassisInformation> _chassisDictionary = new Dictionary<string, ChassisInformation>();

        public ChassisModelMutation()
            : base("6.0.0f0", new DateTime(2018, 4, 12))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            var channelSpecification = rootElement.Descendants(XName.Get("ChannelSpecification", CoreNamespace)).FirstOrDefault();
            var processingElementModel = rootElement.Descendants(XName.Get("DAQmxProcessingElement", DaqNamespace)).FirstOrDefault(); // may be data only
            // When there is no ChannelSpecification, the owner stays detached, and chassis models
            // added to it never reach the document.
            var chassisModelOwner = XElement.Parse(ChassisModelOwnerTemplate);
            if (channelSpecification != null)
            {
                channelSpecification.Add(chassisModelOwner);
            }

            foreach (var element in rootElement.Descendants(XName.Get("ModuleModel", DaqNamespace)))
            {
                var chassisName = GetStringAttributeValue(element, "Chassis");
                // This reads ChassisSerialNumber; the value is null when the attribute is missing
                // or does not parse as a string tag.
                var chassisDeviceName = GetStringAttributeValue(element, "ChassisSerialNumber");
                // A module without a Chassis attribute has no key and is left where it is.
                if (chassisName == null)
                {
                    continue;
                }

                // The first module seen for a chassis name fixes that chassis's serial number;
                // later modules only join its list, even if their serial differs.
                if (!_chassisDictionary.ContainsKey(chassisName))
                {
                    _chassisDictionary.Add(chassisName, new ChassisInformation(chassisDeviceName, new List<XElement> {element}));
                }
                else
                {
                    _chassisDictionary[chassisName].AddModule(element);
                }
            }

            foreach (var chassisInformation in _chassisDictionary)
            {
                var chassisName = chassisInformation.Key;
                var chassisDeviceName = chassisInformation.Value.SerialNumber;

                var modules = chassisInformation.Value.Modules;

                // Example: chassis name Chassis1 with serial 0123 gives a ChassisModel element
                // with DeviceName "[string]Chassis1" and SerialNumber "[string]0123" in the core
                // namespace. A null serial is formatted as empty text, giving "[string]".
                var chassisModel = CreateChassis("ChassisModel", chassisName, chassisDeviceName, CoreNamespace);
                chassisModelOwner.Add(chassisModel);
                var chassisModelProxy = CreateChassis("DAQmxChassisModelProxy", chassisName, chassisDeviceName, DaqNamespace);
                // Without a processing element the proxy stays detached, yet the modules below are
                // still removed, so they leave the document.
                processingElementModel?.Add(chassisModelProxy);

                // The module list was built before any removal, so calling Remove here does not
                // disturb a live Descendants query.
                foreach (var module in modules)
                {
                    // The copy is taken before Remove so the module keeps its attributes and
                    // children. Only the name changes, and the Chassis attributes stay on the
                    // copy.
                    var modelCopy = new XElement(module);
                    module.Remove();
                    modelCopy.Name = XName.Get("DAQmxModuleModel", DaqNamespace);
                    chassisModelProxy.Add(new XElement(modelCopy));
                }
            }

            return true;
        }

        /// <summary>
        /// Returns null if the attribute is absent or ParseTagString rejects it as a string tag;
        /// otherwise returns the value ParseTagString extracts.
        /// </summary>
        private static string GetStringAttributeValue(XElement element, string propertyName)
        {
            var attribute = element.Attribute(XName.Get(propertyName));
            if (attribute == null)
            {
                return null;
            }

            string value;
            if (!MutationHelpers.ParseTagString(attribute.Value, "string", out value))
            {
                return null;
            }

            return value;
        }

        private static XElement CreateChassis(string modelLocalName, string chassisName, string serial, string namespaceName)
        {
            return XElement.Parse(string.Format(CultureInfo.InvariantCulture, ChassisModelTemplate, modelLocalName, chassisName, serial, namespaceName));
        }

        /// <summary>
        /// Holds the serial number taken from the first module of a chassis, plus every module
        /// found under that chassis name.
        /// </summary>
        private class ChassisInformation
        {
            public ChassisInformation(string serialNumber, IList<XElement> modules)
            {
                SerialNumber = serialNumber;
                Modules = modules;
            }

            public string SerialNumber { get; }

            public IList<XElement> Modules { get; }

            public void AddModule(XElement module)
            {
                Modules.Add(module);
            }
        }
    }
}
