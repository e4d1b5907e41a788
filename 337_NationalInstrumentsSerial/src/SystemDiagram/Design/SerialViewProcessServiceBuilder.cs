/*
 * Registers the design-time services that the system view looks up per kind: command content for
 * the PXI, PCI and USB module kinds and the serial connector kind, context help for the three
 * module kinds, and hardware driver package info for the same three. Build receives a helper and
 * registers each service against one or more kinds. Some instances are reused across kinds. The
 * context help key for each module comes from its name through HyphenatePlatformName, which puts a
 * hyphen after the bus prefix and upper-cases that prefix.
 */
namespace NationalInstruments.Serial.SystemDiagram.Design
{
    using NationalInstruments.MetaDiagram.Design;
    using NationalInstruments.Serial.Resources;
    using NationalInstruments.Serial.SystemDiagram;
    using NationalInstruments.Serial.SystemManagement;
    using NationalInstruments.Serial.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemApi.SystemManagement;
    using NationalInstruments.SystemDiagram;
    using NationalInstruments.SystemDiagram.Design;
    using NationalInstruments.SystemDiagram.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System;
    using System.ComponentModel.Composition;
    using System.Text.RegularExpressions;
    using System.Xml.Linq;

    /// <summary>
    /// Provides <see cref="NationalInstruments.SourceModel.IProcessServiceBuilder"/> for the System View of the <see cref="ThisPluginInfo"/>
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/Serial.SystemDesign/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel")]
    public class SerialViewProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public XNamespace XmlNamespace => XNamespace.Get("http://www.ni.com/Serial.SystemDesign/SystemModel");

        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The three module kinds share this one instance, while the connector kind gets its
            // own SerialPortCommandContentService.
            SerialCommandContentService commandContentService = new SerialCommandContentService();
            helper.RegisterService<CommandContentService, PxiSerialModuleKind>(commandContentService);
            helper.RegisterService<CommandContentService, PciSerialModuleKind>(commandContentService);
            helper.RegisterService<CommandContentService, UsbSerialModuleKind>(commandContentService);
            helper.RegisterService<CommandContentService, SerialConnectorKind>(new SerialPortCommandContentService());

            // The "e?" in the pattern lets one registration cover both PXI and PXIe names, so
            // "pxie8430" and "pxi8430" become "PXIe-8430" and "PXI-8430". The lambda uses only
            // content.Name and ignores domain.
            ContextHelpService.RegisterContextHelpService<PxiSerialModuleKind>(
                helper,
                new ContextHelpProcessService(
                    (domain, content) => HyphenatePlatformName(content.Name, @"(pxie?)-?(\w+)", toProperCase: true),
                    "Model"));

            ContextHelpService.RegisterContextHelpService<PciSerialModuleKind>(
                helper,
                new ContextHelpProcessService(
                    (domain, content) => HyphenatePlatformName(content.Name, @"(pcie?)-?(\w+)", toProperCase: true),
                    "Model"));

            // The USB pattern has no optional "e", so only the literal "usb" prefix is captured,
            // e.g. "usb232" gives "USB-232".
            ContextHelpService.RegisterContextHelpService<UsbSerialModuleKind>(
                helper,
                new ContextHelpProcessService(
                    (domain, content) => HyphenatePlatformName(content.Name, @"(usb)-?(\w+)", toProperCase: true),
                    "Model"));

            // Register IHardwareDriverService
            SimpleHardwareDriverService hardwareDriverService = new SimpleHardwareDriverService(
                HardwareDriverPackageInfo.CreateBuilder(
                        SerialCatalogConstants.NiSerialPackageName,
                        LocalizedStrings.NiSerialPackageDisplayName)
                    .WithMinimumRequiredVersion(SerialCatalogConstants.NiSerialMinimumRequiredVersion)
                    .Build(),
                null);
            // Only the three module kinds get driver info; the connector kind registered above
            // does not.
            helper.RegisterService<IHardwareDriverService, PxiSerialModuleKind>(hardwareDriverService);
            helper.RegisterService<IHardwareDriverService, PciSerialModuleKind>(hardwareDriverService);
            helper.RegisterService<IHardwareDriverService, UsbSerialModuleKind>(hardwareDriverService);
        }

        /// <summary>
        /// Hyphenates platform names in the various names we have
        /// e.g. pcie8430 to pcie-8430
        /// </summary>
        private static string HyphenatePlatformName(string name, string platformPattern, bool toProperCase)
        {
            // Starts as the input so that a name the pattern does not match comes back unchanged.
            string hyphenated = name;
            // The match is not anchored and ignores case. Group 1 is the bus prefix, an optional
            // hyphen is skipped, and group 2 takes word characters. For "PCIe-8430/2", group 1 is
            // "PCIe" and group 2 is "8430", which stops at "/".
            Match match = Regex.Match(name, platformPattern, RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                return hyphenated;
            }

            string platformName = match.Groups[1].ToString();

            // Each replace ignores case and acts only on the captured prefix, so "Pxie" becomes
            // "PXIe" with a lowercase e kept.
            if (toProperCase)
            {
                platformName = Regex.Replace(platformName, "pxie", "PXIe", RegexOptions.IgnoreCase);
                platformName = Regex.Replace(platformName, "pxi", "PXI", RegexOptions.IgnoreCase);
                platformName = Regex.Replace(platformName, "pcie", "PCIe", RegexOptions.IgnoreCase);
                platformName = Regex.Replace(platformName, "pci", "PCI", RegexOptions.IgnoreCase);
                platformName = Regex.Replace(platformName, "usb", "USB", RegexOptions.IgnoreCase);
            }

            // Anything before the match or after group 2 is dropped, so "PCIe-8430/2" yields
            // "PCIe-8430" and loses "/2".
            string remainder = match.Groups[2].ToString();
            hyphenated = platformName + '-' + remainder;
            return hyphenated;
        }
    }
}
