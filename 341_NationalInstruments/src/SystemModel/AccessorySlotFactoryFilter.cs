/*
 * Decides whether an accessory slot refuses a catalog item. A slot whose tags are missing or empty
 * refuses nothing, while a tagged slot refuses children that have no accessory metadata or share
 * no tag with it. Parents that are not slots only trigger an assertion and are accepted.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// A process factory filter that filters those accessories that cannot be adopted into a given accessory slot.
    /// </summary>
    public sealed class AccessorySlotFactoryFilter : IProcessFactoryFilter
    {
        /// <inheritdoc cref="IProcessFactoryFilter.ShouldNotAdopt"/>
        public bool ShouldNotAdopt(IProcess parentProcess, XName childCatalogItemName, CatalogMetadata childMetadata)
        {
            if (parentProcess.IsKind<AccessorySlotKind>())
            {
                if (parentProcess.TryGetValue(Symbols.AccessoryTags, out System.Collections.Generic.IEnumerable<string> slotAccessoryTags))
                {
                    if (slotAccessoryTags.IsEmpty())
                    {
                        return false;
                    }

                    AccessoryMetadata accessoryMetadata = AccessoryMetadata.GetFrom(childMetadata);
                    // Example: slot tags {A, B} and child tags {B} intersect, so the child is
                    // adopted; child tags {C} do not, so it is refused.
                    return accessoryMetadata == null || slotAccessoryTags.Intersect(accessoryMetadata.AccessoryTags).IsEmpty();
                }
            }
            else
            {
                Log.Assert(1674875141, false, "AccessorSlotFactoryFilter is used for non AccessorySlot kind");
            }

            return false;
        }
    }
}
