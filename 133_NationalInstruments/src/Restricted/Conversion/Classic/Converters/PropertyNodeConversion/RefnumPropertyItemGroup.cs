/*
 * A property item group that decides for itself whether a further item may join it, using the
 * refnum property source info it was built with. Three factory methods set its starting shape:
 * unfiltered, filtered with a sub-items terminal taken from the classic node, or filtered without
 * one. TryAddPropertyItemToGroup either adds the item and returns true, or leaves the group
 * unchanged and returns false so the grouper starts a new group.
 */
using NationalInstruments.Conversion.Classic.Heap;
using System.Linq;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.PropertyNodeConversion
{
    internal class RefnumPropertyItemGroup : PropertyItemGroup
    {
        private readonly RefnumPropertySourceInfo _propertySourceInfo;

        public static RefnumPropertyItemGroup CreateSimpleGroup(RefnumPropertySourceInfo propertySourceInfo, Terminal referenceInTerminal)
        {
            return new RefnumPropertyItemGroup(propertySourceInfo: propertySourceInfo,
                                               filterId: null,
                                               referenceInTerminal: referenceInTerminal,
                                               showSubItemsTerminal: false,
                                               subItemsTerminal: null);
        }

        public static RefnumPropertyItemGroup CreateFilteredGroupWithoutOriginalSubItemsTerminal(RefnumPropertySourceInfo propertySourceInfo, string filterId,
                                                                                                 Terminal referenceInTerminal, bool showSubItemsTerminal)
        {
            return new RefnumPropertyItemGroup(propertySourceInfo: propertySourceInfo,
                                               filterId: filterId,
                                               referenceInTerminal: referenceInTerminal, 
                                               showSubItemsTerminal: showSubItemsTerminal, 
                                               subItemsTerminal: null);
        }

        public static RefnumPropertyItemGroup CreateFilteredGroupWithSubItemsTerminal(RefnumPropertySourceInfo propertySourceInfo, string filterId,
                                                                                      Terminal referenceInTerminal, Terminal subItemsTerminal)
        {
            return new RefnumPropertyItemGroup(propertySourceInfo: propertySourceInfo,
                                               filterId: filterId,
                                               referenceInTerminal: referenceInTerminal,
                                               showSubItemsTerminal: true, 
                                               subItemsTerminal: subItemsTerminal);
        }

        private RefnumPropertyItemGroup(RefnumPropertySourceInfo propertySourceInfo, string filterId, Terminal referenceInTerminal, bool showSubItemsTerminal,
                                        Terminal subItemsTerminal)
            : base(filterId, referenceInTerminal, showSubItemsTerminal, subItemsTerminal)
        {
            _propertySourceInfo = propertySourceInfo;
        }

        /// <summary>
        /// The rules are checked in order. Reference-in items never join, and sub-items items join
        /// only an empty group. Inlining items never join. Any other item joins when its filter is
        /// compatible. The first non-null filter that is accepted fixes FilterId.
        /// </summary>
        public bool TryAddPropertyItemToGroup(PropNode propertyNode, int index)
        {
            PropItemInfo propertyPathInfo = propertyNode.GetPropertyPathInfo(index);

            if (_propertySourceInfo.MapsToReferenceInTerminal(propertyPathInfo))
            {
                // Reference In terminals are always in their own group, and therefore can't be added to any group.
                return false;
            }

            if (_propertySourceInfo.MapsToSubItemsTerminal(propertyPathInfo))
            {
                string filterName = _propertySourceInfo.GetFilterName(propertyPathInfo);

                bool filtersAreCompatible = FilterIsCompatible(filterName);
                bool noOriginalPropertyItemsMapped = !OriginalPropertyItemIndices.Any();
                bool noSubItemsTerminalMapped = (SubItemsTerminal == null);

                // A sub-items terminal can open a group's contents but cannot follow item
                // terminals. Example: a group opened by a reference-in item has no items and no
                // sub-items terminal, so a following sub-items item joins it and sets its
                // FilterId.
                if (filtersAreCompatible && noOriginalPropertyItemsMapped && noSubItemsTerminalMapped)
                {
                    SubItemsTerminal = propertyNode.GetTerminalForPropertyItem(index);
                    // An existing filter is kept; only an unfiltered group adopts this name.
                    FilterId = FilterId ?? filterName;
                    return true;
                }

                return false;
            }

            // Items that map to an inlining VI always start their own group.
            if (_propertySourceInfo.MapsToInliningVI(propertyPathInfo))
            {
                return false;
            }

            string filter = _propertySourceInfo.GetFilterName(propertyPathInfo);
            if (FilterIsCompatible(filter))
            {
                AddPropertyItemIndex(index);
                FilterId = FilterId ?? filter;
                return true;
            }
            return false;
        }

        private bool FilterIsCompatible(string filterName)
        {
            // A null on either side matches anything. Example: a group with filter F accepts items
            // whose filter is F or null and rejects filter G.
            return (FilterId == null) || (filterName == null) || (FilterId == filterName);
        }
    }
}
