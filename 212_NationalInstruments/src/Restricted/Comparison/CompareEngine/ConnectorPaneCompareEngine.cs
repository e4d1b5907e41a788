using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Restricted;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    /// <summary>
    /// ConnectorPaneCompareEngine provides helpers to compare connector panes for diff.
    /// </summary>
    public static class ConnectorPaneCompareEngine
    {
        /// <summary>
        /// Build wrappers for the connector pane of a definition.
        /// </summary>
        /// <param name="definitionContent">Source definition.</param>
        /// <param name="builder">Builder.</param>
        /// <param name="terminalBindingItems">Wrappers map from icon.</param>
        /// <returns>Wrapper map of connector panes.</returns>
        public static IDictionary<Content, ContentWrapper> BuildWrappers(Definition definitionContent,
            WrapperHierarchyBuilder builder,
            IDictionary<Content, ElementWrapper> terminalBindingItems)
        {
            // The lock manager is released once the wrappers are built and terminals linked.
            using (var lockManager = new SourceModelHierarchyLockingManager())
            {
                var connectorPaneWrappers = builder.Build(definitionContent.GetElements<NationalInstruments.SourceModel.ConnectorPane>(lockManager));
                // ConnectorPaneWrapper instances are treated as leaves while the hierarchy is
                // finished.
                WrapperHierarchyBuilder.FinishBuildingWrapperHierarchy(connectorPaneWrappers, IsLeafNode);
                // Requires at least one connector pane. Every follower of the first pane's wrapper
                // must be a ConnectorPaneTerminalWrapper, or the cast throws.
                foreach (var andRowWrapper in connectorPaneWrappers.First().Value.Followers)
                {
                    ElementWrapper relatedElement = null;
                    var terminalWrapper = (ConnectorPaneTerminalWrapper)andRowWrapper;
                    var parameter = terminalWrapper.SpecificConnectorPaneTerminal.Parameter;
                    if (parameter != null)
                    {
                        if (parameter.Element is Content content)
                        {
                            terminalBindingItems.TryGetValue(content, out relatedElement);
                        }
                    }
                    // Assigned even when null, so a terminal with no parameter, or one missing
                    // from the icon map, ends with no related element.
                    terminalWrapper.RelatedElement = relatedElement;
                }
                return connectorPaneWrappers;
            }
        }

        /// <summary>
        /// Compare Connector Panes.
        /// </summary>
        /// <param name="connectorPaneMatchResult">The match result for this connector pane.</param>
        /// <param name="sourceDictionary">The wrapper list for source connector pane.</param>
        /// <param name="targetDictionary">The wrapper list for target connector pane.</param>
        /// <returns>
        /// The compare result that contains the list of terminal compare results under connector pane compare
        /// result.
        /// </returns>
        /// <param name="iconCompareResult">The compare result for the icon.</param>
        public static CompareResult CompareConnectorPane(IMatchResultSet connectorPaneMatchResult,
            IDictionary<Content, ContentWrapper> sourceDictionary,
            IDictionary<Content, ContentWrapper> targetDictionary,
            CompareResult iconCompareResult)
        {
            // Only the first entry of each dictionary is compared, so both must be non-empty.
            var sourceRoot = sourceDictionary.First().Value;
            var targetRoot = targetDictionary.First().Value;
            var connectorPaneCompareResult =
                sourceRoot.Compare(targetRoot, connectorPaneMatchResult) as CompareResultModified;
            return AdjustIconConnectorPaneResult(connectorPaneCompareResult, iconCompareResult);
        }

        /// <summary>
        /// Moves the icon's first list-view visual difference onto the connector pane result, so it
        /// is reported under the pane. A pane with 0 differences plus that moved change has 1 and
        /// is returned.
        /// </summary>
        internal static CompareResult AdjustIconConnectorPaneResult(CompareResultModified connectorPaneResult,
            CompareResult iconResult)
        {
            if (iconResult != null)
            {
                var listViewChangeResult = iconResult.DifferenceDescriptions
                    .FirstOrDefault(x => x.Symbol == IconWrapper.ListViewVisualPropertySymbol);
                // iconResult must be a CompareResultModified for the removal to succeed.
                if (listViewChangeResult != null)
                {
                    ((CompareResultModified)iconResult).Remove(listViewChangeResult);
                    // Associate this describer to the connect pane item
                    listViewChangeResult = new ArtificialPropertyDifferenceDescription(connectorPaneResult,
                        listViewChangeResult.SourceValue,
                        listViewChangeResult.TargetValue,
                        (ArtificialPropertySymbol)listViewChangeResult.Symbol,
                        DifferenceTypes.VisualChanged);
                    // The re-created description keeps the source and target values but is owned
                    // by the pane and typed as a visual change.
                    connectorPaneResult.Add(listViewChangeResult);
                }
            }

            // Null means the pane has no differences left, even after the icon change is moved.
            return connectorPaneResult.DifferenceCount > 0 ? connectorPaneResult : null;
        }

        /// <summary>
        /// This function checks if the list view changed under connector pane.
        /// </summary>
        /// <param name="compareResult">A compare result.</param>
        /// <returns>True if there was a change.</returns>
        public static bool ContainsListViewChanged(CompareResult compareResult)
        {
            // Searches depth-first through child results and stops at the first list-view change.
            if (compareResult.DifferenceDescriptions.Any(ContainsListViewChanged))
            {
                return true;
            }

            return compareResult.ChildResults.Any(ContainsListViewChanged);
        }

        /// <summary>
        /// Check if the given difference description indicates a listview change.
        /// </summary>
        /// <param name="differenceDescription">The difference description to check.</param>
        /// <returns>True if the difference if a listview change.</returns>
        public static bool ContainsListViewChanged(DifferenceDescription differenceDescription)
        {
            // Dynamic properties match on list-view height or width symbols. Artificial properties
            // are matched by reference, so they must be the shared static symbol instances.
            if (differenceDescription is DynamicPropertyDifferenceDescription dynamicPropertyDifferenceDescription)
            {
                if (dynamicPropertyDifferenceDescription.DynamicPropertySymbol ==
                        ConnectorPane.ListViewHeightPropertySymbol ||
                    dynamicPropertyDifferenceDescription.DynamicPropertySymbol ==
                        ConnectorPane.ListViewWidthPropertySymbol)
                {
                    return true;
                }
            }
            else
            {
                if (differenceDescription is ArtificialPropertyDifferenceDescription artificialPropType)
                {
                    if (ReferenceEquals(artificialPropType.PropertySymbol, ConnectorPaneWrapper.ListViewLayoutPropertySymbol) ||
                        ReferenceEquals(artificialPropType.PropertySymbol, IconWrapper.ListViewVisualPropertySymbol))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Grouping compare results of connector pane together for showing in the UI.
        /// </summary>
        /// <param name="connectorPaneCompareResult">
        /// The base compare result of connector pane, which contains child compare results.
        /// </param>
        /// <param name="sourcePane">The list of connector pane item from source diagram.</param>
        /// <param name="targetPane">The list of connector pane item from target diagram.</param>
        /// <returns>The final result for connector pane.</returns>
        public static IEnumerable<ResultGroup> GroupConnectorPaneCompareResult(CompareResult connectorPaneCompareResult,
            Content sourcePane, Content targetPane)
        {
            // A null result gives an empty sequence. Otherwise it gives a single group whose
            // owners are the given panes.
            if (connectorPaneCompareResult != null)
            {
                var connectorPaneCompareResults = new List<ResultGroup>
                {
                    new ResultGroup(connectorPaneCompareResult)
                };

                connectorPaneCompareResults.ForEach(a =>
                {
                    a.GroupSourceOwner = sourcePane;
                    a.GroupTargetOwner = targetPane;
                });

                return connectorPaneCompareResults;
            }

            // Otherwise, return an empty collection
            return Enumerable.Empty<ResultGroup>();
        }

        private static bool IsLeafNode(ContentWrapper content)
        {
            return content is ConnectorPaneWrapper;
        }
    }
}
