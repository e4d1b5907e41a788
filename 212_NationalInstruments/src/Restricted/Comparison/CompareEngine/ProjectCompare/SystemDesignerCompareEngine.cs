using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.SourceModel;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using static NationalInstruments.SystemModel.Symbols;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare
{
    /// <summary>
    /// CompareEngine for SystemDesigner.
    /// </summary>
    public class SystemDesignerCompareEngine : CompareEngineBase
    {
        private FilesCompareEngine _filesCompareEngine;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDesignerCompareEngine"/> class.
        /// </summary>
        /// <param name="source">The content-to-ContentWrapper dictionary representing the tree of objects contained by the source object.</param>
        /// <param name="target">The content-to-ContentWrapper dictionary representing the tree of objects contained by the target object.</param>
        /// <param name="filesCompareEngine">The files compare engine.</param>
        public SystemDesignerCompareEngine(IDictionary<Content, ContentWrapper> source, IDictionary<Content, ContentWrapper> target, FilesCompareEngine filesCompareEngine)
            : base(source, target)
        {
            _filesCompareEngine = filesCompareEngine;
        }

        /// <summary>
        /// Returns a predicate that determines whether or not an element wrapper is leaf-like, and therefore should not be crawled for matches.
        /// </summary>
        protected override Func<ContentWrapper, bool> IsLeaf => _ => true;

        /// <summary>
        /// Matches the content model.
        /// </summary>
        /// <param name="definitionMatchSet">The match result set from the definitions match step.</param>
        /// <returns>The content match result.</returns>
        public override IMatchResultSet Match(IMatchResultSet definitionMatchSet)
        {
            // The steps share one MatchInfoManager, so each step sees the matches of the ones
            // before it. The wire step runs last so that every other match is already available to
            // it.
            MatchInfoManager matchInfoManager = new MatchInfoManager(this.ContentWrappersSource, this.ContentWrappersTarget);
            MatchStepForRootContentOfSystemDesigner matchStepForRoot = new MatchStepForRootContentOfSystemDesigner(this.ContentWrappersSource, this.ContentWrappersTarget, matchInfoManager);
            matchStepForRoot.DoMatchStep(true);

            this.MatchDescendantsOfMatchedPairs(matchInfoManager.MatchResult.MatchedPairs, matchInfoManager.MatchResult);

            // This must run after the descendant crawl, which deliberately leaves software
            // processes unmatched. A source process is matched only if its envoy has a matched
            // target envoy whose content is wrapped in the target tree and accepted by
            // CanBeMatched.
            MatchSoftwareProcesses(matchInfoManager, definitionMatchSet);

            MatchStepForChannelsInSystemDesigner matchStepForChannelsInSystemDesigner = new MatchStepForChannelsInSystemDesigner(
                this.ContentWrappersSource, this.ContentWrappersTarget, matchInfoManager);
            matchStepForChannelsInSystemDesigner.DoMatchStep(true);

            MatchSystemDiagramBySystemModelStep matchSystemDiagramStep = new MatchSystemDiagramBySystemModelStep(this.ContentWrappersSource, this.ContentWrappersTarget, matchInfoManager);
            matchSystemDiagramStep.DoMatchStep(true);

            //// Structure and diagram match steps (for both built-in diagrams and nested diagrams)
            MatchStructureBuiltInAndNestedDiagramStep matchStructureSingleCopyStep =
                new MatchStructureBuiltInAndNestedDiagramStep(this.ContentWrappersSource, this.ContentWrappersTarget, matchInfoManager);
            matchStructureSingleCopyStep.DoMatchStep(true);

            MatchWiresByConnectedMatchesStep matchWiresStep = new MatchWiresByConnectedMatchesStep(this.ContentWrappersSource, this.ContentWrappersTarget, matchInfoManager);
            matchWiresStep.DoMatchStep(true);

            return matchInfoManager.MatchResult;
        }

        // find and match software processes.
        private void MatchSoftwareProcesses(MatchInfoManager matchInfoManager, IMatchResultSet definitionMatchSet)
        {
            // go thru source process and find the target DefinitionRef
            // if it matches a process match the processes.
            var sourceSoftwareElements = ContentWrappersSource.Values.Where(wrapper => ElementIsOfSoftwareKind(wrapper?.Element));
            foreach (ContentWrapper sourceSoftwareElement in sourceSoftwareElements)
            {
                // Every software-kind element is cast to IProcess. An element of that kind that is
                // not an IProcess throws InvalidCastException here.
                Envoy sourceEnvoy = EnvoyManagementUtilities.GetAssociatedEnvoy((IProcess)sourceSoftwareElement.Element);
                Envoy matchingTargetEnvoy = definitionMatchSet.FindMatchedTarget(sourceEnvoy)?.Element as Envoy;
                if (matchingTargetEnvoy != null)
                {
                    IProcess matchingTargetContent = (IProcess)EnvoyManagementUtilities.GetAssociatedContent(matchingTargetEnvoy);
                    ContentWrapper matchingTargetContentWrapper;
                    // A target envoy with no content, or content outside the target wrapper tree,
                    // leaves the source process unmatched.
                    if (matchingTargetContent != null && ContentWrappersTarget.TryGetValue((Content)matchingTargetContent, out matchingTargetContentWrapper) && sourceSoftwareElement.CanBeMatched(matchingTargetContentWrapper))
                    {
                        matchInfoManager.MatchResult.UpdateMatchedResult(sourceSoftwareElement, matchingTargetContentWrapper);
                    }
                }
            }
        }

        // Uses a depth-first crawl to match the ElementWrappers based on their parent and children nodes
        private void MatchDescendantsOfMatchedPairs(IEnumerable<KeyValuePair<ElementWrapper, ElementWrapper>> matchedPairs, IMatchResultSet matchResult)
        {
            // A stack gives a depth-first order. Each subtree is finished before its siblings
            // popped later.
            Stack<KeyValuePair<ElementWrapper, ElementWrapper>> parentWrapperStack = new Stack<KeyValuePair<ElementWrapper, ElementWrapper>>(matchedPairs);
            while (!parentWrapperStack.IsEmpty())
            {
                KeyValuePair<ElementWrapper, ElementWrapper> parentWrapper = parentWrapperStack.Pop();
                // Root pairs are already recorded by the root step, so only a source without a
                // match is recorded. A pair with a null side is never recorded, but it is still
                // expanded; the null side contributes no children.
                if (parentWrapper.Key != null && parentWrapper.Value != null && !IsSourceMatched(parentWrapper, matchResult))
                {
                    matchResult.UpdateMatchedResult(parentWrapper.Key, parentWrapper.Value);
                }

                // Use the ElementWrapper.Components to get the child ElementWrappers
                var sourceChildWrappers = GetChildElementWrappers(parentWrapper.Key, ContentWrappersSource);
                var targetChildWrappers = GetChildElementWrappers(parentWrapper.Value, ContentWrappersTarget);

                // match the child ElementWrappers of the corresponding source and target parent ElementWrappers
                foreach (KeyValuePair<ElementWrapper, ElementWrapper> matchPair in CompareEngineUtilityFunctions.MatchElementWrappersByElementType(
                    sourceChildWrappers, targetChildWrappers))
                {
                    // A pair where either side is of software kind is neither recorded nor crawled
                    // into. Those processes are matched only by MatchSoftwareProcesses, through
                    // the definition match set.
                    if (!ElementIsOfSoftwareKind(matchPair.Key?.Element) && !ElementIsOfSoftwareKind(matchPair.Value?.Element))
                    {
                        parentWrapperStack.Push(matchPair);
                    }
                }
            }
        }

        private bool IsSourceMatched(KeyValuePair<ElementWrapper, ElementWrapper> sourceTargetPair, IMatchResultSet matchResult)
        {
            return matchResult.FindMatchedTarget(sourceTargetPair.Key) != null;
        }

        private ICollection<ElementWrapper> GetChildElementWrappers(ElementWrapper elementWrapper, IDictionary<Content, ContentWrapper> contentToContentWrapper)
        {
            List<ElementWrapper> childElementWrappers = new List<ElementWrapper>();
            // A null side of a pair has no children, so its counterpart's children are all
            // unpaired.
            if (elementWrapper == null)
            {
                return childElementWrappers;
            }

            // Only Content components that were wrapped are returned. Other components are skipped
            // silently.
            foreach (Content childContent in elementWrapper.Element.Components.OfType<Content>())
            {
                ContentWrapper childContentWrapper;
                if (contentToContentWrapper.TryGetValue(childContent, out childContentWrapper))
                {
                    childElementWrappers.Add(childContentWrapper);
                }
            }

            return childElementWrappers;
        }

        /// <summary>
        /// Compares the wrapper matches and returns an ICollection of CompareResult
        /// </summary>
        /// <param name="definitionMatchSet">The match result from the definition match step.</param>
        /// <returns>The compare results.</returns>
        protected override ICollection<CompareResult> Compare(IMatchResultSet definitionMatchSet)
        {
            var compareResults = base.Compare(definitionMatchSet);

            var resultsToRemove = new List<CompareResult>();
            foreach (var result in compareResults)
            {
                // Added results have only a Target and deleted results only a Source, so the
                // element is taken from whichever side exists.
                Element element = result.Source?.Element ?? result.Target?.Element;

                // Only keep system model content and wires
                if (!(element is ISystemModelContent || element is CableWire))
                {
                    resultsToRemove.Add(result);
                }
                else
                {
                    if (ElementIsOfSoftwareKind(element))
                    {
                        if (result is CompareResultAdded)
                        {
                            FilterAddChangesAlreadyCapturedInFileResults(resultsToRemove, (CompareResultAdded)result);
                        }
                        else if (result is CompareResultDeleted)
                        {
                            FilterDeleteChangesAlreadyCapturedInFileResults(resultsToRemove, (CompareResultDeleted)result);
                        }
                        else if (result is CompareResultModified)
                        {
                            FilterModifyChangesAlreadyCapturedInFileResults(resultsToRemove, (CompareResultModified)result);
                        }
                    }
                }
            }

            // We can't filter while iterating over the results, so loop a second time here and remove the results
            foreach (CompareResult resultToRemove in resultsToRemove)
            {
                compareResults.Remove(resultToRemove);
            }

            return compareResults;
        }

        private void FilterModifyChangesAlreadyCapturedInFileResults(List<CompareResult> resultsToRemove, CompareResultModified modifiedResult)
        {
            // We already captured these changes as a file change, so we don't want a second modify to get here.
            Envoy associatedEnvoy = (modifiedResult.Source.Element as IProcess)?.GetAssociatedEnvoy();
            if (associatedEnvoy != null)
            {
                // If both the name and alias are changed, we only want to report the name change. The alias change will already be captured
                // by some sort of file change, since a default alias name is different between itests and definitions.
                if (modifiedResult.DifferenceDescriptions.FirstOrDefault(difference => difference.Symbol == AliasName) != null)
                {
                    CompareResultModified relatedFileResult = GetRelatedFileChange<CompareResultModified>(associatedEnvoy);
                    if (relatedFileResult?.DifferenceDescriptions.Any(description => description.Symbol == Envoy.NamePropertySymbol) == true)
                    {
                        modifiedResult.RemoveDifference(AliasName);
                    }
                }

                // A modification left with no differences, possibly after the alias removal above,
                // is not reported at all.
                if (modifiedResult.DifferenceCount == 0)
                {
                    resultsToRemove.Add(modifiedResult);
                }
            }
        }

        private void FilterDeleteChangesAlreadyCapturedInFileResults(List<CompareResult> resultsToRemove, CompareResultDeleted deletedResult)
        {
            // We already captured these changes as a file change, so we don't want a second delete to get here.
            Envoy associatedEnvoy = (deletedResult.Source.Element as IProcess)?.GetAssociatedEnvoy();
            if (associatedEnvoy != null && GetRelatedFileChange<CompareResultDeleted>(associatedEnvoy) != null)
            {
                resultsToRemove.Add(deletedResult);
            }
        }

        private void FilterAddChangesAlreadyCapturedInFileResults(List<CompareResult> resultsToRemove, CompareResultAdded addResult)
        {
            Envoy associatedEnvoy = (addResult.Target.Element as IProcess)?.GetAssociatedEnvoy();

            // GetOwningTrueTargetScope() can be null, but we don't want to remove the add result in that case anyway, so we check
            // it in the null-conditional below.
            if (associatedEnvoy != null && associatedEnvoy.GetOwningTrueTargetScope()?.IsDevSystemTarget() == true)
            {
                // We already captured these changes as a file change, so we don't want a second added result to get here.
                if (GetRelatedFileChange<CompareResultAdded>(associatedEnvoy) != null)
                {
                    resultsToRemove.Add(addResult);
                }
            }
        }

        private T GetRelatedFileChange<T>(Envoy e) where T : CompareResult
        {
            // The file results must already be computed before Compare runs. Added results carry
            // only a Target, while deleted and modified results carry a Source, so the first
            // non-null side is checked. The first file result of the same kind that is linked to
            // the envoy wins.
            return _filesCompareEngine.CompareResults.OfType<T>().FirstOrDefault(
                fileResult => WrapperIsLinkedToEnvoy(fileResult.Source ?? fileResult.Target, e));
        }

        private static bool WrapperIsLinkedToEnvoy(ElementWrapper wrapper, Envoy envoy)
        {
            var fileEnvoy = wrapper.Element as Envoy;
            if (fileEnvoy == null)
            {
                return false;
            }

            // An invalid LinkId never links. Two envoys that both lack a link are therefore not
            // treated as the same file.
            return !fileEnvoy.LinkId.IsInvalid && fileEnvoy.LinkId == envoy.LinkId;
        }

        private bool ElementIsOfSoftwareKind(Element element)
        {
            // A null element or one that is not system model content counts as not software.
            return (element as ISystemModelContent)?.Kind.IsKind(SoftwareKind.Name) ?? false;
        }

        internal static void SetSystemDesignerWrappers(Project project, WrapperHierarchyBuilder builder, ProjectFullContentInformation projectContentInformation)
        {
            IFacade systemDiagramFacade = project.FindSystemDiagramFacade();
            // The system model tree is built first and the diagram tree is appended to it. The two
            // wrap predicates are exact opposites, so no element is wrapped by both.
            projectContentInformation.SystemDesignerWrappers = BuildSystemModelContentWrappers(((ISystemFacade)systemDiagramFacade).RootTree.Roots, builder);
            RootDiagram systemDiagram = project.FindSystemDiagramEnvoy().ReferenceDefinition.GetFirstElement<RootDiagram>();
            projectContentInformation.SystemDesignerWrappers.AddRange(BuildSystemDiagramWrappers(systemDiagram, builder));
        }

        internal static IDictionary<Content, ContentWrapper> BuildSystemModelContentWrappers(IEnumerable<ISystemModelContent> systemModelContent, WrapperHierarchyBuilder builder)
        {
            return builder.Build(systemModelContent.OfType<Content>(), ShouldWrapSystemModelContent);
        }

        private static bool ShouldWrapSystemModelContent(Element element)
        {
            return element is ISystemModelContent;
        }

        private static IDictionary<Content, ContentWrapper> BuildSystemDiagramWrappers(RootDiagram systemDiagram, WrapperHierarchyBuilder builder)
        {
            var wrapperTree = builder.Build(systemDiagram.Components, ShouldWrapSystemDiagramContent);
            // Only the diagram tree is finished with the diagram leaf rule. The system model tree
            // is left as built.
            WrapperHierarchyBuilder.FinishBuildingWrapperHierarchy(wrapperTree, DiagramCompareEngine.IsLeafNode);
            return wrapperTree;
        }

        private static bool ShouldWrapSystemDiagramContent(Element element)
        {
            return !ShouldWrapSystemModelContent(element);
        }
    }
}
