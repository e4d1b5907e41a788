/*
 * Compares the contents of two type definitions apart from their data items, icons and unplaced
 * diagram items. BuildWrappers wraps the remaining components and treats every wrapper as a leaf.
 * Match pairs source and target wrappers with a single member-function step keyed on target names.
 * GroupMemberFunctionCompareResult makes one group per result and sets the owners of each group to
 * the two definitions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.TypeDefinitionCompare
{
    public class TypeDefinitionContentsCompareEngine : CompareEngineBase
    {
        /// <summary>
        /// Only the TypeDefinitionContents part of each full content information is compared. The
        /// icon, properties and panel are compared by other engines.
        /// </summary>
        public TypeDefinitionContentsCompareEngine(TypeDefinitionFullContentInformation source, TypeDefinitionFullContentInformation target)
            : base(source.TypeDefinitionContents, target.TypeDefinitionContents)
        {
        }

        /// <summary>
        /// Every wrapper is a leaf, the same rule BuildWrappers passes when it finishes the
        /// hierarchy.
        /// </summary>
        protected override Func<ContentWrapper, bool> IsLeaf { get { return contentWrapper => true; } }

        public override IMatchResultSet Match(IMatchResultSet definitionMatchSet)
        {
            var matchInfoManager = new MatchInfoManager(ContentWrappersSource, ContentWrappersTarget);
            var matchMemberFunctionByNameStep = new MatchMemberFunctionByTargetNameStep(ContentWrappersSource,
                                                                    ContentWrappersTarget, matchInfoManager);
            // No fallback step follows, so anything this step leaves unpaired stays unmatched.
            matchMemberFunctionByNameStep.DoMatchStep(true);

            return matchInfoManager.MatchResult;
        }

        public static IDictionary<Content, ContentWrapper> BuildWrappers(Definition definition, WrapperHierarchyBuilder builder)
        {
            // These types are handled elsewhere: data items by a separate build and icons by
            // IconCompareEngine.
            var ignoreList = new Collection<Type>() { typeof(DataItem), typeof(Icon), typeof(EmptyDiagramUnplacedItems) };
            
            var wrapperHierarchy = builder.Build(definition.Components,
                                                 element => ignoreList.All(type => !type.IsInstanceOfType(element))); // filter out elements that exist on this type definition


            WrapperHierarchyBuilder.FinishBuildingWrapperHierarchy(wrapperHierarchy, contentWrapper => true);
            return wrapperHierarchy;
        }

        /// <summary>
        /// Unlike the panel grouping, no grouper merges results here, so the groups are one-for-one
        /// with the results, and an empty input gives an empty collection.
        /// </summary>
        public static IEnumerable<ResultGroup> GroupMemberFunctionCompareResult(IEnumerable<CompareResult> compareResults, TypeDefinition source, TypeDefinition target)
        {
            var resultGroups = new Collection<ResultGroup>();

            foreach (var compareResult in compareResults)
            {
                var resultGroup = new ResultGroup(compareResult);
                resultGroup.GroupSourceOwner = source;
                resultGroup.GroupTargetOwner = target;
                resultGroups.Add(resultGroup);
            }

            return resultGroups;
        }
    }
}
