/*
 * Turns discovered resources that may be PXI system controllers into system model content. When
 * the shared instance is built, it reads the catalog metadata of every embedded controller item
 * into a lookup keyed by model name and operating system architecture. For each discovered
 * resource it reads the property bag, rejects non-controllers, and picks the generic controller
 * item for third-party PXI controllers or the matching item from the lookup otherwise. If no item
 * name is found, no content is created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using PxiSystemApiPropertyBagExtensions = NationalInstruments.Pxi.Platform.SystemManagement.PxiSystemApiPropertyBagExtensions;
namespace NationalInstruments.Pxi.Platform.SystemManagement
{/// <summary>
    /// Creation service for PXI embedded controllers.
    /// </summary>
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [Export(typeof(PxiEmbeddedControllerCreationService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("SupportedTags", new string[] { })]
    internal sealed class PxiEmbeddedControllerCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
    {
        /// <summary>
        /// PXI embedded controller creation service (MEF)
        /// </summary>
        /// <param name="curator">The curator</param>
        [ImportingConstructor]
        public PxiEmbeddedControllerCreationService(ICurator curator)
        {
            // The lookup is built once here and never changes later, so catalog items added after
            // construction are not seen.
            _controllers = BuildControllerDictionary(curator);
        }

        /// <inheritdoc />
        public IEnumerable<string> SupportedTags => Enumerable.Empty<string>();

        /// <inheritdoc />
        public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext context)
        {
            // Two early exits follow: a bag that is not a possible PXI system controller, and a
            // bag with no matching catalog item, both leave the context untouched.
            IReadOnlyPropertyBag bag = backEnd.GetBagForResource(resource);
            if (!PxiSystemApiPropertyBagExtensions.IsPossiblePxiSystemController(bag))
                return;

            XName catalogItemName = GetCatalogItemNameForBag(bag);
            if (catalogItemName == null)
                return;

            context.CreateContentForResource(resource, catalogItemName, bag.GetDiscoveryAddressItemUniqueName());
        }
        
        private XName GetCatalogItemNameForBag(IReadOnlyPropertyBag bag)
        {
            // Both tests must pass for the generic item to be chosen; a third-party controller
            // that does not connect to the PXI bus falls through to the model and architecture
            // lookup.
            if (PxiSystemApiPropertyBagExtensions.ConnectsToBusType(bag, AttrBusType.Pxi) && PxiSystemApiPropertyBagExtensions.IsThirdParty(bag))
            {
                return PxiGenericControllerCatalogItem.Name;
            }

            return GetNiControllerCatalogItemName(bag);
        }

        private XName GetNiControllerCatalogItemName(IReadOnlyPropertyBag bag)
        {
            // Missing attributes are read as empty strings, so the lookup only succeeds when a
            // catalog key holds the same values.
            var modelName = (string)bag.GetPropertyOrDefault(AttributeTag.ModelName, string.Empty);
            var architecture = (string)bag.GetPropertyOrDefault(AttributeTag.OperatingSystemArch, string.Empty);
            return GetNiControllerCatalogItemName(modelName, architecture);
        }

        /// <summary>
        /// Returns the catalog item name for the specified 
        /// model name and arch attributes.
        /// </summary>
        /// <param name="modelName">'Model Name' attribute.</param>
        /// <param name="architecture">'Operating System Architecture' attribute.</param>
        /// <returns>The name of the catalog item for the specified attributes, or null if none matches.</returns>
        public XName GetNiControllerCatalogItemName(string modelName, string architecture)
        {
            XName itemName;

            // The key is the exact pair, compared with ordinary case-sensitive string equality;
            // for example, a model that is only listed under a Windows x64 item does not match an
            // NI-Linux x64 architecture.
            return _controllers.TryGetValue((modelName, architecture), out itemName) ?
                itemName : null;
        }

        private static IReadOnlyDictionary<(string, string), XName> BuildControllerDictionary(ICurator curator)
        {
            var kind = curator.GetKind<PxiEmbeddedControllerKind>();

            // Keys are built from each catalog item's metadata; two items with the same model and
            // architecture pair make ToDictionary throw during construction.
            return curator.Catalog.GetMetadata(kind.ToEnumerable()).ToDictionary(p => GetKeyFromMetadata(p.Value), p => p.Key);
        }

        private static (string, string) GetKeyFromMetadata(CatalogMetadata metadata)
        {
            // Metadata without a hardware identifier gives a null model name in the key.
            string modelName = HardwareIdentifierMetadata.GetFrom(metadata)?.HardwareIdentifier.ModelName;
            string arch = GetArchitecture(metadata);

            return (modelName, arch);
        }

        private static string GetArchitecture(CatalogMetadata metadata)
        {
            string arch = PxiEmbeddedControllerMetadata.GetFrom(metadata).OperatingSystem;
            // Only these two operating system values are accepted; any other value is logged, yet
            // it is still returned and used in the key.
            if (arch != "Windows x64" && arch != "NI-Linux x64")
                Log.ReportError(3070293151u, "Invalid Operating System metadata value in PXI embedded controller catalog item");
            return arch;
        }

        private readonly IReadOnlyDictionary<(string, string), XName> _controllers;
    }
}
