/*
 * Links discovered FieldDAQ bank resources to bank content that already exists in the system
 * model; it never creates content itself. The constructor reads catalog metadata for the bank kind
 * once and maps each product ID to its catalog item name. CreateContentForResource looks up the
 * resource's model number in that map. If it is found, it walks from the resource's link parent,
 * to that parent's content, to the slot subprocess with the same slot number, to the first bank
 * subprocess in that slot. It then associates the resource with that bank under a name built from
 * the parent address and slot. If any step yields nothing, it returns without associating
 * anything.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SystemModelSymbols = NationalInstruments.SystemModel.Symbols;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [ExportMetadata("SupportedTags", new string[] { "daqmx" })]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DaqFieldDaqBankDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
    {
        [ImportingConstructor]
        public DaqFieldDaqBankDiscoveryCreationService(ICatalog catalog, ICurator curator)
        {
            // Runs before any call to CreateContentForResource, so the lookup map is complete once
            // the shared instance is in use.
            BuildBankDictionary(catalog, curator);
        }

        public IEnumerable<string> SupportedTags
        {
            get
            {
                return _supportedTags;
            }
        }

        public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext context)
        {
            IReadOnlyPropertyBag readOnlyPropertyBag = backEnd.GetBagForResource(resource);
            // Resources with no property bag or no model number are ignored, so only resources
            // that identify a product can be matched.
            if (readOnlyPropertyBag == null || !readOnlyPropertyBag.ContainsProperty(SystemApi.AttributeTag.ModelNumber))
            {
                return;
            }
            // This unboxing cast requires the model number to be stored as an int; any other boxed
            // type throws.
            int productId = (int)readOnlyPropertyBag[SystemApi.AttributeTag.ModelNumber];
            XName catalogAddress;
            // The catalog address is only used as a membership test: a model number not listed as
            // a bank product ends processing here.
            if (_bankCatalogItemForModelNumber.TryGetValue(productId, out catalogAddress))
            {
                // A missing slot number becomes 0 here, so a resource whose unique name is Dev1
                // and has no slot gets the name Dev1:Bank0.
                string resourceName = readOnlyPropertyBag.GetDiscoveryAddressItemUniqueName() + ":Bank" + readOnlyPropertyBag.GetPropertyOrDefault(SystemApi.AttributeTag.SlotNumber, 0);
                IDiscoveryResource linkParentForResource = backEnd.GetLinkParentForResource(resource);
                if (linkParentForResource == null)
                {
                    return;
                }
                IProcess discoveredAssociatedContentForResource = (IProcess)context.GetAssociatedContentForResource(linkParentForResource);
                if (discoveredAssociatedContentForResource == null)
                {
                    return;
                }
                // Unlike the name above, a missing slot number becomes -1 for matching against
                // slot subprocesses.
                int discoveredSlotNumber = (int)readOnlyPropertyBag.GetPropertyOrDefault(SystemApi.AttributeTag.SlotNumber, -1);
                IProcess process = discoveredAssociatedContentForResource.Subprocesses.OfKind<SlotKind>().FirstOrDefault((IProcess x) => ((ISystemModelContent)x).CheckValue<int>(SystemModelSymbols.SlotNumber, (int sn) => sn == discoveredSlotNumber));
                // Null when no slot matched; otherwise the first bank-kind subprocess of that
                // slot, which may also be null.
                IProcess process2 = ((process != null) ? process.Subprocesses.OfKind<FieldDAQBankKind>().FirstOrDefault() : null);
                if (process2 != null)
                {
                    context.AssociateResourceWithExistingContent(resource, (ISystemModelContent)process2, resourceName);
                }
            }
        }

        private void BuildBankDictionary(ICatalog catalog, ICurator curator)
        {
            KindInfo kind = curator.GetKind<FieldDAQBankKind>();
            foreach (KeyValuePair<XName, CatalogMetadata> item in catalog.GetMetadata(EnumerableHelper.ToEnumerable(kind)))
            {
                HardwareIdentifierMetadata from = HardwareIdentifierMetadata.GetFrom(item.Value);
                // Each bank catalog item must have a distinct product ID, because Dictionary.Add
                // throws on a duplicate key and the constructor would fail.
                _bankCatalogItemForModelNumber.Add(from.HardwareIdentifier.ProductId, item.Key);
            }
        }

        // Maps a product ID to the catalog item name of its bank kind; it is written only during
        // construction and only read afterwards.
        private readonly Dictionary<int, XName> _bankCatalogItemForModelNumber = new Dictionary<int, XName>();

        private static readonly IEnumerable<string> _supportedTags = new string[1]
        {
            "daqmx"
        };
    }
}
