using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Class representing all of the critical data needed out of the UIXML to construct the view.
    /// This includes both the view information, but also rule information because we need to pre-calculate
    /// lots of rules about what to hide and what to show by examining values on the device.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", 
        "CA1506:AvoidExcessiveClassCoupling", Justification = "Simple data container class")]
    public class ItemDefinition : DefinitionBase
    {
        /// <summary>
        /// Gets the rules that govern how UI items should either become visible or be 
        /// modified.
        /// </summary>
        public List<Rule> Rules { get; internal set; }

        /// <summary>
        /// Gets the delayed rules tags that should be added after initial
        /// rule processing but before the rest of the configuration is
        /// processed.
        /// </summary>
        public List<AttributeTag> DelayedRulesTags { get; internal set; }

        /// <summary>
        /// Gets or sets the property groups.
        /// </summary>
        public List<GroupDefinition> PropertyGroups { get; set; }

        /// <summary>
        /// Gets or sets the top level commands.
        /// </summary>
        public List<CommandDefinition> TopLevelCommands { get; set; }

        /// <summary>
        /// Gets all property definitions for all groups.
        /// </summary>
        public IEnumerable<PropertyDefinition> AllProperties
        {
            get
            {
                // Properties are yielded in group order. Table properties are flattened into the
                // same stream, and other content such as separators is skipped.
                foreach (var group in PropertyGroups)
                {
                    foreach (var content in group.Contents)
                    {
                        if (content is PropertyDefinition)
                        {
                            yield return (PropertyDefinition)content;
                        }
                        else if (content is TableDefinition)
                        {
                            var table = (TableDefinition)content;
                            foreach (var prop in table.Properties)
                            {
                                yield return prop;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges the item in order using item equality.
        /// </summary>
        /// <param name="itemsToMerge">The items to merge.</param>
        /// <param name="bag">The bag.</param>
        /// <returns></returns>
        public static ItemDefinition CreateMerged(IEnumerable<ItemDefinition> itemsToMerge, PropertyBag bag)
        {
            // Every list on the merged item starts empty, so callers can enumerate them even when
            // there is nothing to merge.
            var mergedItem = new ItemDefinition();
            mergedItem.Rules = new List<Rule>();
            mergedItem.DelayedRulesTags = new List<AttributeTag>();
            mergedItem.PropertyGroups = new List<GroupDefinition>();
            mergedItem.TopLevelCommands = new List<CommandDefinition>();

            var groupsByID = new Dictionary<string, List<GroupDefinition>>();
            var commandsByID = new Dictionary<string, CommandDefinition>();
            var originalCommandOrder = new Dictionary<CommandDefinition, int>();
            int commandOrder = 0;
            foreach (var item in itemsToMerge)
            {
                foreach (var group in item.PropertyGroups)
                {
                    // Groups are collected by ID across all items so that groups with the same ID
                    // can be merged afterwards.
                    var groupID = group.ID ?? string.Empty;
                    if (!groupsByID.ContainsKey(groupID)) { groupsByID[groupID] = new List<GroupDefinition>(); }
                    groupsByID[groupID].Add(group);
                }
                foreach (var command in item.TopLevelCommands)
                {
                    // Order across all items, used only as the last tie-break when sorting.
                    originalCommandOrder[command] = commandOrder++;

                    var id = command.ID;
                    if (string.IsNullOrEmpty(id))
                    {
                        // Commands without an ID cannot match others and are always kept.
                        mergedItem.TopLevelCommands.Add(command);
                    }
                    else
                    {
                        CommandDefinition prevCommand;
                        // For duplicate IDs the heavier command replaces the kept one. On an equal
                        // weight the first one seen stays.
                        if (!commandsByID.TryGetValue(id, out prevCommand) ||
                            command.CompareWeightTo(prevCommand, bag) > 0)
                        {
                            commandsByID[id] = command;
                        }
                    }
                }

                // Rules and delayed tags are not merged: they are concatenated from every item in
                // input order.
                mergedItem.Rules.AddRange(item.Rules);
                mergedItem.DelayedRulesTags.AddRange(item.DelayedRulesTags);
            }

            var originalGroupOrder = new Dictionary<GroupDefinition, int>();
            //Merge Overlapping groups and add the uncommon ones to the merged item
            {
                int groupOrder = 0;
                foreach (var kvp in groupsByID)
                {
                    var id = kvp.Key;
                    var groups = kvp.Value;
                    // Groups without an ID are kept apart and never merged.
                    if (string.IsNullOrEmpty(id))
                    {
                        foreach (var group in groups)
                        {
                            originalGroupOrder[group] = groupOrder++;
                            mergedItem.PropertyGroups.Add(group);
                        }
                    }
                    else
                    {
                        var mergedGroup = MergeGroups(id, groups, bag);
                        originalGroupOrder[mergedGroup] = groupOrder++;
                        mergedItem.PropertyGroups.Add(mergedGroup);
                    }
                }

                //Add the merged commands
                mergedItem.TopLevelCommands.AddRange(commandsByID.Values);
                // Dictionary order is not meaningful, so these sorts fix the final order.
                mergedItem.TopLevelCommands.Sort(
                    (c1, c2) => Compare(c1, c2, bag, originalCommandOrder));

                //Sort the groups appropriatly
                mergedItem.PropertyGroups.Sort(
                    (g1, g2) => Compare(g1, g2, bag, originalGroupOrder));

                return mergedItem;
            }
        }

        /// <summary>
        /// Merges the groups.
        /// </summary>
        /// <param name="commonID">The common ID.</param>
        /// <param name="groupsToMerge">The groups to merge.</param>
        /// <param name="bag">The bag.</param>
        /// <returns></returns>
        private static GroupDefinition MergeGroups(string commonID, ICollection<GroupDefinition> groupsToMerge,
                                                      PropertyBag bag)
        {
            // The low starting weight lets the first group always win the caption, order and
            // expert.
            var mergedParent = new GroupDefinition()
            {
                ID = commonID,
                Weight = int.MinValue,
                Order = int.MaxValue,
                Contents = new List<ContentDefinition>(),
                Commands = new List<CommandDefinition>(),
                Messages = new List<MessageDefinition>()
            };
            var propsByID = new Dictionary<string, ContentDefinition>();
            var commandsByID = new Dictionary<string, CommandDefinition>();
            var contentOrder = new Dictionary<ContentDefinition, int>();
            var commandOrder = new Dictionary<CommandDefinition, int>();
            var messageOrder = new Dictionary<MessageDefinition, int>();
            int currContentOrder = 0;
            int currCommandOrder = 0;
            int currMessageOrder = 0;
            foreach (var group in groupsToMerge)
            {
                // A strictly heavier group takes over the caption, order and expert, so on an
                // equal weight the first group seen keeps them.
                if (group.CompareWeightTo(mergedParent, bag) > 0)
                {
                    //This group is more weighty, make sure the merged one doesn't honor any of the
                    //old expert's definitions for the parent group's caption, etc
                    mergedParent.Weight = group.Weight;
                    mergedParent.Order = group.Order;
                    mergedParent.SysExpert = group.SysExpert;
                    mergedParent.Caption = group.Caption;
                }

                foreach (var prop in group.Contents)
                {
                    // The counter runs across all groups being merged, so the positions stay
                    // unique for the tie-break sort.
                    contentOrder[prop] = currContentOrder++;

                    var id = prop.PrefixedID;
                    if (string.IsNullOrEmpty(id))
                    {
                        //Add any properties without an ID directly to the merged item
                        mergedParent.Contents.Add(prop);
                    }
                    else 
                    {
                        ContentDefinition prevContent;
                        if (propsByID.TryGetValue(id, out prevContent))
                        {
                            // A merged content takes the position of the heavier side, and the
                            // earlier content keeps its position on equal weight.
                            ContentDefinition mergedContent = prevContent.CreateMerged(prop, bag);
                            propsByID[id] = mergedContent;
                            if (prop.CompareWeightTo(prevContent, bag) > 0)
                            {
                                contentOrder[mergedContent] = contentOrder[prop];
                            }
                            else
                            {
                                contentOrder[mergedContent] = contentOrder[prevContent];
                            }
                        }
                        else
                        {
                            //Otherwise we don't have a merged version yet
                            propsByID[id] = prop;
                        }
                    }
                }
                foreach (var command in group.Commands)
                {
                    commandOrder[command] = currCommandOrder++;
                    var id = command.ID;
                    if (string.IsNullOrEmpty(command.ID))
                    {
                        //Add any commands without an ID directly to the merged item
                        mergedParent.Commands.Add(command);
                    }
                    else
                    {
                        CommandDefinition prevCommand;
                        if (!commandsByID.TryGetValue(id, out prevCommand) ||
                            command.CompareWeightTo(prevCommand, bag) > 0)
                        {
                            commandsByID[id] = command;
                        }
                    }
                }
                foreach (var message in group.Messages)
                {
                    messageOrder[message] = currMessageOrder++;
                    // Messages are never merged by ID. Every message from every group is kept.
                    mergedParent.Messages.Add(message);
                }
            }

            mergedParent.Contents.AddRange(propsByID.Values);
            mergedParent.Commands.AddRange(commandsByID.Values);
            //We can't just sort twice, the semantics of sort will guarantee that BOTH sorting
            //criteria will not be effectual
            mergedParent.Contents.Sort(
                (p1, p2) => Compare(p1, p2, bag, contentOrder));
            // A single sort with a combined comparer keeps order, weight and position all in
            // effect, which two separate sorts would not.
            mergedParent.Commands.Sort(
                (c1, c2) => Compare(c1, c2, bag, commandOrder));
            mergedParent.Messages.Sort(
                (m1, m2) => Compare(m1, m2, bag, messageOrder));

            return mergedParent;
        }

        /// <summary>
        /// Compares the against ID.
        /// </summary>
        /// <param name="c1">The c1.</param>
        /// <param name="c2">The c2.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        private static int CompareAgainstID(CommandDefinition c1, CommandDefinition c2, string id)
        {
            // The ID match is exact and case-sensitive, unlike CommandIDMatches.
            if (c1.ID == id)
            {
                return -1;
            }
            else if (c2.ID == id)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Compares the specified d1.
        /// </summary>
        /// <typeparam name="D">The type of the D.</typeparam>
        /// <param name="d1">The d1.</param>
        /// <param name="d2">The d2.</param>
        /// <param name="bag">The bag.</param>
        /// <param name="originalOrder">The original order.</param>
        /// <returns></returns>
        private static int Compare<D>(D d1, D d2, PropertyBag bag, Dictionary<D, int> originalOrder)
            where D : DefinitionBase
        {
            if (ReferenceEquals(d1, d2))
            {
                return 0;
            }

            var c1 = d1 as CommandDefinition;
            var c2 = d2 as CommandDefinition;
            var diff = 0;

            if (c1 != null && c2 != null)
            {
                // Between two commands, "reset" always sorts first and "selftest" next, ahead of
                // any Order value.
                diff = CompareAgainstID(c1, c2, "reset");
                if (diff != 0) { return diff; }
                diff = CompareAgainstID(c1, c2, "selftest");
                if (diff != 0) { return diff; }
            }

            // Lower Order sorts first, and a subtraction like this can overflow for extreme Order
            // values.
            diff = d1.Order - d2.Order;
            if (diff == 0)
            {
                // Negated so that heavier definitions sort earlier.
                diff = -d1.CompareWeightTo(d2, bag);
                if (diff == 0)
                {
                    // Every definition being sorted must have an entry in originalOrder, or the
                    // lookup throws.
                    diff = originalOrder[d1] - originalOrder[d2];
                }
            }

            return diff;
        }
    }
}
