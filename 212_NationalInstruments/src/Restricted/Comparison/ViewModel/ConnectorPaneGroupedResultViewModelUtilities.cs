using System.Collections.Generic;
using NationalInstruments.Comparison;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
    // Written new (no part declares it): the overview splits a connector pane's group of changes (its terminals' and
    // pattern's changes, all owned by the one connector pane) into one group per change, so each is listed and
    // navigated on its own (OverviewCompareResultViewModel.InitializeWithCompareResult numbers them in turn).

    /// <summary>Splits the result group of a connector pane.</summary>
    internal static class ConnectorPaneGroupedResultViewModelUtilities
    {
        /// <summary>Gets one group for each change of a connector pane's group, owned as the group is.</summary>
        /// <param name="resultGroup">The connector pane's group.</param>
        /// <returns>The groups, in the order of the changes.</returns>
        internal static IEnumerable<ResultGroup> SplitResult(ResultGroup resultGroup)
        {
            foreach (var change in resultGroup.Changes)
            {
                yield return new ResultGroup(change)
                {
                    GroupSourceOwner = resultGroup.GroupSourceOwner,
                    GroupTargetOwner = resultGroup.GroupTargetOwner,
                    IsRootElementResult = resultGroup.IsRootElementResult,
                    IsDefinitionPropertyResult = resultGroup.IsDefinitionPropertyResult,
                    HasActualGroup = resultGroup.HasActualGroup
                };
            }
        }
    }
}
