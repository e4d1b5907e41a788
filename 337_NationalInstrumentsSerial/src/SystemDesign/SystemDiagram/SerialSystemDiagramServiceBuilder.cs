/*
 * Registers the system-diagram services for serial hardware under the serial system-model
 * namespace. These are the command content service for serial connectors, context-help lookups for
 * the PXI, PCI and USB serial kinds, and a required-software service naming the Windows and Linux
 * driver packages. Each help lookup turns the content's name into a help key with
 * HyphenatePlatformName. That method uses a regex to pull out a bus prefix and a model part, then
 * joins them with a hyphen in proper case. All three hardware kinds share one required-software
 * instance.
 */
using System;
using System.Xml.Linq;
using System.ComponentModel.Composition;
using System.Text.RegularExpressions;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.Serial.SystemDesign.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// This plugin defines the content service hook, the context help and the required software
    /// for all serial interfaces supported by SystemDesigner.
    /// </summary>
    [ProcessServiceBuilder(SerialSystemModelNamespaceSchema.ParsableNamespaceName, CommonSystemModelNamespaceSchema.ParsableNamespaceName)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SerialSystemDiagramServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public XNamespace XmlNamespace
        {
            // Only the serial namespace is returned, though the attribute lists both the serial
            // and the common namespace.
            get { return SerialSystemModelNamespaceSchema.ParsableNamespaceName; }
        }

        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<CommandContentService, SerialConnectorKind>(
                    new SerialPortCommandContentService());

            // The pattern takes "pxi" with an optional "e" and an optional hyphen, then word
            // characters. For example, "pxie8430" gives groups "pxie" and "8430" and becomes
            // "PXIe-8430". Because "\w+" stops at "/", "PXI-8430/2" becomes "PXI-8430".
            ContextHelpService.RegisterContextHelpService<PxiSerialModuleKind>(helper, new ContextHelpProcessService(
                (domain, content) => HyphenatePlatformName(content.Name, @"(pxie?)-?(\w+)", true), "Model"));
            
            ContextHelpService.RegisterContextHelpService<PciSerialModuleKind>(helper, new ContextHelpProcessService(
                (domain, content) => HyphenatePlatformName(content.Name, @"(pcie?)-?(\w+)", true), "Model"));
            
            // The match is not anchored, so "NI USB-232/4 Interface" matches at "USB" and yields
            // "USB-232".
            ContextHelpService.RegisterContextHelpService<UsbSerialDeviceKind>(helper, new ContextHelpProcessService(
                (domain, content) => HyphenatePlatformName(content.Name, @"(usb)-?(\w+)", true), "Model"));

            // This will allow drivers to discover which driver packages are needed for Serial hardware
            var requiredSoftwareService = new SimpleRequiredSoftwareService(
                SerialPackageData.WindowsDriverPackage,
                SerialPackageData.LinuxDriverPackage);

            // The same instance is registered for all three kinds, so they report identical driver
            // packages.
            helper.RegisterService<RequiredSoftwareService, PxiSerialModuleKind>(
                requiredSoftwareService);
            helper.RegisterService<RequiredSoftwareService, PciSerialModuleKind>(
                requiredSoftwareService);
            helper.RegisterService<RequiredSoftwareService, UsbSerialDeviceKind>(
                requiredSoftwareService);
        }

        /// <summary>
        /// Formats platform identifier names to a standard format
        /// </summary>
        /// <param name="name">Name of identifier</param>
        /// <param name="platformPattern">Regex pattern for platform information</param>
        /// <param name="toProperCase">Format platform names.</param>
        /// <returns>Formatted name</returns>
        private static string HyphenatePlatformName(string name, string platformPattern, bool toProperCase)
        {
            var value = name;
            // Regex.Match returns the first match anywhere in the name and ignores case.
            var match = Regex.Match(name, platformPattern, RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                // If the name has no bus prefix, it is returned unchanged.
                return value;
            }
            var bus = match.Groups[1].ToString();

            // Proper case the platform code
            if (toProperCase)
            {
                // Each replacement ignores case and acts only on the captured bus text. For
                // example, "PCIE" becomes "PCIe" at the pcie step. The later pci step then matches
                // "PCI" again and leaves it as it is.
                bus = Regex.Replace(bus, "pxie", "PXIe", RegexOptions.IgnoreCase);
                bus = Regex.Replace(bus, "pxi", "PXI", RegexOptions.IgnoreCase);
                bus = Regex.Replace(bus, "pcie", "PCIe", RegexOptions.IgnoreCase);
                bus = Regex.Replace(bus, "pci", "PCI", RegexOptions.IgnoreCase);
                bus = Regex.Replace(bus, "usb", "USB", RegexOptions.IgnoreCase);
            }
            // Group 2 holds the word characters after the prefix (letters, digits or underscore),
            // so any suffix after a "/" or a space is dropped.
            var num = match.Groups[2].ToString();
            value = bus + "-" + num;
            return value;
        }
    }
}
