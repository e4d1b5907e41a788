using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using dfirBuilder = NationalInstruments.VI.DfirBuilder;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using model = NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Reflects error from the dfir-based compilation process back to the source model.
    /// </summary>
    public class VIMocReflector : MocReflector, IReflectTypes, IReflectOverloadConflicts
    {
        /// <summary>
        /// A map from the fronpanel/blockdiagram to the dfir graphroot.
        /// Should only be used for the semantic analysis phase of compliation.
        /// </summary>
        private dfirBuilder.DfirVIModelMap _builderMap;

        public VIMocReflector(
            VirtualInstrument source,
            ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager,
            IMessageDescriptorTranslator additionalErrorTexts,
            dfirBuilder.DfirVIModelMap builderMap,
            Envoy buildSpecSource,
            CompileSpecification compileSpecification)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, compileSpecification)
        {
            _builderMap = builderMap;
        }

        /// <summary>
        /// Copies share the same builder map reference, so clearing it on one reflector leaves the
        /// copy's reference intact.
        /// </summary>
        protected VIMocReflector(VIMocReflector reflector)
            : base(reflector)
        {
            _builderMap = reflector._builderMap;
        }

        /// <summary>
        /// Factory method for enabling copying of the reflector.
        /// </summary>
        /// <returns>A copy of this VIMocReflector</returns>
        protected override MocReflector CopyMocReflector()
        {
            return new VIMocReflector(this);
        }

        public void ReflectTypes(DfirRoot dfirGraph)
        {
            // The map is cleared when semantic analysis completes, so type reflection is valid
            // only before then.
            NationalInstruments.Verifier.Verify(_builderMap != null, ExceptionGenerator.InvalidOperation,
                "The internal builderMap is null; maybe tried to reflect types after initial semantic analysis has finished " +
                "and cleared the map?");

            if (ReTriggerIfDependenciesOutOfDateWithSource(dfirGraph))
            {
                // ReTriggerIfDependenciesOutOfDateWithSource has artificially failed so that we resync
                // with the current source. Reflecting the types will mess things up since they are already out of date.
                return;
            }

            IReflectableModel source;
            if (TryGetSource(out source))
            {
                VirtualInstrument vi = (VirtualInstrument)source;
                
                dfirBuilder.VITypeReflectionVisitor typeVisitor = new dfirBuilder.VITypeReflectionVisitor(_builderMap);
                typeVisitor.VisitVirtualInstrument(vi);
            }
        }

        /// <summary>
        /// Redirects a given message to a new location (subset). For errors with the VoidType terminals of
        /// data accessors (read/write), error is redirected to the whole item.
        /// </summary>
        /// <param name="originalMessage">the message to reflect</param>
        /// <param name="newRecipient">the new location to report the message at</param>
        /// <param name="newSubpartId">the new location within that resource</param>
        public override void RedirectMessage(MessageCreator originalMessage, model.Element newRecipient, string newSubpartId)
        {
            var newDescriptor = originalMessage.Descriptor;
            // Void-type data item errors are reworded as terminal errors on data accessors and as
            // control errors elsewhere.
            if (newDescriptor == AllModelsOfComputationErrorMessages.VoidTypeDataItem)
            {
                if (newRecipient is DataAccessor)
                {
                    newDescriptor = AllModelsOfComputationErrorMessages.VoidTypeTerminal;
                }
                else
                {
                    newDescriptor = AllModelsOfComputationErrorMessages.VoidTypeControl;
                }
            }

            MessageCreator reportedMessage;
            // Unchanged descriptor reuses the original message; otherwise it is rebuilt with no
            // attributes, and the cast throws if it is not a compiler message.
            if (newDescriptor == originalMessage.Descriptor)
            {
                reportedMessage = originalMessage;
            }
            else
            {
                var compilerMessage = (CompilerMessageCreator)originalMessage;
                var description = BuildDescription(newDescriptor, Enumerable.Empty<IMessageAttribute>());
                reportedMessage = new CompilerMessageCreator(
                    newRecipient,
                    compilerMessage.OriginatingSource,
                    compilerMessage.MessageOriginContainer,
                    compilerMessage.Severity,
                    compilerMessage.Category,
                    compilerMessage.Phase,
                    newDescriptor,
                    description,
                    Enumerable.Empty<IMessageAttribute>(),
                    compilerMessage.CompileSpecification,
                    this);
            }

            newRecipient.ReportMessage(reportedMessage, newSubpartId);
        }

        public void ReflectOverloadConflicts(DfirRoot dfirRoot)
        {
            var map = FetchStandardDfirToSourceModelMap(dfirRoot);
            foreach (Node node in dfirRoot.GetAllNodesIncludingSelf())
            {
                // ignore the conflicts for ambigious overloads
                DfirMessage dfirMessageConflictTag = DfirMessageHelper.GetDfirMessages(node).FirstOrDefault(mess => mess.Descriptor.ResourceDictionaryName == OverloadsHelpers.ConflictDfirMessageCategory);
                // A default info has null instance infos, so nodes without a conflict tag are
                // skipped.
                OverloadInfosAndConflictPreferenceKey overloadInfo = new OverloadInfosAndConflictPreferenceKey();
                if (dfirMessageConflictTag != null)
                {
                    // First throws if a tagged message lacks the conflict info attribute.
                    overloadInfo = (OverloadInfosAndConflictPreferenceKey)dfirMessageConflictTag.Attributes.First(at => at.Name == OverloadsHelpers.ConflictInfoDfirMessageAttribute).Value;
                }
                if (overloadInfo.OverloadInstanceInfos != null)
                {
                    foreach (System.Tuple<model.Element, string> tuple in map.GetAllModelElements(node))
                    {
                        // Only model nodes take the conflict info; other mapped elements are
                        // ignored.
                        if (tuple.Item1 is model.Node nodeModel)
                        {
                            nodeModel.Conflicts = overloadInfo;
                        }
                    }
                }
            }
        }

        public override void OnSemanticAnalysisComplete()
        {
            // Releases the map once analysis ends; later ReflectTypes calls then fail the verify.
            _builderMap = null;
        }
    }
}
