/*
 * Links discovered daqmx resources to bank content that already exists in the system model,
 * instead of creating new content. At construction it maps the product ID of each catalog item of
 * the FieldDAQBankKind to that item's catalog name. For a resource whose model number is in that
 * map, it goes to the content of the parent resource and finds the slot subprocess whose slot
 * number equals the discovered one. It then takes the first bank under that slot and associates
 * the resource with it under a name built from the address and the slot. If any step finds
 * nothing, the resource is left unassociated.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Xml.Linq;

    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemApi;
    using NationalInstruments.SystemApi.SystemManagement;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

    [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
    [ExportMetadata("SupportedTags", new[] { "daqmx" })]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DaqFieldDaqBankDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
    {
        // Keys are product IDs from the bank metadata and are compared against the discovered
        // ModelNumber; only key membership decides whether a resource is handled.
        private readonly Dictionary<int, XName> bankCatalogItemForModelNumber = new Dictionary<int, XName>();

        [ImportingConstructor]
        public DaqFieldDaqBankDiscoveryCreationService(
            ICatalog catalog,
            ICurator curator)
        {
            // Built once, because the export is shared.
            this.BuildBankDictionary(catalog, curator);
        }

        public IEnumerable<string> SupportedTags
        {
            get { return new[] { "daqmx" }; }
        }

        public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext helper)
        {
            var bag = backEnd.GetBagForResource(resource);
            if (bag == null || !bag.ContainsProperty(AttributeTag.ModelNumber))
            {
                return;
            }

            // A direct cast, so the ModelNumber property must hold a boxed int or the cast throws.
            var modelNumber = (int)bag[AttributeTag.ModelNumber];
            if (this.bankCatalogItemForModelNumber.TryGetValue(modelNumber, out var catalogName))
            {
                // For example, a unique address name of X with slot 2 gives X:Bank2, and a missing
                // slot gives X:Bank0.
                var uniqueName = bag.GetDiscoveryAddressItemUniqueName() + ":Bank" + bag.GetPropertyOrDefault(AttributeTag.SlotNumber, 0);
                var parent = backEnd.GetLinkParentForResource(resource);
                if (parent == null)
                {
                    return;
                }

                // The parent's content is cast to IProcess, so its Subprocesses can be searched
                // for slots.
                var parentContent = (IProcess)helper.GetAssociatedContentForResource(parent);
                // The fallback here is -1, while the unique name above uses 0.
                var discoveredSlotNumber = (int)bag.GetPropertyOrDefault(AttributeTag.SlotNumber, -1);
                var slotContentList = parentContent.Subprocesses.OfKind<SlotKind>();
                var slotContent = slotContentList.FirstOrDefault(x => ((ISystemModelContent)x).CheckValue<int>(Symbols.SlotNumber, sn => sn == discoveredSlotNumber));
                // The null-conditional operator turns a missing slot into a null bank, which skips
                // the association.
                var fieldDaqBankContent = slotContent?.Subprocesses.OfKind<FieldDAQBankKind>().FirstOrDefault();
                if (fieldDaqBankContent != null)
                {
                    helper.AssociateResourceWithExistingContent(resource, (ISystemModelContent)fieldDaqBankContent, uniqueName);
                }
            }
        }

        private void BuildBankDictionary(ICatalog catalog, ICurator curator)
        {
            var bankKindInfo = curator.GetKind<FieldDAQBankKind>();
            foreach (var kvp in catalog.GetMetadata(bankKindInfo.ToEnumerable()))
            {
                var hardwareMetadata = HardwareIdentifierMetadata.GetFrom(kvp.Value);
                // Dictionary.Add throws ArgumentException if two bank catalog items share a
                // product ID.
                this.bankCatalogItemForModelNumber.Add(hardwareMetadata.HardwareIdentifier.ProductId, kvp.Key);
            }
        }
    }
}
