using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using VIElement = NationalInstruments.VI.SourceModel.Element;
using NationalInstruments.Core;
using NationalInstruments.VI;

namespace NationalInstruments.Restricted.LabVIEW.VI.Compiler
{
    /// <summary>
    /// VIMocReflector is used by the VIAnalyzer during reflection.
    /// </summary>
    internal class VIMocReflector : MocReflector, IReflectTypes, IReflectOverloadConflicts
    {
        /// <summary>
        /// This is set only by the constructors and cleared by OnSemanticAnalysisComplete. Once it
        /// is cleared, ReflectTypes can no longer run.
        /// </summary>
        DfirVIModelMap _builderMap;

        /// <summary>
        /// Initializes a new instance of the <see cref="VIMocReflector"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="reflectionCancellationToken">The reflection cancellation token.</param>
        /// <param name="scheduledActivityManager">The scheduled activity manager.</param>
        /// <param name="additionalErrorTexts">The additional error texts.</param>
        /// <param name="buildSpecSource">The build spec source.</param>
        /// <param name="specAndQName">Name of the spec and Q.</param>
        /// <param name="builderMap">The builder map.</param>
        internal VIMocReflector(VirtualInstrument source, ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager, IProvideErrorTextSingleton additionalErrorTexts,
            DfirVIModelMap builderMap, Envoy buildSpecSource, SpecAndQName specAndQName)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource,
            specAndQName)
        {
            this._builderMap = builderMap;
        }

        /// <summary>
        /// Copy constructor for use by CopyMocReflector.
        /// </summary>
        /// <param name="reflector">The reflector instance to copy</param>
        protected VIMocReflector(VIMocReflector reflector)
            : base(reflector)
        {
            // Copies share the same map reference. Clearing it on one copy does not clear it on
            // the other.
            this._builderMap = reflector._builderMap;
        }

        /// <summary>
        /// Returns a copy of this MocReflector.
        /// </summary>
        protected override MocReflector CopyMocReflector()
        {
            return new VIMocReflector(this);
        }

        /// <summary>
        /// Reflects the types of the given graph back onto the source VI.
        /// </summary>
        /// <param name="dfirGraph">The graph whose types are reflected.</param>
        public void ReflectTypes(DfirRoot dfirGraph)
        {
            // Throws InvalidOperation when the map has already been released after semantic
            // analysis.
            Verifier.Verify(this._builderMap != null, ExceptionGenerator.InvalidOperation, "The internal builderMap is null; maybe tried to reflect types after initial semantic analysis has finished and cleared the map?");
            IReflectableModel source;
            // Types are reflected only while the graph's dependencies still match the source and
            // the source can be fetched. Otherwise the call does nothing.
            if (AreDependenciesUpToDateWithSource(dfirGraph) && TryGetSource(out source))
            {
                var virtualInstrument = (VirtualInstrument)source;
                new VITypeReflectionVisitor(this._builderMap).VisitVirtualInstrument(virtualInstrument);
            }
        }

        /// <summary>
        /// Reports a message to a new recipient, replacing void type data item messages
        /// with the terminal or control variant that fits the recipient.
        /// </summary>
        /// <param name="originalMessage">The message to redirect.</param>
        /// <param name="newRecipient">The element that receives the message.</param>
        /// <param name="newSubpartId">The subpart of the recipient.</param>
        public override void RedirectMessage(MessageCreator originalMessage, NationalInstruments.SourceModel.Element newRecipient, string newSubpartId)
        {
            MessageDescriptor descriptor = originalMessage.Descriptor;
            // The data item wording is replaced by wording that fits the recipient. DataAccessor
            // recipients get the terminal text, and all other recipients get the control text.
            if (descriptor == AllModelsOfComputationErrorMessages.VoidTypeDataItem)
            {
                descriptor = newRecipient is NationalInstruments.MocCommon.SourceModel.DataAccessor
                    ? AllModelsOfComputationErrorMessages.VoidTypeTerminal
                    : AllModelsOfComputationErrorMessages.VoidTypeControl;
            }

            MessageCreator message;
            // When the descriptor is unchanged, the original message object is reported as is.
            if (descriptor == originalMessage.Descriptor)
            {
                message = originalMessage;
            }
            else
            {
                // This cast assumes that a message carrying the data item descriptor is a
                // CompilerMessageCreator. Any other type throws InvalidCastException.
                var compilerMessage = (CompilerMessageCreator)originalMessage;
                // The new message is built with no attributes, so any attributes on the original
                // are not carried over.
                string description = BuildDescription(descriptor, Enumerable.Empty<IMessageAttribute>());
                message = new CompilerMessageCreator(
                    newRecipient,
                    compilerMessage.OriginatingSource,
                    compilerMessage.MessageOriginContainer,
                    compilerMessage.Severity,
                    compilerMessage.Category,
                    compilerMessage.Phase,
                    descriptor,
                    description,
                    Enumerable.Empty<IMessageAttribute>(),
                    compilerMessage.SpecAndQName,
                    this);
            }

            newRecipient.ReportMessage(message, newSubpartId);
        }

        /// <summary>
        /// Copies overload conflicts found on the graph's nodes onto the corresponding source nodes.
        /// </summary>
        /// <param name="dfirRoot">The graph to inspect.</param>
        public void ReflectOverloadConflicts(DfirRoot dfirRoot)
        {
            DfirToSourceModelMap map = FetchStandardDfirToSourceModelMap(dfirRoot);
            foreach (NationalInstruments.Dfir.Node node in dfirRoot.GetAllNodesIncludingSelf())
            {
                // Only the first conflict-category message on each node is used.
                DfirMessage conflictMessage = DfirMessageHelper.GetDfirMessages(node)
                    .FirstOrDefault(mess => mess.Descriptor.ResourceDictionaryName == OverloadsHelpers.ConflictDfirMessageCategory);
                var conflicts = default(OverloadInfosAndConflictPreferenceKey);
                if (conflictMessage != null)
                {
                    // First throws if the conflict message lacks the conflict-info attribute.
                    conflicts = (OverloadInfosAndConflictPreferenceKey)conflictMessage.Attributes
                        .First(at => at.Name == OverloadsHelpers.ConflictInfoDfirMessageAttribute).Value;
                }

                // Nodes with no conflict message keep the default value and are skipped here.
                if (conflicts.OverloadInstanceInfos != null)
                {
                    foreach (Tuple<NationalInstruments.SourceModel.Element, string> modelElement in map.GetAllModelElements(node))
                    {
                        // Only source Node elements receive conflicts. Other mapped elements are
                        // left unchanged.
                        var sourceNode = modelElement.Item1 as NationalInstruments.SourceModel.Node;
                        if (sourceNode != null)
                        {
                            sourceNode.Conflicts = conflicts;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Releases the builder map once semantic analysis has finished.
        /// </summary>
        public override void OnSemanticAnalysisComplete()
        {
            // After this runs, ReflectTypes fails its verification.
            this._builderMap = null;
        }
    }
}
