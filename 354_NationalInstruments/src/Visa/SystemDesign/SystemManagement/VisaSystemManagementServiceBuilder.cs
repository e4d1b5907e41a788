/*
 * Registers the VISA system-management services against the discovery kinds they serve, and
 * defines the services, package data and helpers they use. The resource change service copies a
 * discovery property bag into content symbols, but only when the bag's DriverProgName0 names the
 * VISA expert. On Create and Export it writes content values back into the bag. The required
 * software service reports the standard ni-visa package for content or metadata that the shared
 * VISA checks accept, and picks a missing-support message based on whether the instrument was
 * identified. The serial secondary creation service adds a serial instrument once vendor and model
 * are known, and the alias service limits aliases to 80 characters drawn from letters, digits,
 * hyphen and underscore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesign.Resources;
using NationalInstruments.Visa.SystemDesign.SystemModel;

namespace NationalInstruments.Visa.SystemDesign.SystemManagement
{
    /// <summary>
    /// Process Service Builder for Visa System Management.
    /// Add new services in the Build() method and keep them sorted by service type, the simplest services
    /// should come before more complex ones, followed by system partner services and then plugin services.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(
        "http://www.ni.com/Visa.SystemDesigner/SystemModel",
        "http://www.ni.com/SystemDesigner/Common/SystemModel",
        "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")]
    internal class VisaSystemManagementServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Each service object is created once and registered for several kinds, so all of
            // those kinds share the same instance.
            var resourceChangeService = new VisaSystemApiResourceChangeService();
            VisaRequiredSoftwareService associatedPackagesService = new VisaRequiredSoftwareService();
            helper.RegisterSystemApiResourceChangeService<VisaDeviceKind>(resourceChangeService);
            helper.RegisterSystemApiResourceChangeService<VisaPcieResourceKind>(resourceChangeService);
            helper.RegisterService<RequiredSoftwareService, VisaDeviceKind>(associatedPackagesService);
            helper.RegisterService<RequiredSoftwareService, VisaPcieResourceKind>(associatedPackagesService);
            // PXI generic peripheral modules get the VISA services too; the required software
            // service then narrows them through IsVisaContent, and bag updates are narrowed by the
            // expert-name check.
            helper.RegisterSystemApiResourceChangeService<PxiGenericPeripheralModuleBaseKind>(resourceChangeService);
            helper.RegisterService<RequiredSoftwareService, PxiGenericPeripheralModuleBaseKind>(associatedPackagesService);
            // Serial interfaces get the resource change service but no required-software
            // registration.
            helper.RegisterSystemApiResourceChangeService<SerialInterfaceKind>(resourceChangeService);

            // Auto cable connection is registered only for the GPIB and serial resource kinds.
            VisaAutoCableConnectionService autoCableConnectionService = new VisaAutoCableConnectionService();
            helper.RegisterService<IDiscoveryConnectionProcessService<ISystemApiBackEnd>, VisaGpibResourceKind>(autoCableConnectionService);
            helper.RegisterService<IDiscoveryConnectionProcessService<ISystemApiBackEnd>, VisaSerialResourceKind>(autoCableConnectionService);


            // Serial interfaces also get secondary creation, which adds a serial instrument
            // beneath a discovered serial resource.
            helper.RegisterService<SecondaryCreationService<ISystemApiBackEnd>, SerialInterfaceKind>(new VisaSerialSecondaryCreationService());

            // Hardware matching is registered only for the device and PCIe kinds, not for PXI or
            // serial kinds.
            VisaMatchComparer visaMatchComparer = new VisaMatchComparer();
            helper.RegisterService<IHardwareMatchComparer, VisaDeviceKind>(visaMatchComparer);
            helper.RegisterService<IHardwareMatchComparer, VisaPcieResourceKind>(visaMatchComparer);
        }
    }

    /// <summary>
    /// Answers which driver packages VISA content needs; anything the VISA checks reject gets an
    /// empty sequence, and VISA content gets the single standard ni-visa package.
    /// </summary>
    internal class VisaRequiredSoftwareService : RequiredSoftwareService
    {
        public override IEnumerable<HardwareDriverPackageInfo> GetAssociatedPackages(ISystemModelContent content)
        {
            // IsVisaContent accepts the two VISA kinds, plus PXI generic modules that have no
            // matching discovery content or whose discovery content has a VISA resource name.
            if (!VisaSystemManagementUtilities.IsVisaContent(content))
            {
                return Enumerable.Empty<HardwareDriverPackageInfo>();
            }

            // The same static array is returned on every call.
            return _associatedPackages;
        }

        /// <summary>
        /// Metadata is judged by kind only, so PXI generic module metadata yields no packages even
        /// though matching content can.
        /// </summary>
        public override IEnumerable<HardwareDriverPackageInfo> GetAssociatedPackages(CatalogMetadata metadata)
        {
            if (!VisaSystemManagementUtilities.IsVisaMetadata(metadata))
            {
                return Enumerable.Empty<HardwareDriverPackageInfo>();
            }

            return _associatedPackages;
        }

        /// <summary>
        /// A null result means no VISA-specific message for content that is not VISA.
        /// </summary>
        public override string GetCustomMissingSupportMessage(ISystemModelContent content, string missingPackageName)
        {
            // custom for the NI-VISA driver
            if (!VisaSystemManagementUtilities.IsVisaContent(content))
            {
                return null;
            }

            bool idResourceDiscovered;
            // A hardware identifier, when present, decides on its own: valid name identifiers or
            // valid numeric identifiers both count as identified. Without one, both vendor and
            // model must be non-empty; for example, vendor "Acme" with an empty model counts as
            // not identified.
            if (content.TryGetValue(Symbols.HardwareIdentifier, out HardwareIdentifier hardwareIdentifier))
            {
                idResourceDiscovered = hardwareIdentifier.HasValidNameIdentifiers() || hardwareIdentifier.HasValidNumericIdentifiers();
            }
            else
            {
                content.TryGetValue(DiscoverySymbols.VendorName, out string vendorName);
                content.TryGetValue(Symbols.ModelName, out string modelName);
                idResourceDiscovered = !string.IsNullOrEmpty(vendorName) && !string.IsNullOrEmpty(modelName);
            }

            // Identified instruments get the driver-not-found text; all others get the
            // not-identified text.
            return idResourceDiscovered
                ? LocalizedStrings.InstrumentDriverNotFound
                : LocalizedStrings.InstrumentNotIdentified;
        }

        /// <summary>
        /// The standard package is the only entry, and it is shared by both GetAssociatedPackages
        /// overloads.
        /// </summary>
        private static readonly HardwareDriverPackageInfo[] _associatedPackages = { VisaPackageData.StandardDriverPackage };
    }

    /// <summary>
    /// Utility class to house data about Visa packages.
    /// </summary>
    internal static class VisaPackageData
    {
        /// <summary>
        /// Holds the same package name that EnetPackage is built with.
        /// </summary>
        public const string NiVisaEnetPackageName = "ni-visa-passport-enet";
        /// <summary>
        /// The standard ni-visa package is marked required, needs at least version 20.0.0 and
        /// applies to all platforms.
        /// </summary>
        public static readonly HardwareDriverPackageInfo StandardDriverPackage = HardwareDriverPackageInfo.CreateBuilder("ni-visa", LocalizedStrings.VisaStoreItemPackageText)
            .AsRequired(true)
            .WithMinimumRequiredVersion("20.0.0")
            .WithSupportedPlatforms(PlatformSupportType.All)
            .Build();

        /// <summary>
        /// The ENET Passport package is built the same way, with a lower minimum version of 17.5.0.
        /// </summary>
        public static readonly HardwareDriverPackageInfo EnetPackage = HardwareDriverPackageInfo.CreateBuilder("ni-visa-passport-enet", LocalizedStrings.VisaEnetPassportPackageText)
            .AsRequired(true)
            .WithMinimumRequiredVersion("17.5.0")
            .WithSupportedPlatforms(PlatformSupportType.All)
            .Build();
    }

    /// <summary>
    /// Resource change service for Visa resources.
    /// </summary>
    internal class VisaSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        /// <summary>
        /// Bus type codes written to ConnectsToBusType when a created resource has a serial binding
        /// or a TCP address or hostname.
        /// </summary>
        private const uint SerialBusType = 5;
        private const uint TcpBusType = 6;

        /// <summary>
        /// Initializes a new instance of the VisaResourceChangeService class.
        /// </summary>
        public VisaSystemApiResourceChangeService()
        {
        }

        /// <summary>
        /// Truncates the name at the first comma and trims surrounding whitespace.
        /// </summary>
        /// <param name="name">The name to truncate.</param>
        /// <returns>The truncated name.</returns>
        private string TruncateAfterComma(string name)
        {
            // Example: "Acme Instruments, Inc." becomes "Acme Instruments"; a name without a comma
            // is only trimmed.
            int index = name.IndexOf(',');
            string trimmedName = index >= 0 ? name.Substring(0, index) : name;
            return trimmedName.Trim();
        }

        /// <summary>
        /// Removes any occurrances of each word in wordsToRemove from stringToFormat.
        /// </summary>
        /// <param name="wordsToRemove">Make sure that they are space separated.</param>
        /// <param name="stringToFormat">The string to remove the words from.</param>
        /// <returns>The formatted string.</returns>
        private string RemoveWords(string wordsToRemove, string stringToFormat)
        {
            // Each space-separated token is removed as a substring, case-sensitively, so "Acme"
            // also strips the start of "AcmeX" and leaves "X". An empty word list removes nothing
            // and only normalizes spacing.
            char[] delimiters = new[] { ' ', };
            foreach (string word in wordsToRemove.Split(delimiters, StringSplitOptions.RemoveEmptyEntries))
            {
                stringToFormat = stringToFormat.Replace(word, String.Empty);
            }

            // Splitting on spaces and rejoining collapses the gaps left by removals, so "  DMM
            // 100" becomes "DMM 100".
            return String.Join(" ", stringToFormat.Split(delimiters, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Updates the VISA content with the discovery bag.
        /// </summary>
        protected override void UpdateContentFromBag(
            ISystemApiBackEnd backEnd,
            ISystemModelContent content,
            IReadOnlyPropertyBag bag,
            IDiscoveryModificationContext context)
        {
            // Bags whose DriverProgName0 is not the VISA expert are left to their own expert, and
            // the content is not touched.
            if (!VisaSystemManagementUtilities.IsVisaHighestWeightedExpert(bag))
            {
                return;
            }

            // The identifier is cleaned by FixupIdentifier before it is stored.
            HardwareIdentifier identifier = bag.GetHardwareIdentifier();
            if (identifier != null)
            {
                context.SetValue(content, Symbols.HardwareIdentifier, FixupIdentifier(identifier));
            }

            context.UpdateSymbolFromBag(bag, AttributeTag.DriverItemName0, VisaSymbols.VisaResourceName, content);

            // The lambdas convert the bag values to the symbol types: addresses become int, while
            // bus, device, interface, port, baud and data bits become uint.
            context.UpdateSymbolFromBag(bag, AttributeTag.GpibPrimary, VisaSymbols.GpibPrimaryAddress, content, x => (int)x);
            context.UpdateSymbolFromBag(bag, AttributeTag.GpibSecondary, VisaSymbols.GpibSecondaryAddress, content, x => (int)x);
            context.UpdateSymbolFromBag(bag, AttributeTag.PciPxiBus, VisaSymbols.PciBus, content, x => (uint)x);
            context.UpdateSymbolFromBag(bag, AttributeTag.PciPxiDevice, VisaSymbols.PciDevice, content, x => (uint)x);
            context.UpdateSymbolFromBag(bag, AttributeTag.TcpPrimaryHostname, VisaSymbols.Hostname, content);
            context.UpdateSymbolFromBag(bag, AttributeTag.TcpAddrIP0, VisaSymbols.TcpAddress, content);
            context.UpdateSymbolFromBag(bag, AttributeTag.UsbInterface, VisaSymbols.UsbInterfaceNumber, content, x => (uint)x);
            context.UpdateSymbolFromBag(bag, VisaCustomTags.IsCompliant4882, VisaSymbols.Is4882Compliant, content);
            context.UpdateSymbolFromBag(bag, VisaCustomTags.SerialPortDescription, VisaSymbols.SerialPortDescription, content);
            context.UpdateSymbolFromBag(bag, VisaCustomTags.TcpLanDeviceName, VisaSymbols.LanDeviceName, content);
            context.UpdateSymbolFromBag(bag, VisaCustomTags.TcpSocketPort, VisaSymbols.PortNumber, content, x => (uint)x);
            context.UpdateSymbolFromBag(bag, VisaCustomTags.SerialBaud, VisaSymbols.BaudRate, content, x => (uint)x);
            context.UpdateSymbolFromBag(bag, VisaCustomTags.SerialDataBits, VisaSymbols.DataBits, content, x => (uint)x);
            // Serial mode values are read through Value, cast to uint and then to the VISA enums;
            // ApplyChangeToBag casts them back to uint.
            context.UpdateSymbolFromBag(bag, VisaCustomTags.SerialFlowControl, VisaSymbols.FlowControl, content, x => (SerialFlowControlModes)(uint)x.Value);
            context.UpdateSymbolFromBag(bag, VisaCustomTags.SerialParity, VisaSymbols.Parity, content, x => (SerialParity)(uint)x.Value);
            context.UpdateSymbolFromBag(bag, VisaCustomTags.SerialStopBits, VisaSymbols.StopBits, content, x => (SerialStopBits)(uint)x.Value);
        }

        /// <summary>
        /// Example: vendor "Acme Instruments, Inc." and model "Acme Instruments DMM100, rev B"
        /// become "Acme Instruments" and "DMM100" after truncation and vendor-word removal. Bus
        /// type, vendor ID and product ID are copied unchanged.
        /// </summary>
        private HardwareIdentifier FixupIdentifier(HardwareIdentifier identifier)
        {
            string vendorName = TruncateAfterComma(identifier.VendorName);
            string modelName = TruncateAfterComma(identifier.ModelName);
            modelName = RemoveWords(vendorName, modelName);

            return new HardwareIdentifier(vendorName, modelName, identifier.BusType, identifier.VendorId, identifier.ProductId);
        }

        /// <summary>
        /// Create, Export and Modify are the only change modes accepted for deployment.
        /// </summary>
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            return mode == ResourceChangeMode.Create || mode == ResourceChangeMode.Export ||
                   mode == ResourceChangeMode.Modify;
        }

        /// <inheritdoc/>
        protected override void ApplyChangeToBag(
            ISystemApiBackEnd backEnd,
            ResourceChangeDescriptor changeDescriptor,
            PropertyBag bag,
            IResourceChangeContext context)
        {
            // Only newly created resources get their TCP connection settings, bus type and device
            // flag written into the bag.
            if (changeDescriptor.Mode == ResourceChangeMode.Create)
            {
                bag.UpdateBagFromChangeDescriptor(AttributeTag.TcpPrimaryHostname, VisaSymbols.Hostname, changeDescriptor, x => x);
                bag.UpdateBagFromChangeDescriptor(AttributeTag.TcpAddrIP0, VisaSymbols.TcpAddress, changeDescriptor, x => x);
                bag.UpdateBagFromChangeDescriptor(VisaCustomTags.TcpLanDeviceName, VisaSymbols.LanDeviceName, changeDescriptor, x => x);
                bag.UpdateBagFromChangeDescriptor(VisaCustomTags.TcpSocketPort, VisaSymbols.PortNumber, changeDescriptor, x => x);

                // align the bus type with the new connection
                if (bag.ContainsProperty(AttributeTag.SerialPortBinding))
                {
                    bag[AttributeTag.ConnectsToBusType] = SerialBusType;
                }
                else if (bag.ContainsProperty(AttributeTag.TcpAddrIP0) || bag.ContainsProperty(AttributeTag.TcpPrimaryHostname))
                {
                    bag[AttributeTag.ConnectsToBusType] = TcpBusType;
                }

                // Every created resource is flagged as a device.
                bag[AttributeTag.ItemIsDevice] = true;
            }

            // Only apply these updates when deploying, not when just updating instruments in place.
            bool shouldUpdateSerialSettings =changeDescriptor.Mode == ResourceChangeMode.Export;
            // The flag computed above is passed to each serial-setting call, and it is true only
            // in Export mode.
            bag.UpdateBagFromChangeDescriptor(VisaCustomTags.SerialBaud, VisaSymbols.BaudRate, changeDescriptor, x => x, shouldUpdateSerialSettings);
            bag.UpdateBagFromChangeDescriptor(VisaCustomTags.SerialDataBits, VisaSymbols.DataBits, changeDescriptor, x => x, shouldUpdateSerialSettings);
            // The enum symbols are cast back to uint, mirroring the conversions in
            // UpdateContentFromBag.
            bag.UpdateBagFromChangeDescriptor(VisaCustomTags.SerialFlowControl, VisaSymbols.FlowControl, changeDescriptor, x => (uint)x, shouldUpdateSerialSettings);
            bag.UpdateBagFromChangeDescriptor(VisaCustomTags.SerialParity, VisaSymbols.Parity, changeDescriptor, x => (uint)x, shouldUpdateSerialSettings);
            bag.UpdateBagFromChangeDescriptor(VisaCustomTags.SerialStopBits, VisaSymbols.StopBits, changeDescriptor, x => (uint)x, shouldUpdateSerialSettings);
            // Exported content with no matching discovery content is stamped with the VISA expert
            // name, the same value IsVisaHighestWeightedExpert checks. markAsChanged is false, so
            // this stamp is not marked as a changed property.
            if (shouldUpdateSerialSettings && DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(changeDescriptor.Content) == null)
            {
                bag.SetProperty(AttributeTag.DriverProgName0, "ni-visa", markAsChanged: false);
            }
        }
    }

    /// <summary>
    /// Adds a serial instrument for a serial resource whose vendor and model are known.
    /// </summary>
    internal sealed class VisaSerialSecondaryCreationService : SecondaryCreationService<ISystemApiBackEnd>
    {
        /// <summary>
        /// Creates the serial instrument only after the resource reports both vendor and model.
        /// Until then, any extra associated content is removed.
        /// </summary>
        public override void CreateContentForResource(
            ISystemApiBackEnd backEnd,
            IDiscoveryResource resource,
            IDiscoverySecondaryCreationContext context)
        {
            IReadOnlyPropertyBag resourceBag = backEnd.GetBagForResource(resource);
            IEnumerable<ISystemModelContent> associatedContents = context.GetAllAssociatedContentsForResource(resource);
            if (resourceBag.GetPropertyOrDefault(AttributeTag.VendorName, string.Empty) == string.Empty ||
                resourceBag.GetPropertyOrDefault(AttributeTag.ModelName, string.Empty) == string.Empty)
            {
                // Skip(1).SingleOrDefault returns the second content when exactly two exist and
                // null for one or none. With three or more, SingleOrDefault throws.
                ISystemModelContent matchContent = associatedContents.Skip(1).SingleOrDefault();
                if (matchContent != null)
                {
                    context.RemoveSecondaryContent(matchContent);
                }

                return;
            }

            // Creation happens only when exactly one content is associated with the resource; when
            // more exist, nothing new is created.
            if (associatedContents.Count() == 1)
            {
                // The new instrument is named from the resource's discovery address unique name.
                var uniqueName = resourceBag.GetDiscoveryAddressItemUniqueName();
                context.CreateContentForResource(
                    resource,
                    VisaSerialInstrumentCatalogItem.Name,
                    uniqueName);
            }
        }
    }

    /// <summary>
    /// Contains static methods to help with Visa discovery for plugin and system partner service developers.
    /// </summary>
    internal static class VisaSystemManagementUtilities
    {
        /// <summary>
        /// The name of this expert.
        /// </summary>
        public const string VisaExpertName = "ni-visa";

        /// <summary>
        /// The name of the VISA installer package
        /// </summary>
        public const string VisaInstallerPackageName = "ni-visa";

        /// <summary>
        /// Checks if the bag was created by VISA and it is the highest weighted tag setter.
        /// </summary>
        public static bool IsVisaHighestWeightedExpert(IReadOnlyPropertyBag bag)
        {
            // The string comparison is by value, so a missing or null name compares unequal and
            // gives false.
            return (string)bag.GetProperty(AttributeTag.DriverProgName0) == VisaExpertName;
        }

        /// <summary>
        /// Checks if this is a valid VISA resource.
        /// </summary>
        public static bool IsVisaContent(ISystemModelContent content)
        {
            if (IsVisaKind(content.Kind))
            {
                return true;
            }

            if (content.IsKind<PxiGenericPeripheralModuleBaseKind>())
            {
                // This might be resource with a non-discovered visa device already deployed, check it.
                ISystemModelContent discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);
                // Content without discovery data counts as VISA; discovered content counts only if
                // it has a VISA resource name string.
                return discoveryContent is null || discoveryContent.IsValueSet<string>(VisaSymbols.VisaResourceName);
            }

            return false;
        }

        /// <summary>
        /// Is this metadata associated with a valid visa resource.
        /// </summary>
        public static bool IsVisaMetadata(CatalogMetadata metadata)
        {
            return IsVisaKind(metadata.Kind);
        }

        /// <summary>
        /// Checks if this is a kind that is used in the diagram to represent a visa resource.
        /// </summary>
        internal static bool IsVisaKind(KindInfo kind)
        {
            // Only the device and PCIe kinds pass this check; PXI modules are handled separately
            // in IsVisaContent.
            return kind.IsKind<VisaDeviceKind>() || kind.IsKind<VisaPcieResourceKind>();
        }

        /// <summary>
        /// Checks if VISA is installed based on discovered content.
        /// </summary>
        internal static bool IsVisaInstalled(ISystemModelContent discoveryContent)
        {
            // VISA counts as installed when any package key installed on the discovered system
            // equals the installer package name.
            return DiscoveryUtilities.GetPackagesInstalledOnSystem(discoveryContent)
                .Any(p => p.Key == VisaInstallerPackageName);
        }

        /// <summary>
        /// Checks if there is a valid serial port binding for this resource.
        /// </summary>
        /// <returns>Returns true if a serial port binding is set.</returns>
        internal static bool SerialPortBindingIsSet(ISystemModelContent content)
        {
            // A missing binding and an empty binding both give false.
            return !string.IsNullOrEmpty(GetSerialPortBindingOrDefault(content));
        }

        /// <summary>
        /// Reads the serial port binding of the content, or returns an empty string.
        /// </summary>
        /// <returns>The serial port binding discovered by NI-VISA or an empty string.</returns>
        internal static string GetSerialPortBindingOrDefault(ISystemModelContent content)
        {
            // A missing symbol yields an empty string, never null.
            return content.TryGetValue(DiscoverySymbols.SerialPortBinding, out string serialPortBinding)
                ? serialPortBinding
                : string.Empty;
        }
    }
}

namespace NationalInstruments.Visa.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Service for Visa hardware alias management.
    /// </summary>
    internal class VisaHardwareAliasService : HardwareAliasService
    {
        /// <summary>
        /// The pattern allows 0 to 80 letters, digits, hyphens or underscores, so an empty alias
        /// also matches. The upper bound equals the value GetMaximumAliasLengthCore returns.
        /// </summary>
        private const string ValidVisaAliasPattern = @"^[-_A-Za-z0-9]{0,80}$";

        /// <inheritdoc />
        protected override int GetMaximumAliasLengthCore(ISystemModelContent content)
        {
            // This value must stay equal to the upper bound in ValidVisaAliasPattern.
            return 80;
        }

        /// <inheritdoc />
        public override bool ValidateHardwareAlias(string hardwareAlias, ISystemModelContent content, out string message)
        {
            // On success the out message is null; on failure it carries the localized alias
            // requirements text.
            if (IsValidAlias(hardwareAlias))
            {
                message = null;
                return true;
            }

            message = LocalizedStrings.VisaAliasRequirements;
            return false;
        }

        internal static bool IsValidAlias(string hardwareAlias)
        {
            // Regex.Match throws ArgumentNullException for a null alias, so callers must pass a
            // string.
            return System.Text.RegularExpressions.Regex.Match(hardwareAlias, ValidVisaAliasPattern).Success;
        }
    }
}
