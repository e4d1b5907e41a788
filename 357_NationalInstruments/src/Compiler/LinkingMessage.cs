using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// <see cref="IMessage"/> for linking issues.
    /// </summary>
    public sealed class LinkingMessage : FrontOrBackEndCompilerMessage
    {
        /// <summary>
        /// For each compile phase, this holds the set of envoys that found this message. The
        /// message stays alive while any phase is non-empty.
        /// </summary>
        private readonly PhaseHashSets<Envoy> _discoveringEnvoys = new PhaseHashSets<Envoy>();

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkingMessage"/> class.
        /// </summary>
        /// <param name="reportingEnvoy">The source envoy persisting this message. For linking errors for annotated errors this will be where the actual annotated error was persisted.</param>
        /// <param name="buildSpecSource">The build spec source.</param>
        /// <param name="compilePhase">The compile phase, which is the phase we were executing when we discovered this linking error.</param>
        /// <param name="severity">The severity of the message.</param>
        /// <param name="descriptor">The descriptor of the message. The category maps to the category name. The message descriptor's uri is synthesized into a unique persistence category.
        /// And the message description is used as the message's display message. The description should be in the form of "string {0}" with a single {0} for
        /// cases of @replaced elements.
        /// </param>
        /// <param name="targetName">The name of the thing we are linking to.</param>
        /// <param name="targetEnvoy">The target envoy. For annotated errors this will be where the actual annotated error occurred.</param>
        /// <param name="compileSpecification">The compile Specification.</param>
        /// <param name="arguments">The arguments to the error message.</param>
        public LinkingMessage(Envoy reportingEnvoy, Element buildSpecSource, CompilePhase compilePhase,
            MessageSeverity severity, MessageDescriptor descriptor, QualifiedName targetName,
            Envoy targetEnvoy, CompileSpecification compileSpecification, params string[] arguments)
            : this(reportingEnvoy, buildSpecSource, compilePhase, severity, descriptor, targetName, targetEnvoy,
                targetEnvoy, compileSpecification, arguments)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkingMessage"/> class.
        /// </summary>
        /// <param name="reportingEnvoy">The source envoy persisting this message. For linking errors for annotated errors this will be where the actual annotated error was persisted.</param>
        /// <param name="buildSpecSource">The build spec source.</param>
        /// <param name="compilePhase">The compile phase, which is the phase we were executing when we discovered this linking error.</param>
        /// <param name="severity">The severity of the message.</param>
        /// <param name="descriptor">The descriptor of the message. The category maps to the category name. The message descriptor's uri is synthesized into a unique persistence category.
        /// And the message description is used as the message's display message. The description should be in the form of "string {0}" with a single {0} for
        /// cases of @replaced elements.
        /// </param>
        /// <param name="targetName">The name of the thing we are linking to.</param>
        /// <param name="targetEnvoy">The target envoy. For annotated errors this will be where the actual annotated error occurred.</param>
        /// <param name="hintElement">The element to use for source location and persistence hint.</param>
        /// <param name="compileSpecification">The compile Specification.</param>
        /// <param name="arguments">The arguments to the error message.</param>
        public LinkingMessage(Envoy reportingEnvoy, Element buildSpecSource, CompilePhase compilePhase,
            MessageSeverity severity, MessageDescriptor descriptor, QualifiedName targetName,
            Envoy targetEnvoy, Element hintElement, CompileSpecification compileSpecification, params string[] arguments)
            : base(reportingEnvoy, buildSpecSource, severity, CompilerServiceErrorMessages.LinkingCategory,
                compilePhase, descriptor, null, arguments, compileSpecification)
        {
            ReportingEnvoy = reportingEnvoy;
            TargetName = targetName;
            TargetEnvoy = targetEnvoy;
            HintElement = hintElement;

            // For an unresolvable or unloaded dependency the target envoy is not loaded, so null
            // is recorded as the discovering envoy. The phase still counts as having found the
            // message.
            Envoy loadedEnvoy = !(Descriptor == CompilerServiceErrorMessages.UnresolvableOrUnloadedDependency) ? targetEnvoy : null;
            // The constructing phase is always seeded, so a new message is never obsolete.
            _discoveringEnvoys.Add(compilePhase, loadedEnvoy);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkingMessage"/> class.
        /// </summary>
        /// <param name="source">The source envoy persisting this message. For linking errors for annotated errors this will be where the actual annotated error was persisted.</param>
        /// <param name="newDiscoveringEnvoy">The discovering envoy.</param>
        /// <param name="compilePhase">The compile phase, which is the phase we were executing when we discovered this linking error.</param>
        /// <param name="compileSpecification">The compile Specification.</param>
        public LinkingMessage(LinkingMessage source, Envoy newDiscoveringEnvoy, CompilePhase compilePhase, CompileSpecification compileSpecification) : base(source)
        {
            ReportingEnvoy = source.ReportingEnvoy;
            // Phase and compile specification are replaced by the caller's values, while the
            // target and hint are copied from the source.
            Phase = compilePhase;
            CompileSpecification = compileSpecification;
            TargetName = source.TargetName;
            TargetEnvoy = source.TargetEnvoy;
            HintElement = source.HintElement;
            // Only the new discoverer is recorded. The source's discoverers are not carried over,
            // unlike in the copy constructors below.
            _discoveringEnvoys.Add(compilePhase, newDiscoveringEnvoy);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkingMessage"/> class.
        /// </summary>
        /// <param name="source">The source envoy persisting this message. For linking errors for annotated errors this will be where the actual annotated error was persisted.</param>
        /// <param name="newDiscoveringEnvoy">The discovering envoy.</param>
        /// <param name="compilePhase">The compile phase, which is the phase we were executing when we discovered this linking error.</param>
        /// <param name="compileSpecification">The compile Specification.</param>
        /// <param name="severity">The message severity.</param>
        public LinkingMessage(LinkingMessage source, Envoy newDiscoveringEnvoy, CompilePhase compilePhase, CompileSpecification compileSpecification, MessageSeverity severity)
            : base(source, severity)
        {
            // This matches the previous constructor, except that the severity comes from the
            // parameter.
            ReportingEnvoy = source.ReportingEnvoy;
            Phase = compilePhase;
            CompileSpecification = compileSpecification;
            TargetName = source.TargetName;
            TargetEnvoy = source.TargetEnvoy;
            HintElement = source.HintElement;
            _discoveringEnvoys.Add(compilePhase, newDiscoveringEnvoy);
        }

        /// <summary>
        /// A full copy. It keeps every phase's discovering envoys so that the copy has the same
        /// obsolete state as the source.
        /// </summary>
        public LinkingMessage(LinkingMessage source) : base(source)
        {
            TargetName = source.TargetName;
            TargetEnvoy = source.TargetEnvoy;
            HintElement = source.HintElement;
            ReportingEnvoy = source.ReportingEnvoy;
            // Walking every enum value copies all phases. Empty phases are skipped so that no
            // empty entries are added.
            foreach (CompilePhase phase in Enum.GetValues(typeof(CompilePhase)))
            {
                IEnumerable<Envoy> discoveringEnvoys = source._discoveringEnvoys[phase];
                if (discoveringEnvoys.Any())
                {
                    _discoveringEnvoys.AddRange(phase, discoveringEnvoys);
                }
            }
        }

        /// <summary>
        /// Duplicates an existing <see cref="LinkingMessage"/> with a changed severity.
        /// </summary>
        /// <param name="message">The existing <see cref="LinkingMessage"/> to duplicate.</param>
        /// <param name="messageSeverity">The severity of the new <see cref="LinkingMessage"/></param>
        public LinkingMessage(LinkingMessage message, MessageSeverity messageSeverity)
            : base(message, messageSeverity)
        {
            // Same full copy as above with a new severity.
            // DuplicateMessagesToIncludeDisabledErrorMessages builds its Disabled twins with this
            // constructor.
            TargetName = message.TargetName;
            TargetEnvoy = message.TargetEnvoy;
            HintElement = message.HintElement;
            ReportingEnvoy = message.ReportingEnvoy;
            foreach (CompilePhase phase in Enum.GetValues(typeof(CompilePhase)))
            {
                IEnumerable<Envoy> discoveringEnvoys = message._discoveringEnvoys[phase];
                if (discoveringEnvoys.Any())
                {
                    _discoveringEnvoys.AddRange(phase, discoveringEnvoys);
                }
            }
        }

        /// <inheritdoc />
        public override string ReportingElementName
        {
            // TargetEnvoy is preferred so that a rename shows the current name. TargetName.Last is
            // the fallback when there is no envoy.
            get
            {
                // We need to keep the name up-to-date if it's changed or at least avoid NullReferenceException.
                // CAR 504823
                return TargetEnvoy == null ? TargetName.Last : TargetEnvoy.Documentation.InstanceName;
            }
        }

        /// <summary>
        /// The qualified name of the target of the dependency or linking error.
        /// </summary>
        public QualifiedName TargetName { get; private set; }

        /// <summary>
        /// The target envoy of a linking message. This is used in conjunction with TargetName. Since we need to persist the TargetName in EnvoyManagers we cannot change TargetName
        /// without changing the file format. In the new file format we will change the concept of TargetAffectorType so that it is Dependable rather then TargetName. This
        /// dependable is given to us by ReferenceResult's plugin. Once we do this we should never need quailfied name an always have the targetEnvoy. For now it will stay stay optional.
        /// </summary>
        public Envoy TargetEnvoy { get; private set; }

        /// <inheritdoc />
        public override Element HintElement { get; }

        /// <summary>
        /// Gets the Envoy that reports the message. (where looked for the problem, not where found it).
        /// </summary>
        public Envoy ReportingEnvoy { get; private set; }

        /// <summary>
        /// Gets the discovering envoy collection.
        /// </summary>
        public IEnumerable<Envoy> DiscoveringEnvoys(CompilePhase compilePhase)
        {
            // A phase with no discoverers yields an empty sequence, which IsReportedInPhase
            // depends on.
            return _discoveringEnvoys[compilePhase];
        }

        /// <summary>
        /// Gets all the discovering envoys from the discovering envoy collection.
        /// </summary>
        public IEnumerable<Envoy> DiscoveringEnvoys()
        {
            return _discoveringEnvoys.AllPhasesAsEnumerable;
        }

        /// <summary>
        /// Determines whether this message was discovered during the specified phase.
        /// </summary>
        public bool IsReportedInPhase(CompilePhase phase)
        {
            // A phase counts as reported only while at least one envoy, possibly null, is recorded
            // for it.
            return DiscoveringEnvoys(phase).Any();
        }

        /// <summary>
        /// Phase only moves toward an earlier value, so the message is owned by the earliest phase
        /// that found it.
        /// </summary>
        public void AddDiscoveringEnvoys(CompilePhase phase, IEnumerable<Envoy> discoveringEnvoys)
        {
            _discoveringEnvoys.AddRange(phase, discoveringEnvoys);
            // This relies on the order of the CompilePhase enum values.
            if (phase < Phase)
            {
                Phase = phase;
            }
        }

        public void AddDiscoveringEnvoys(CompilePhase phase, Envoy discoveringEnvoy)
        {
            AddDiscoveringEnvoys(phase, discoveringEnvoy.ToEnumerable());
        }

        /// <summary>
        /// Removes a single phase from the discovering envoys
        /// </summary>
        /// <param name="phaseToRemove">The phase to remove from the discovering envoy collection</param>
        /// <returns>true if the message is now obsolete and should no longer report the error</returns>
        public bool RemovePhaseAndCheckObsolete(CompilePhase phaseToRemove)
        {
            // The whole phase is cleared. The message survives only if another phase still holds
            // discoverers.
            _discoveringEnvoys.ClearPhase(phaseToRemove);
            return IsObsolete();
        }

        /// <summary>
        /// Removes a single discovering envoys
        /// </summary>
        /// <param name="envoyToRemove">The phase to remove from the discovering envoys</param>
        /// <returns>true if the message is now obsolete and should no longer report the error</returns>
        public bool RemoveEnvoyAndCheckObsolete(Envoy envoyToRemove, CompilePhase phase)
        {
            // Removes one discoverer from one phase. Others in the same phase keep the message
            // alive.
            _discoveringEnvoys.Remove(phase, envoyToRemove);
            return IsObsolete();
        }

        /// <summary>
        /// This function computes the obsoleteness of the message.
        /// Whenever a message is removed from a discovering envoys, the owning LinkingMessageCollection calls this function to see if the message
        /// is now obsolete and should not report the error.
        /// The LinkingMessageCollection calls this function to iterate thru all it's messages and updates it's collection accordingly
        /// </summary>
        /// <returns>true if the message is now obsolete and should no longer report the error</returns>
        internal bool IsObsolete()
        {
            // Null means no phase holds any discoverer.
            var firstPhaseToContainItems = _discoveringEnvoys.FirstCompilePhaseToContainItems();

            // return true when all the files have "removed" all their linking discoveries
            if (!firstPhaseToContainItems.HasValue)
                return true;

            // mark the phase with the remaining discoveries which will cause the message
            // to move to be owned by the next phase
            Phase = firstPhaseToContainItems.Value;
            // Phase may have moved to a later value here, after earlier phases were cleared.
            return false;
        }
    }
}
