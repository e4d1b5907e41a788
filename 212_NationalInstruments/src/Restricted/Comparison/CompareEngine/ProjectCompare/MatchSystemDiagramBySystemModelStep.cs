using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare
{
    /// <summary>
    /// Step for matching system diagrams with contents wrappers by the system model content wrapper
    /// and their corresponding SystemDocumentContentManager.
    /// </summary>
    internal class MatchSystemDiagramBySystemModelStep : GenericMatchStep
    {
        /// <summary>
        /// Stays null when the source side has no SystemModelContentWrapper or no manager is found
        /// for it. MatchStep then does nothing.
        /// </summary>
        private ISystemDocumentContentManager _sourceSystemDocumentContentManager;
        private ISystemDocumentContentManager _targetSystemDocumentContentManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="MatchSystemDiagramBySystemModelStep"/> class.
        /// </summary>
        /// <param name="contentWrappersSource">Dictionary which contains the Contents of the current Source291 merge definition and their respective wrappers.</param>
        /// <param name="contentWrappersTarget">Dictionary which contains the Contents of the current Source292-Mine merge definition and their respective wrappers.</param>
        /// <param name="matchInfoManager">The manager that stores the matching scores and results.</param>
        public MatchSystemDiagramBySystemModelStep(
            IDictionary<Content, ContentWrapper> contentWrappersSource,
            IDictionary<Content, ContentWrapper> contentWrappersTarget,
            IMatchInfoManager matchInfoManager) : base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
        {
            // We need the SystemDocumentContentManagers associated with the Source and Target contents for swift checking of SystemDocumentContents
            var sourceSystemModelContent = contentWrappersSource.Values.OfType<SystemModelContentWrapper>().FirstOrDefault()?.SystemModelContent;
            // Only the first system model wrapper on each side is used to find that side's
            // manager.
            var targetSystemModelContent = contentWrappersTarget.Values.OfType<SystemModelContentWrapper>().FirstOrDefault()?.SystemModelContent;
            if (sourceSystemModelContent != null)
            {
                _sourceSystemDocumentContentManager = DocumentModelUtilities.FindSystemDocumentContentManager(sourceSystemModelContent);
            }

            if (targetSystemModelContent != null)
            {
                _targetSystemDocumentContentManager = DocumentModelUtilities.FindSystemDocumentContentManager(targetSystemModelContent);
            }
        }

        /// <inheritdoc />
        public override void MatchStep()
        {
            // Without both managers, documents cannot be looked up on either side, so the match
            // result is left unchanged.
            if (_sourceSystemDocumentContentManager == null || _targetSystemDocumentContentManager == null)
            {
                return;
            }

            // Snapshot taken because UpdateMatchedResult below adds pairs to the collection while
            // this loop runs.
            foreach (var matchedPair in MatchInfoManager.MatchResult.MatchedPairs.ToList())
            {
                var matchedSourceContentWrapper = matchedPair.Key as SystemModelContentWrapper;
                var matchedTargetContentWrapper = matchedPair.Value as SystemModelContentWrapper;
                // Only pairs where both sides are system model wrappers and both have system
                // documents are used.
                if (matchedSourceContentWrapper != null
                    && matchedTargetContentWrapper != null
                    && _sourceSystemDocumentContentManager.TryGetSystemDocumentContent(
                        matchedSourceContentWrapper.SystemModelContent,
                        out var sourceSystemDocumentContents)
                    && _targetSystemDocumentContentManager.TryGetSystemDocumentContent(
                        matchedTargetContentWrapper.SystemModelContent,
                        out var targetSystemDocumentContents))
                {
                    // Documents are paired by their position in each collection, not by name or
                    // identity.
                    foreach (var sourceTargetMatchedSystemDocuments in sourceSystemDocumentContents.OfType<Content>()
                        .Zip(targetSystemDocumentContents.OfType<Content>()))
                    {
                        // A document with no wrapper on either side, or whose wrappers refuse
                        // CanBeMatched, stays unmatched by this step.
                        if (ContentWrappersSource.TryGetValue(sourceTargetMatchedSystemDocuments.Key, out var sourceContentWrapper)
                            && ContentWrappersTarget.TryGetValue(sourceTargetMatchedSystemDocuments.Value, out var targetContentWrapper)
                            && sourceContentWrapper.CanBeMatched(targetContentWrapper))
                        {
                            // There is no need to go through the compare engine for the system documents, so let's just match them up
                            MatchInfoManager.MatchResult.UpdateMatchedResult(sourceContentWrapper, targetContentWrapper);
                        }
                    }
                }
            }
        }
    }
}
