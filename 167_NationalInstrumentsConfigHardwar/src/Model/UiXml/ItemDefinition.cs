/*
 * Describes an item's UI layout as property groups plus top-level commands, and builds one
 * combined definition from several. CreateMerged buckets groups by ID, merges each bucket with a
 * non-empty ID through MergeGroups, passes groups without an ID through unchanged, and
 * concatenates all commands. MergeGroups takes the header fields from the heaviest group and
 * combines contents that share a prefixed ID through each content's own CreateMerged. Both sort
 * their results with Compare: by Order, then heavier first against the bag, then by the sequence
 * in which items were recorded. AllProperties flattens groups and tables into one property
 * sequence.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Config.Hardware.Model;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.Config.Constants;
using NationalInstruments.Config.Extensibility;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    public class ItemDefinition : DefinitionBase
    {
        public System.Collections.Generic.List<GroupDefinition> PropertyGroups { get; set; }        

        public System.Collections.Generic.List<CommandDefinition> TopLevelCommands { get; set; }
               

        /// <summary>
        /// Lazy iterator that walks PropertyGroups again on each enumeration, yielding direct
        /// properties and the properties inside tables in content order. Other content kinds are
        /// skipped.
        /// </summary>
        public IEnumerable<PropertyDefinition> AllProperties 
        {
            get
            {
                foreach(GroupDefinition g in PropertyGroups)
                {
                    foreach(ContentDefinition c in g.Contents)
                    {
                        if (c is PropertyDefinition)
                        {
                            yield return (PropertyDefinition)c;
                        }
                        else if (c is TableDefinition)
                        {
                            TableDefinition t = (TableDefinition)c;
                            foreach (PropertyDefinition p in t.Properties)
                            {
                                yield return p;
                            }
                        }
                    }
                }
            }
        }

        public static ItemDefinition CreateMerged(IEnumerable<ItemDefinition> itemsToMerge, PropertyBag bag)
        {
            ItemDefinition newDef = new ItemDefinition();
            newDef.PropertyGroups = new List<GroupDefinition>();
            newDef.TopLevelCommands = new List<CommandDefinition>();

            Dictionary<string, List<GroupDefinition>> allGroups = new Dictionary<string, List<GroupDefinition>>();
            foreach (ItemDefinition def in itemsToMerge)
            {
                foreach(var g in def.PropertyGroups)
                {
                    // Null IDs become the empty key, so they share one bucket with empty IDs, and
                    // that bucket is passed through unmerged below.
                    string key = g.ID ?? string.Empty;
                    if(!allGroups.ContainsKey(key))
                    {
                        allGroups[key] = new List<GroupDefinition>();
                    }    
                    allGroups[key].Add(g);
                }
                // Commands are appended from every definition in input order, with no removal of
                // duplicates.
                newDef.TopLevelCommands.AddRange(def.TopLevelCommands);
            }

            // Sequence numbers for the result groups, used as the last tie-break when sorting.
            Dictionary<GroupDefinition, int> originalOrder = new Dictionary<GroupDefinition, int>();
            int order = 0;
            foreach(var kvp in allGroups)
            {
                string id = kvp.Key; var groups = kvp.Value;
                if(string.IsNullOrEmpty(id))
                {
                    // Groups with no IDs can't be merged.
                    foreach(GroupDefinition g in groups)
                    {
                        // Each group without an ID keeps its own slot, so all of them survive as
                        // separate groups.
                        originalOrder[g] = order++;
                        newDef.PropertyGroups.Add(g);
                    }
                }
                else
                {
                    var merged = MergeGroups(groups, bag);
                    originalOrder[merged] = order++;
                    newDef.PropertyGroups.Add(merged);
                }
            }

            // Example: groups with Order 1 and 2 sort by Order alone. Two groups with Order 1 fall
            // back to weight, heavier first, and equal weights keep their recorded sequence.
            newDef.PropertyGroups.Sort((g1, g2) => Compare(g1, g2, bag, originalOrder));
                        
            return newDef;
        }

        /// <summary>
        /// Combines groups with the same ID into one new group. Input contents are added by
        /// reference, except where two of them share a PrefixedID and are replaced by their merge.
        /// </summary>
        private static GroupDefinition MergeGroups(ICollection<GroupDefinition> groupsToMerge, PropertyBag bag)
        {
            GroupDefinition toReturn = new GroupDefinition() {
                Weight = int.MinValue, // overriden by merged groups
                Order = int.MaxValue, // overriden by merged groups
                Contents = new List<ContentDefinition>(),
                Commands = new List<CommandDefinition>()
            };

            Dictionary<string, ContentDefinition> contentByID = new Dictionary<string, ContentDefinition>();
            Dictionary<ContentDefinition, int> contentOrder = new Dictionary<ContentDefinition, int>();
            Dictionary<CommandDefinition, int> commandOrder = new Dictionary<CommandDefinition, int>();
            int contentOrderNumber = 0; int commandOrderNumber = 0;

            foreach (GroupDefinition group in groupsToMerge)
            {
                // Only a strictly heavier group replaces the header fields, so among equal weights
                // the earliest group wins. If no group compares heavier, the result keeps the
                // placeholder Order and has no SysExpert or Caption.
                if(group.CompareWeightTo(toReturn, bag) > 0)
                {
                    toReturn.Weight = group.Weight;
                    toReturn.Order = group.Order;
                    toReturn.SysExpert = group.SysExpert;
                    toReturn.Caption = group.Caption;
                }

                // Merge contents
                foreach (ContentDefinition content in group.Contents)
                {
                    // Every input content gets a sequence number, including contents later folded
                    // into a merge, so that a merged result can take one over.
                    contentOrder[content] = contentOrderNumber++;

                    string id = content.PrefixedID;
                    ContentDefinition other;

                    // Content without an ID is kept as it is and is never merged.
                    if(string.IsNullOrEmpty(id))
                    {
                        toReturn.Contents.Add(content);
                    } 
                    else if(contentByID.TryGetValue(id, out other))
                    {
                        // Merging is pairwise and cumulative: a third content with the same ID
                        // merges into the result of the earlier merge.
                        ContentDefinition merged = other.CreateMerged(content, bag);
                        contentByID[id] = merged;

                        // The merged content takes the sequence number of the heavier side, or
                        // keeps the earlier one's on a tie. Example: entries numbered 0 and 3
                        // where the later one is heavier give the merge number 3.
                        if(content.CompareWeightTo(other, bag) > 0)
                        {
                            contentOrder[merged] = contentOrder[content]; 
                        }
                        else
                        {
                            contentOrder[merged] = contentOrder[other];
                        }
                    }
                    else
                    {
                        contentByID[id] = content;
                    }
                }

                // Gather commands
                foreach (CommandDefinition command in group.Commands)
                {
                    commandOrder[command] = commandOrderNumber++;
                    toReturn.Commands.Add(command);
                }
            }

            // Contents with an ID are added after those without one, but the sort below places
            // them by Order, weight and sequence number.
            toReturn.Contents.AddRange(contentByID.Values);

            toReturn.Contents.Sort((p1, p2) => Compare(p1, p2, bag, contentOrder));
            // Commands are never merged, so duplicates across groups all remain.
            toReturn.Commands.Sort((c1, c2) => Compare(c1, c2, bag, commandOrder));
            
            return toReturn;
        }

        /// <summary>
        /// Sorts by ascending Order, then by negated weight so heavier items come first, then by
        /// recorded sequence. The originalOrder lookups need both items to have been recorded,
        /// which holds for every list sorted in this class.
        /// </summary>
        static int Compare<D>(D d1, D d2, PropertyBag bag, Dictionary<D, int> originalOrder) where D : DefinitionBase
        {
            int ret = d1.Order - d2.Order;

            if(ret == 0)
            {
                ret = -d1.CompareWeightTo(d2, bag);

                if(ret == 0)
                {
                    ret = originalOrder[d1] - originalOrder[d2];
                }
            }

            return ret;
        }
    }
}
