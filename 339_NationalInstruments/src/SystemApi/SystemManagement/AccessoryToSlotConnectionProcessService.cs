using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Takes discovered accessory content
    /// and reparents it under an existing accessory slot symbol based on the discovered slot number.
    /// </summary>
    internal sealed class AccessoryToSlotConnectionProcessService :
            IDiscoveryConnectionProcessService<ISystemApiBackEnd>
    {
        /// <summary>
        /// Connect on content if its resource is an accessory.
        /// </summary>
        public void ConnectContent(ISystemModelContent content, ISystemApiBackEnd backEnd,
                                   IDiscoveryConnectionContext context)
        {
            var accessoryResource = context.GetAssociatedResourceForContent(content);
            var slotResource = backEnd.GetLinkParentForResource(accessoryResource);
            // The accessory's link parent must already have content that is a process; otherwise
            // there is no tree to search and the content stays where it is.
            if (!(context.GetAssociatedContentForResource(slotResource) is IProcess parentProcess))
            {
                // If there is no parent process, we have nothing to reparent under
                return;
            }

            var matchingSlot = GetMatchingSlotForAccessory(parentProcess, accessoryResource, backEnd);
            // A null match, an occupied slot or a slot that is already the parent all leave the
            // content unchanged.
            if (CanReparent(matchingSlot, content))
            {
                context.ReparentContent(matchingSlot, content);
            }
        }

        /// <summary>
        /// Returns the slot from the given parent process which has a number corresponding to given accessory resource,
        /// or null if no match exists.
        /// </summary>
        private IProcess GetMatchingSlotForAccessory(
            IProcess parentProcess,
            IDiscoveryResource accessoryResource,
            ISystemApiBackEnd backEnd)
        {
            var discoveredSlotNumber = GetDiscoveredSlotNumber(accessoryResource, backEnd);
            // Only accessory slot processes at or below the parent are searched, and the first
            // match in that order wins; with no discovered slot number every slot matches, so the
            // first accessory slot found is taken.
            return parentProcess.SelfAndDescendantProcesses
                .OfKind<AccessorySlotKind>()
                .FirstOrDefault(p => SlotProcessHasMatchingSlotNumber(p, discoveredSlotNumber));
        }

        /// <summary>
        /// Returns the discovered slot number, or -1 if no slot number was found.
        /// </summary>
        private int GetDiscoveredSlotNumber(IDiscoveryResource accessoryResource, ISystemApiBackEnd backEnd)
        {
            var resourceProperties = backEnd.GetBagForResource(accessoryResource);
            Log.AssertIsNotNull(128031298, resourceProperties, "There was no property bag for the accessory resource.");
            // The stored value is cast to int, so a non-integer slot number property would fail
            // here rather than fall back to -1.
            return (int)resourceProperties.GetPropertyOrDefault(AttributeTag.SlotNumber, -1);
        }

        /// <summary>
        /// Returns whether a slot process has the matching slot number as the expected accessory slot number.
        /// </summary>
        /// <param name="slotProcess">The slot process.</param>
        /// <param name="expectedSlotNumber">The expected slot number or -1.</param>
        private bool SlotProcessHasMatchingSlotNumber(IProcess slotProcess, int expectedSlotNumber)
        {
            // -1 is the value GetDiscoveredSlotNumber returns when the bag has no slot number, so
            // it acts as a wildcard rather than a real slot.
            return (expectedSlotNumber == -1) ||
                slotProcess.CheckValue(Symbols.SlotNumber, n => n == expectedSlotNumber);
        }

        /// <summary>
        /// Returns true if the matching process is valid and is not already the parent of this content.
        /// </summary>
        /// <param name="matchingSlotProcess">
        /// Can be null, since we don't create a slot process for the disabled slot.
        /// </param>
        private bool CanReparent(IProcess matchingSlotProcess, ISystemModelContent accessoryContent)
        {
            // A slot that already has a subprocess is treated as occupied, so a second accessory
            // is never placed under it; the parent check keeps an already placed accessory from
            // being reparented again.
            return (matchingSlotProcess != null) &&
                matchingSlotProcess.Subprocesses.IsEmpty() &&
                (accessoryContent.Parent != matchingSlotProcess);
        }
    }
}
