/*
 * Moves discovered accessory content under the accessory slot that matches its reported slot
 * number. ConnectContent maps the content to its discovery resource and takes that resource's link
 * parent, and it needs the parent's content to be a process. It then reads the accessory's slot
 * number from its property bag, searches the parent process and its descendants for an accessory
 * slot, and reparents only when CanReparent allows it.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemApi.SystemManagement
{
    internal class AccessoryToSlotConnectionProcessService : IDiscoveryConnectionProcessService<ISystemApiBackEnd>
    {
        public void ConnectContent(ISystemModelContent content, ISystemApiBackEnd backEnd, IDiscoveryConnectionHelper helper)
        {
            var accessoryResource = helper.GetAssociatedResourceForContent(content);
            var parentResource = backEnd.GetLinkParentForResource(accessoryResource);
            if (parentResource == null)
            {
                return;
            }

            if (!(helper.GetAssociatedContentForResource(parentResource) is IProcess parentProcess))
            {
                return;
            }

            // A missing SlotNumber property gives -1, and SlotProcessHasMatchingSlotNumber treats
            // that as matching any slot.
            var discoveredSlotNumber = GetDiscoveredSlotNumber(accessoryResource, backEnd);
            var matchingSlotProcess = GetMatchingAccessorySlot(parentProcess, discoveredSlotNumber);
            if (CanReparent(matchingSlotProcess, content))
            {
                helper.ReparentContent(matchingSlotProcess, content);
            }
        }

        private int GetDiscoveredSlotNumber(IDiscoveryResource accessoryResource, ISystemApiBackEnd backEnd)
        {
            var propertyBag = backEnd.GetBagForResource(accessoryResource);
            Log.AssertIsNotNull(0x7A19A42, propertyBag, "There was no property bag for the accessory resource.");
            return propertyBag.GetPropertyOrDefault(AttributeTag.SlotNumber, -1);
        }

        private IProcess GetMatchingAccessorySlot(IProcess parentProcess, int discoveredSlotNumber)
        {
            // Returns the first matching accessory slot in SelfAndDescendantProcesses order, or
            // null if none matches; with -1 this is simply the first accessory slot.
            return parentProcess.SelfAndDescendantProcesses.OfKind<AccessorySlotKind>().FirstOrDefault(p => SlotProcessHasMatchingSlotNumber(p, discoveredSlotNumber));
        }

        private bool SlotProcessHasMatchingSlotNumber(IProcess slotProcess, int expectedSlotNumber)
        {
            return expectedSlotNumber == -1 || slotProcess.CheckValue(Symbols.SlotNumber, n => n == expectedSlotNumber);
        }

        private bool CanReparent(IProcess matchingSlotProcess, ISystemModelContent accessoryContent)
        {
            // Content moves only into a slot that exists, has no subprocesses yet and is not
            // already its parent, so a slot that is already filled is left alone and a repeated
            // connection does nothing.
            return matchingSlotProcess != null && matchingSlotProcess.Subprocesses.IsEmpty() && accessoryContent.Parent != matchingSlotProcess;
        }
    }
}
