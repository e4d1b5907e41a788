/*
 * Compares the default control panels of two type definitions. BuildWrappers turns one
 * definition's default control panel into a dictionary of wrappers. Match pairs source and target
 * wrappers through one shared MatchInfoManager, first by properties and then by position.
 * GroupCompareResults groups the results and sets each group's owners to the two panels. A wrapper
 * counts as a leaf only when its owner is a ControlDefinitionPanelWrapper, so only the panel's
 * direct children are leaves.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;
using ControlDefinition = NationalInstruments.MocCommon.SourceModel.ControlDefinition;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.TypeDefinitionCompare
{
    public class ControlDefinitionPanelCompareEngine : CompareEngineBase
    {
        public ControlDefinitionPanelCompareEngine(IDictionary<Content, ContentWrapper> source, IDictionary<Content, ContentWrapper> target)
            : base(source, target)
        {
        }

        protected override Func<ContentWrapper, bool> IsLeaf { get { return (IsLeafControlModel); } }

        public override IMatchResultSet Match(IMatchResultSet definitionMatchSet)
        {
            // Both steps record pairs in this one manager, so the order of the two DoMatchStep
            // calls below decides which step acts first.
            var matchInfoManager = new MatchInfoManager(ContentWrappersSource, ContentWrappersTarget);

            var matchByPropertiesStep = new MatchByPropertiesStep(ContentWrappersSource, ContentWrappersTarget, matchInfoManager);
            var matchByPositionStep = new MatchByPositionStep(ContentWrappersSource, ContentWrappersTarget, matchInfoManager);

            matchByPropertiesStep.DoMatchStep(true);
            matchByPositionStep.DoMatchStep(true);

            return matchInfoManager.MatchResult;
        }

        public static IDictionary<Content, ContentWrapper> BuildWrappers(GTypeDefinition definition)
        {
            var host = definition.Host;
            var bindingKeyword = string.Empty;

            var wrapperHierarchyBuilder = new WrapperHierarchyBuilder(host, bindingKeyword);
            // The panel is the only root handed to the builder, and the filter argument is null.
            var theWrapperHierarchy = wrapperHierarchyBuilder.Build(definition.DefaultControl.ControlPanel.ToEnumerable(), null);

            // Finishing uses the same leaf rule as the IsLeaf property, so the built hierarchy
            // agrees with the one Match works on.
            WrapperHierarchyBuilder.FinishBuildingWrapperHierarchy(theWrapperHierarchy, IsLeafControlModel);

            return theWrapperHierarchy;
        }

        public static IEnumerable<ResultGroup> GroupCompareResults(IEnumerable<CompareResult> compareResults, GTypeControlDefinition source, GTypeControlDefinition target)
        {
            // Copying into a list means the loop below and the caller work on the same group
            // objects, even if the grouper returns a lazy sequence.
            var resultGroups = new List<ResultGroup>(new EmptyRuleGrouper().GroupComparisonResults(compareResults));
            foreach (var resultGroup in resultGroups)
            {
                // Groups are owned by the control panels rather than by the definitions, which
                // sets them apart from the member-function groups.
                resultGroup.GroupSourceOwner = source.ControlPanel;
                resultGroup.GroupTargetOwner = target.ControlPanel;
            }
            return resultGroups;
        }

        private static bool IsLeafControlModel(ContentWrapper content)
        {
            if (content.Owner is ControlDefinitionPanelWrapper)
            {
                return true;
            }
            return false;
        }

    }
}
