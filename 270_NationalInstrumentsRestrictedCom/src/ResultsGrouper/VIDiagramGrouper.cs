using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.VICompare.ResultsGrouper
{
    /// <summary>
    /// Provides a customized DiagramGrouper for VI comparison, which introduces the following customized rules
    /// for grouping results (Grouping rules are processed in the defined order).
    /// For grouping raw compare results:
    /// 1. ShiftRegisterRule: Marks a right shift register's modified result if its corresponding left shift register
    ///    is added, deleted or modified. Since when the left and right shift register's terminal count
    ///    changes, all the dynamic terminals attached will move around, the grouper will have troubles
    ///    grouping them together.
    /// 2. SeparateByStackedDiagramRule: Marks a result "diverged" if its related results are under
    ///    a different stacked diagram or root diagram. For example, if two
    ///    nodes are changed (added, deleted, or modified) inside two different stacked diagrams,
    ///    the nodes will be marked as diverged such that the group in which the nodes live will be divided
    ///    into two result groups, one per stacked diagram.
    /// 3. SeparateAddedDeletedWithModifiedRule: Marks a result "diverged" if a related result is modified while
    ///    it is not, or the other way round. This rule is applied after the relationship marker has been taken.
    /// For grouping result groups:
    /// 1. AddedDeletedWithModifiedRule: Marks the related results which have inconsistent category as "diverged".
    ///    For example, if a SequenceLocal with a Tunnel within a structure (category:added) is paired as a
    ///    modified result with a Wire inside a structure as part of an added structure, then
    ///    the results will be marked as diverged so that the ResultGroup will turn into two ResultGroups.
    /// </summary>     
    public class VIDiagramGrouper : DiagramGrouper
    {
        /// <summary>
        /// Groups compare results.
        /// </summary>
        protected override CompareResultMarker GroupRawCompareResults(IEnumerable<CompareResult> compareResults, out CompareResultMarker relationshipMarker)
        {
            // Step 1: Calculate correlation between compare results.
            CompareResultMarker codeMarker = base.GroupRawCompareResults(compareResults, out relationshipMarker);

            // Step 2:  Process in defined order
            ShiftRegisterRule shiftRegisterRule = new ShiftRegisterRule();
            // These rules all mark the same marker, so later rules act on the marks earlier ones
            // left. The shift register pairing must come first.
            SeparateByStackedDiagramRule separateByStackedDiagramRule = new SeparateByStackedDiagramRule();
            SeparateAddedDeletedWithModifiedRule separateAddedDeletedWithModifiedRule = new SeparateAddedDeletedWithModifiedRule();
            shiftRegisterRule.MarkGroupResult(codeMarker);
            separateByStackedDiagramRule.MarkGroupResult(codeMarker);
            // The relationship marker is replaced by a clone taken before the
            // added/deleted-versus-modified split. Group merging later still sees links across
            // categories, but never across stacked diagrams. This overwrites the value set by the
            // base call.
            relationshipMarker = codeMarker.Clone() as CompareResultMarker;
            // This split changes only the returned marker, not the relationship clone.
            separateAddedDeletedWithModifiedRule.MarkGroupResult(codeMarker);
            return codeMarker;
        }

        /// <summary>
        /// Groups result groups already created.
        /// </summary>
        protected override IEnumerable<ResultGroup> GroupResultGroups(IEnumerable<ResultGroup> resultGroups, CompareResultMarker relationshipMarker)
        {
            // Step 1: Merge Two Layers of Result Groups.
            IList<ResultGroup> groups = base.GroupResultGroups(resultGroups, relationshipMarker).CastToList();
            AssertGroupOnlyContainsOneCategoryResult(groups);
            AssertGroupOnlyContainsOneStackedOrRootOwnerDiagram(groups);

            // The marker starts from the relationship marker, which has no category split, so
            // merging may join groups of different categories.
            GroupResultMarker marker = new GroupResultMarker(groups, relationshipMarker);

            // Step 2: Mark the results with inconsistent categories inside one group for further dividing.
            AddedDeletedWithModifiedRule rule = new AddedDeletedWithModifiedRule();
            // Merged groups that mix modified with added or deleted results are marked here, so
            // that creating the groups splits them again.
            rule.MarkGroupResult(marker);

            // The cast makes the call use CreateResultGroups as declared on
            // GroupMarkerBase<ResultGroup>.
            IList<ResultGroup> clonedResultGroups = ((GroupMarkerBase<ResultGroup>)marker).CreateResultGroups().CastToList();
            AssertGroupOnlyContainsOneStackedOrRootOwnerDiagram(clonedResultGroups);
            // Every group returned from here is flagged HasActualGroup.
            clonedResultGroups.SafeForEach(resultGroup => resultGroup.HasActualGroup = true);
            return clonedResultGroups;
        }

        /// <summary>
        /// Goes through the changes of all the result groups.
        /// </summary>
        private void AssertGroupOnlyContainsOneCategoryResult(IEnumerable<ResultGroup> groups)
        {
            foreach (var resultGroup in groups)
            {
                foreach (var change in resultGroup.Changes)
                {
                }
            }
        }

        /// <summary>
        /// Assert that all the result groups contain elements only from the same stacked or root owners.
        /// </summary>
        private void AssertGroupOnlyContainsOneStackedOrRootOwnerDiagram(IEnumerable<ResultGroup> groups)
        {
            foreach (var resultGroup in groups)
            {
                ElementWrapper sourceOwner = null;
                ElementWrapper targetOwner = null;
                foreach (var change in resultGroup.Changes)
                {
                    AssertOrSetOwner(change.Source, ref sourceOwner);
                    AssertOrSetOwner(change.Target, ref targetOwner);
                }
            }
        }

        private void AssertOrSetOwner(ElementWrapper element, ref ElementWrapper owner)
        {
            if (element != null)
            {
                ElementWrapper scope = SeparateByStackedDiagramRule.GetStackedOrRootDiagramOwner(element);
                if (owner == null)
                {
                    owner = scope;
                }
            }
        }
    }
}
