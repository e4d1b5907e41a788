using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;
using System;
using System.Linq;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Overrides reflection class for VIs only
    /// </summary>
    public class VIMocReflector : MocReflector, IReflectTypes, IReflectOverloadConflicts
    {
        /// <summary>
        /// Set by the constructor and cleared in OnSemanticAnalysisComplete; ReflectTypes requires
        /// it to still be non-null.
        /// </summary>
        private DfirVIModelMap _builderMap;

        /// <summary>
        /// Constructor for a VIMocReflector
        /// </summary>
        /// <param name="source">The VI being reflected.</param>
        /// <param name="reflectionCancellationToken">The cancellation token under which reflection is occurring.</param>
        /// <param name="scheduledActivityManager">The scheduled activity manager.</param>
        /// <param name="additionalErrorTexts">Additional error texts.</param>
        /// <param name="builderMap">The builder map from which the original DfirRoot came from.  Used to construct a controlMap.</param>
        /// <param name="buildSpecSource">The build spec or build settings that triggered the compilation that started reflection.</param>
        /// <param name="specAndQName">The QName in the build spec to use to look for settings, null if there is no build spec/settings associated.</param>
        public VIMocReflector(VirtualInstrument source, 
                              ReflectionCancellationToken reflectionCancellationToken, 
                              IScheduledActivityManager scheduledActivityManager, 
                              IProvideErrorTextSingleton additionalErrorTexts, 
                              DfirVIModelMap builderMap, 
                              Envoy buildSpecSource,
                              SpecAndQName specAndQName) 
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, specAndQName)
        {
            _builderMap = builderMap;
        }

        /// <summary>
        /// Constructor to use when CopyMocReflector is called.
        /// </summary>
        /// <param name="reflector"></param>
        protected VIMocReflector(VIMocReflector reflector)
            : base(reflector)
        {
            // Copies share the same builder map reference, so clearing it on one reflector does
            // not clear it on the copy.
            _builderMap = reflector._builderMap;
        }

        /// <inheritdoc />
        protected override MocReflector CopyMocReflector()
        {
            return new VIMocReflector(this);
        }

        /// <inheritdoc/>
        protected override bool MocSupportsReadLockUpDuringReflection
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Called to reflect the types of nodes and diagram connections for the VI being compiled.
        /// </summary>
        /// <param name="dfirGraph">The DfirRoot that was built from the Vi.</param>
        public void ReflectTypes(DfirRoot dfirGraph)
        {
            // Throws InvalidOperation if called after OnSemanticAnalysisComplete has nulled the
            // map.
            Verifier.Verify(_builderMap != null, ExceptionGenerator.InvalidOperation, "The internal builderMap is null; maybe tried to reflect types after initial semantic analysis has finished and cleared the map?");
            IReflectableModel element;
            // Skips reflection when a re-trigger was scheduled because dependencies are out of
            // date, or when the source is no longer available.
            if ((!ReTriggerIfDependenciesOutOfDateWithSource(dfirGraph)) && TryGetSource(out element))
            {
                VirtualInstrument source = (VirtualInstrument)element;

                var typeReflectionVisitor = new VITypeReflectionVisitor(_builderMap);
                typeReflectionVisitor.VisitVirtualInstrument(source);
            }
        }

        /// <inheritdoc/>
        public override void RedirectMessage(MessageCreator originalMessage, Element newRecipient, string newSubpartId)
        {
            var messageDescriptor = originalMessage.Descriptor;

            // Only the void-type data item message is rewritten; every other descriptor passes
            // through unchanged.
            if (messageDescriptor == AllModelsOfComputationErrorMessages.VoidTypeDataItem)
            {
                //controls of void type get redirected to a localized form.
                if (newRecipient is DataAccessor)
                {
                    // A DataAccessor recipient gets the terminal wording, any other recipient the
                    // control wording.
                    messageDescriptor = AllModelsOfComputationErrorMessages.VoidTypeTerminal;
                }
                else
                {
                    messageDescriptor = AllModelsOfComputationErrorMessages.VoidTypeControl;
                }
            }

            MessageCreator newMessage;

            // Reference comparison: the original message is reused only when no redirect mapping
            // applied.
            if (messageDescriptor == originalMessage.Descriptor)
            {
                //We didn't discover a new message to report, so just use the original message.
                newMessage = originalMessage;
            }
            else
            {
                // Assumes any redirected message is a CompilerMessageCreator; another creator type
                // would throw InvalidCastException here.
                var originalCompilerMessage = (CompilerMessageCreator)originalMessage;
                // The rebuilt message carries no attributes, so any attributes on the original are
                // dropped.
                var description = BuildDescription(messageDescriptor, Enumerable.Empty<IMessageAttribute>());
                newMessage = new CompilerMessageCreator(newRecipient, originalCompilerMessage.OriginatingSource, originalCompilerMessage.MessageOriginContainer, originalCompilerMessage.Severity, originalCompilerMessage.Category, originalCompilerMessage.Phase, messageDescriptor, description, Enumerable.Empty<IMessageAttribute>(), originalCompilerMessage.SpecAndQName, this);
            }

            // Reported on the new recipient under the given subpart id in both branches.
            newRecipient.ReportMessage(newMessage, newSubpartId);
        }

        /// <summary>
        /// Called to reflect on any conflicts created by overloaded VIs and ambiguity judgements.
        /// </summary>
        /// <param name="dfirRoot">The dfirGraph built from the VI being reflected.</param>
        public void ReflectOverloadConflicts(DfirRoot dfirRoot)
        {
            var dfirMapper = FetchStandardDfirToSourceModelMap(dfirRoot);
            foreach (NationalInstruments.Dfir.Node dfirNode in dfirRoot.GetAllNodesIncludingSelf())
            {
                // Only the first message in the overload-conflict resource dictionary is used;
                // later ones on the same node are ignored.
                var overloadConflictMessage = dfirNode.GetDfirMessages().FirstOrDefault(mess => mess.Descriptor.ResourceDictionaryName == OverloadsHelpers.ConflictDfirMessageCategory);
                // Starts from a default key; if no conflict message exists, OverloadInstanceInfos
                // stays null and the node is skipped.
                OverloadInfosAndConflictPreferenceKey conflictMap = new OverloadInfosAndConflictPreferenceKey();
                if (overloadConflictMessage != null)
                {
                    // First throws if a conflict message lacks the conflict-info attribute.
                    var attributeWithConflictMapValue = overloadConflictMessage.Attributes.First(at => at.Name == OverloadsHelpers.ConflictInfoDfirMessageAttribute);
                    conflictMap = (OverloadInfosAndConflictPreferenceKey)attributeWithConflictMapValue.Value;
                }
                if (conflictMap.OverloadInstanceInfos != null)
                {
                    foreach (Tuple<Element, string> srcElementAndSubpartId in dfirMapper.GetAllModelElements(dfirNode))
                    {
                        //because we did not find a source element when we tried to put this overload conflict map on the sourcemodel's ambiguous node (since we couldn't reverse map from dfir to source, which is ok)
                        //we'll set it here on nodes who got mapped to sourcemodel.   This will mean we generate this message for all source model nodes that got mapped to, 
                        //but that is ok since for the sourcemodel we just need to put on one error.
                        var sourceNode = srcElementAndSubpartId.Item1 as NationalInstruments.SourceModel.Node;
                        if (sourceNode != null)
                        {
                            // Non-Node source elements, such as wires, cannot hold conflicts and
                            // are passed over.
                            sourceNode.Conflicts = conflictMap;
                        }
                    }
                }
            }
        }

        /// <inheritdoc/>
        public override void OnSemanticAnalysisComplete()
        {
            // Releases the builder map once analysis ends; any later ReflectTypes call fails
            // verification.
            _builderMap = null;
        }
    }
}
