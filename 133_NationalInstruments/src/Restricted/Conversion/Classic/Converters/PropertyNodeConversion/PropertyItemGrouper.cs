/*
 * Splits a classic property node's items into groups, and each group is later converted to one new
 * property node. The simple grouper puts items 0 to NumberOfPropertyItems - 1 into one group. The
 * refnum grouper walks the items in order and keeps adding them to the current group until an item
 * cannot join it or the group maps to an inlining VI. At that point it finishes the current group
 * by fixing up its sub-items settings and opens a new one.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.SourceMapping;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.PropertyNodeConversion
{
    abstract class PropertyItemGrouper
    {
        internal abstract IEnumerable<PropertyItemGroup> ComputePropertyItemGroups(PropNode propertyNode, IMessageLog errorLog);
    }

    class SimplePropertyItemGrouper : PropertyItemGrouper
    {
        internal override IEnumerable<PropertyItemGroup> ComputePropertyItemGroups(PropNode propertyNode, IMessageLog errorLog)
        {
            var simpleGroup = new PropertyItemGroup(propertyNode.ReferenceInTerminal);
            // With zero items the range is empty, and the single group holds no indices.
            simpleGroup.AddPropertyItemIndices(Enumerable.Range(0, propertyNode.NumberOfPropertyItems));
            return simpleGroup.ToEnumerable();
        }
    }

    class RefnumPropertyNodeGrouper : PropertyItemGrouper
    {
        private readonly RefnumPropertySourceInfo _propertySourceInfo;
        private List<RefnumPropertyItemGroup> _groupsCreated;

        public RefnumPropertyNodeGrouper(IEnumerable<RefnumTypeSource> typeSources, NationalInstruments.Core.CoreEventLog log)
        {
            _propertySourceInfo = new RefnumPropertySourceInfo(typeSources, log);
        }

        internal override IEnumerable<PropertyItemGroup> ComputePropertyItemGroups(PropNode propertyNode, IMessageLog errorLog)
        {
            // Reset on each call, so one grouper can process several nodes; both helper methods
            // below read this list.
            _groupsCreated = new List<RefnumPropertyItemGroup>();

            RefnumPropertyItemGroup currentGroup = null;
            for (int i = 0; i < propertyNode.NumberOfPropertyItems; i++)
            {
                // An inlining group is closed after its first item. Example: items A and B with
                // the same filter, then C mapping to an inlining VI, then D, give the groups
                // [A,B], [C] and [D].
                if (currentGroup == null ||
                    currentGroup.MapsToInliningVI ||
                    !currentGroup.TryAddPropertyItemToGroup(propertyNode, i))
                {
                    currentGroup = StartNewGroupFromPropertyItem(propertyNode, i, errorLog);
                }
            }
            // Finishes the last group, which no later StartNewGroupFromPropertyItem call would
            // reach.
            FinishPropertyGroup();
            return _groupsCreated;
        }

        private RefnumPropertyItemGroup StartNewGroupFromPropertyItem(PropNode propertyNode, Int32 index, IMessageLog errorLog)
        {
            FinishPropertyGroup();

            PropItemInfo propertyPathInfo = propertyNode.GetPropertyPathInfo(index);
            RefnumPropertyItemGroup newGroup;
            // A reference-in item opens an unfiltered group whose reference-in terminal is that
            // item's own terminal, not the node's.
            if (_propertySourceInfo.MapsToReferenceInTerminal(propertyPathInfo))
            {
                newGroup = RefnumPropertyItemGroup.CreateSimpleGroup(_propertySourceInfo, propertyNode.GetTerminalForPropertyItem(index));
            }
            else
            {
                string filter = _propertySourceInfo.GetFilterName(propertyPathInfo);

                // A sub-items item supplies the group's sub-items terminal and adds no item index.
                if (_propertySourceInfo.MapsToSubItemsTerminal(propertyPathInfo))
                {
                    Terminal subItemsTerminal = propertyNode.GetTerminalForPropertyItem(index);
                    newGroup = RefnumPropertyItemGroup.CreateFilteredGroupWithSubItemsTerminal(_propertySourceInfo, filter, 
                                                                                               propertyNode.ReferenceInTerminal,
                                                                                               subItemsTerminal);
                }
                else
                {
                    newGroup = RefnumPropertyItemGroup.CreateFilteredGroupWithoutOriginalSubItemsTerminal(_propertySourceInfo, filter, 
                                                                                                          propertyNode.ReferenceInTerminal,
                                                                                                          showSubItemsTerminal: _propertySourceInfo.HasSubItemsProperty(filter));
                    newGroup.AddPropertyItemIndex(index);
                }

                // This is checked only while the list is still empty, before the new group is
                // added, so at most one message is logged per call.
                if (!_groupsCreated.Any() && _propertySourceInfo.HasOldInstanceProperty())
                {
                    errorLog.LogMessage(ConversionMessageFactory.PropertyNodeInstanceNotWired());
                }
            }
            newGroup.MapsToInliningVI = _propertySourceInfo.MapsToInliningVI(propertyPathInfo);
            _groupsCreated.Add(newGroup);
            return newGroup;
        }

        private void FinishPropertyGroup()
        {
            if (_groupsCreated.Any())
            {
                RefnumPropertyItemGroup lastGroup = _groupsCreated.Last();
                string filterId = lastGroup.FilterId;
                // When the filter has a sub-items property, the terminal is shown. A group without
                // its own sub-items terminal reuses the one from the latest earlier group with the
                // same filter, or keeps null.
                if (_propertySourceInfo.HasSubItemsProperty(filterId))
                {
                    lastGroup.ShowSubItemsTerminal = true;
                    lastGroup.SubItemsTerminal = lastGroup.SubItemsTerminal ?? FindPreviousTerminalMappedToSubItems(filterId);
                }
            }
        }

        private Terminal FindPreviousTerminalMappedToSubItems(string filterName)
        {
            // Take skips the last entry, which is the group being finished.
            var previousGroupInSameFilter = _groupsCreated.Take(_groupsCreated.Count - 1)
                                                          .LastOrDefault(group => group.FilterId == filterName);
            return (previousGroupInSameFilter == null) ? null : previousGroupInSameFilter.SubItemsTerminal;
        }
    }
}
