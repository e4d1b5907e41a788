using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Switch.SystemDesign.SystemManagement
{
    /// <summary>
    /// Carrier-related operations and queries, intended for use with the Switch Block configuration tool.
    /// </summary>
    internal static class SwitchBlockCarrierUtilities
    {
        /// <summary>
        /// Gets all Switch Block carriers which are in the same chassis and connected to the given carrier.
        /// </summary>
        /// <param name="diagramContent">A carrier, in diagram or discovery content.</param>
        /// <returns>A collection of carriers, or only the given content if <paramref name="diagramContent"/> is not in a chassis.</returns>
        public static IEnumerable<ISystemModelContent> GetConnectedCarriers(ISystemModelContent diagramContent)
        {
            // Works on the discovery copy so that diagram and discovery inputs give the same
            // carriers.
            var discoveryContent = DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(diagramContent);
            // The nearest chassis ancestor decides the group; a carrier with no chassis forms a
            // group of one.
            var chassis = discoveryContent.AncestorContent.OfKind<ChassisKind>().FirstOrDefault();
            if (chassis == null)
            {
                return discoveryContent.ToEnumerable();
            }

            // Carriers are sorted by slot so that list neighbours are physical neighbours. A
            // carrier with no slot number sorts as slot 0, and ties keep their model order.
            var carriers = chassis.SelfAndDescendantContent.OfKind<SwitchBlockCarrierKind>()
                .OrderBy(x => x.TryGetValue(Symbols.SlotNumber, out var i) ? i : 0)
                .ToList();

            // If the content is not in the list, the index is -1. Both loops then stop at once,
            // and Skip(-1) with Take(1) returns only the first carrier.
            var firstIndex = carriers.IndexOf(discoveryContent);
            var lastIndex = firstIndex;

            // Walks left while each carrier reports a bridge to its left neighbour. The walk stops
            // at the first carrier without one, or at index 0.
            while (firstIndex > 0 && carriers[firstIndex].CheckValueIsTrue(SwitchSymbols.HasExpansionBridgeOnLeft))
            {
                firstIndex--;
            }

            // Walks right while each carrier reports a bridge to its right neighbour. Only the
            // carrier being left is checked, not the one being entered.
            while (lastIndex < carriers.Count - 1 && carriers[lastIndex].CheckValueIsTrue(SwitchSymbols.HasExpansionBridgeOnRight))
            {
                lastIndex++;
            }

            // Returns the contiguous run from firstIndex to lastIndex inclusive. For example,
            // indexes 1 to 3 give Take(3).
            return carriers
                .Skip(firstIndex)
                .Take(lastIndex - firstIndex + 1);
        }

        /// <summary>
        /// Gets all devices installed to the given carrier.
        /// </summary>
        /// <param name="carrier">The carrier to query, in diagram or discovery content.</param>
        /// <returns>A collection of device-level diagram or discovery content.</returns>
        public static IEnumerable<ISystemModelContent> GetDevices(this ISystemModelContent carrier)
        {
            // Returns an empty set when no discovery content matches; the search also includes the
            // carrier itself if it is of the device kind.
            return GetDiscoveryDescendantsOfKind<SwitchBlockDeviceKind>(carrier);
        }

        /// <summary>
        /// Gets all cards installed to the given carrier.
        /// </summary>
        /// <param name="carrierOrDevice">The carrier or device to query, in diagram or discovery format.</param>
        /// <returns>A collection of card-level diagram or discovery content.</returns>
        public static IEnumerable<ISystemModelContent> GetCards(this ISystemModelContent carrierOrDevice)
        {
            return GetDiscoveryDescendantsOfKind<SwitchBlockCardKind>(carrierOrDevice);
        }

        /// <summary>
        /// Gets the Switch Block card which is installed in the given slot.
        /// </summary>
        /// <param name="carrierOrDevice">The carrier or device to query, in diagram or discovery format.</param>
        /// <param name="slotNumber">The slot which to search for a card</param>
        /// <returns>The Switch Block card at the given slot number, or <see langword="null"/> if no card is found.</returns>
        public static ISystemModelContent? GetCard(ISystemModelContent carrierOrDevice, int slotNumber)
        {
            // A card with no slot number never matches. If two cards share a slot, the first in
            // model order wins.
            return GetCards(carrierOrDevice)
                .FirstOrDefault(c => c.CheckValue(Symbols.SlotNumber, s => s == slotNumber));
        }

        /// <summary>
        /// Resolves diagram content to its discovery counterpart before searching, so results
        /// always come from discovery content.
        /// </summary>
        private static IEnumerable<ISystemModelContent> GetDiscoveryDescendantsOfKind<TKind>(ISystemModelContent content) where TKind : Kind
        {
            var discoveryContent = DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(content);
            // A missing counterpart yields an empty set rather than an exception, so callers can
            // enumerate safely.
            if (discoveryContent is null)
            {
                return Array.Empty<ISystemModelContent>();
            }

            return discoveryContent.SelfAndDescendantContent.OfKind<TKind>();
        }

        /// <summary>
        /// Tests whether any card installed at a lower slot number overlaps the given slot.
        /// </summary>
        /// <param name="carrier">The carrier to query, in diagram or discovery format.</param>
        /// <param name="slotNumber">The slot number to check for lower slot usage.</param>
        /// <returns><see langword="true"/> if a lower card overlaps into the selected slot.</returns>
        public static bool PriorCardOverlapsSlot(ISystemModelContent carrier, int slotNumber)
        {
            // Only the single nearest lower card is tested, so a card further down that spans more
            // slots is not considered.
            if (TryGetPriorCard(carrier, slotNumber, out var priorCard))
            {
                // If either the slot or the metadata is missing, the card counts as not
                // overlapping, and control falls through to false.
                if (priorCard.TryGetValue(Symbols.SlotNumber, out var priorCardSlot)
                    && TryGetModuleMetadata(priorCard, out var priorCardSpan, out var priorCardConnectorOffset))
                {
                    // If the occupied slots of the prior card overlap the selected slot
                    return !(priorCardSlot - priorCardConnectorOffset + priorCardSpan - 1 < slotNumber);
                }
            }

            // If there is no prior card, there's nothing to overlap.
            return false;
        }

        /// <summary>
        /// Gets the closest lower-numbered card installed to the carrier, within range of the target card.
        /// Given a card that occupies a three-slot range that starts at N+0, and a prior card that occupies a two-slot range that starts at N-3,
        /// it is possible that the prior card will overlap the range of the card at N+0. You can query adjacency using the metadata reported
        /// by <see cref="ModuleMetadata.GetFrom"/>.
        /// </summary>
        /// <param name="carrierOrDevice">The selected carrier or device to query, in diagram or discovery format.</param>
        /// <param name="targetSlot">Consider only cards installed to a slot lower than this number.</param>
        /// <param name="card">On a match, the found card.</param>
        /// <returns><see langword="true"/> if a lower-numbered card was found.</returns>
        private static bool TryGetPriorCard(ISystemModelContent carrierOrDevice, int targetSlot, out ISystemModelContent? card)
            => (from c in GetCards(carrierOrDevice)
                let slot = c.TryGetValue(Symbols.SlotNumber, out var s) ? s : 0
                where slot < targetSlot
                orderby slot descending
                select c)
                .FirstOrDefault() is { } pickedCard
                ? (card = pickedCard) is not null
                : (card = default) is not null;

        /// <summary>
        /// Reports false when metadata is missing; unrooted content is passed as null rather than
        /// queried.
        /// </summary>
        private static bool TryGetModuleMetadata(ISystemModelContent content, out int span, out int connectorOffset)
        {
            // GetMetadata is called only on rooted content, so unrooted content always reaches the
            // null branch.
            var metadata = ModuleMetadata.GetFrom(content.IsRooted() ? content.GetMetadata() : null);
            if (metadata is null)
            {
                span = default;
                connectorOffset = default;
                return false;
            }

            span = metadata.ModuleSlotSpan;
            connectorOffset = metadata.ModuleConnectorOffset;
            return true;
        }
    }
}
