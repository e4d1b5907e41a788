/*
 * Runs after a generic chassis has been created and makes its slot children match the slot count
 * read from the chassis property bag. Missing slots are created with numbers that continue after
 * the existing ones, and surplus slots are removed from the end of the list. The chassis slot
 * count property is then set to the same value.
 */
using System.Linq;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using PxiSystemApiPropertyBagExtensions = NationalInstruments.Pxi.Platform.SystemManagement.PxiSystemApiPropertyBagExtensions;
namespace NationalInstruments.Pxi.Platform.SystemManagement
{/// <summary>
    /// Secondary creation service for PXI generic chassis resources
    /// </summary>
    internal sealed class PxiGenericChassisSecondaryCreationService : SecondaryCreationService<ISystemApiBackEnd>
    {
        /// <inheritdoc />
        public override void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoverySecondaryCreationContext context)
        {
            var chassisResourceBag = backEnd.GetBagForResource(resource);
            int chassisSlotCount = GetSafeSlotCount(chassisResourceBag);
            var chassisContent = context.GetAssociatedContentForResource(resource);
            var chassisSlots = chassisContent.SelfAndDescendantContent.OfKind<ChassisSlotKind>().ToList();

            if (chassisSlots.Count < chassisSlotCount)
            {
                // Slots are numbered from 1, so with 4 existing slots and a count of 6 this
                // creates slots 5 and 6, named from the chassis address, such as
                // "<address>-Slot5".
                for (int i = chassisSlots.Count + 1; i <= chassisSlotCount; i++)
                {
                    var slotContent = ChassisSlotUtilities.CreateSlotInChassis(context, chassisContent as IProcess, i);
                    context.AssociateResourceWithExistingContent(
                        resource,
                        (ISystemModelContent)slotContent,
                        $"{chassisResourceBag.GetDiscoveryAddressItemUniqueName()}-Slot{i}");
                }
            }
            else if (chassisSlots.Count > chassisSlotCount)
            {
                // With 8 slots and a count of 6, Skip keeps the first 6 in enumeration order and
                // removes the last 2.
                foreach (var slot in chassisSlots.Skip(chassisSlotCount))
                {
                    context.RemoveSecondaryContent(slot);
                }
            }

            // This runs in all three cases, so the property matches the slot content even when no
            // slot changed.
            context.SetValue(chassisContent, PxiSymbols.SlotCount, chassisSlotCount);
        }

        private static int GetSafeSlotCount(IReadOnlyPropertyBag bag)
        {
            int slotCount = PxiSystemApiPropertyBagExtensions.GetSlotCount(bag);
            // A zero or negative count is read as 1, so a chassis never ends up with zero slots.
            return slotCount > 0 ? slotCount : 1;
        }
    }
}
