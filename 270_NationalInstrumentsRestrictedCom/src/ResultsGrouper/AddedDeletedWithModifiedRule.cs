/*
 * Links each grouping result whose changes are all on one side to the smallest related group, then
 * links that group with the other related groups that sit under the same stacked or root diagram
 * on both sides. MarkGroupResult does this only when the marker is a GroupResultMarker; any other
 * marker leaves every result unmarked. Owners come from SeparateByStackedDiagramRule, using the
 * first non-null wrapper of a side, and two owners pair groups only when both exist and are equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ResultsGrouper
{
    /// <summary>
    /// Check whether AddedDeleted results and WithModified results are relative.
    /// </summary>
    public class AddedDeletedWithModifiedRule : ICompareResultGroupingRule<ResultGroup>
    {
        /// <summary>
        /// Mark result using given grouper.
        /// </summary>
        /// <param name="marker">The grouper used to mark result.</param>
        public void MarkGroupResult(GroupMarkerBase<ResultGroup> marker)
        {
            var resultMarker = marker as GroupResultMarker;
            if (resultMarker != null)
            {
                var results = marker.Results;
                foreach (var result in results)
                {
                    // A result counts as one-sided when every change lacks a source or every
                    // change lacks a target; All is also true on an empty Changes list, so a
                    // result with no changes takes this branch too.
                    if (result.Changes.All(a => a.Source == null) ||
                        result.Changes.All(a => a.Target == null))
                    {
                        // Added or deleted only have one side.
                        ResultGroup relatedGroup = null;
                        var relatedGroups = ConversionUtilities.CastToList<ResultGroup>(resultMarker.GetRelatedGroups(result));
                        foreach (var group in relatedGroups)
                        {
                            // Strict greater-than keeps the first group among equal sizes; for
                            // change counts 3, 2, 2 the first group of size 2 is chosen.
                            if (relatedGroup == null || relatedGroup.Changes.Count > group.Changes.Count)
                            {
                                // Pick up the shortest result as the Related group.
                                relatedGroup = group;
                            }
                        }

                        // The result is marked even when there is no related group, and null is
                        // then passed as the group.
                        marker.MarkResult(result, relatedGroup, true);
                        if (relatedGroup != null)
                        {
                            foreach (var tmpGroup in relatedGroups)
                            {
                                if (relatedGroup != tmpGroup)
                                {
                                    // Check if other diagram owners are same. 
                                    ElementWrapper owner1 = GetStackedOrRootDiagramOwner(relatedGroup.Changes.Select(a => a.Source));
                                    ElementWrapper owner2 = GetStackedOrRootDiagramOwner(tmpGroup.Changes.Select(a => a.Source));
                                    ElementWrapper owner3 = GetStackedOrRootDiagramOwner(relatedGroup.Changes.Select(a => a.Target));
                                    ElementWrapper owner4 = GetStackedOrRootDiagramOwner(tmpGroup.Changes.Select(a => a.Target));
                                    // Both the source-side and the target-side owners must match.
                                    // A side where either group has no non-null wrapper gives a
                                    // null owner, which blocks the mark.
                                    if (IsTwoOwnerNotConflict(owner1, owner2)
                                        && IsTwoOwnerNotConflict(owner3, owner4))
                                    {
                                        marker.MarkResult(relatedGroup, tmpGroup, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private bool IsTwoOwnerNotConflict(ElementWrapper owner1, ElementWrapper owner2)
        {
            // A missing owner never matches, so two null owners do not pair groups.
            if (owner1 == null || owner2 == null)
            {
                return false;
            }

            return owner1 == owner2;
        }

        private ElementWrapper GetStackedOrRootDiagramOwner(IEnumerable<ElementWrapper> elementWrappers)
        {
            // Null wrappers are skipped, and only the first remaining wrapper's owner is looked
            // up. If that owner is null, the result is null even when later wrappers have owners.
            return elementWrappers.Where(elementWrapper => elementWrapper != null)
                .Select(elementWrapper => SeparateByStackedDiagramRule.GetStackedOrRootDiagramOwner(elementWrapper)).FirstOrDefault();
        }
    }
}
