using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A helper struct for evaluating all linking message changes for a given <see cref="CompilerService"/> for a given phase.
    /// </summary>
    internal struct LinkingMessageChanges
    {
        /// <summary>
        /// Each result list stays null until its first entry is added, so a null list means
        /// "nothing of this kind" and AnyChangesToNotify depends on that.
        /// </summary>
        private List<LinkingMessage> _brandNewLinkingMessages;
        private List<LinkingMessage> _obsoleteLinkingMessages;
        private List<LinkingMessage> _outdatedLinkingMessages;
        private List<LinkingMessage> _cachedLinkingMessagesReportedByUs;
        private List<LinkingMessage> _cachedLinkingMessagesReportedByDescendents;
        /// <summary>
        /// Keyed by target name, descriptor and severity, so the same target reported at Warning
        /// and at ErrorRequiringFix gives two separate entries.
        /// </summary>
        private Dictionary<Tuple<QualifiedName, MessageDescriptor, MessageSeverity>, LinkingMessage> _cachedMessagesNotFromThisPhase;
        private readonly CompilerService _compilerService;
        private readonly CompilePhase _compilePhase;
        private readonly Envoy _currentEnvoy;
        private readonly CompileSpecification _compileSpecification;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkingMessageChanges"/> struct.
        /// </summary>
        /// <param name="compilerService">The compiler service for which to compute linking message changes.</param>
        /// <param name="compileSpecification">The compile specification for which linking message changes are being reported.</param>
        /// <param name="compilePhase">The compile phase through which linking messages are being reported.</param>
        public LinkingMessageChanges(CompilerService compilerService, CompileSpecification compileSpecification, CompilePhase compilePhase)
        {
            _compilerService = compilerService;
            _compilePhase = compilePhase;
            _currentEnvoy = compilerService.AssociatedEnvoy;
            _compileSpecification = compileSpecification;
            // The cache must be built here, before either Evaluate method runs, because both of
            // them read only the cached lists and never read the envoy's messages again.
            CacheLinkingMessages(_currentEnvoy.MessageScope.AllMessages.GetMessages(_currentEnvoy));
        }

        /// <summary>
        /// Gets the collection of brand-new linking messages to report.
        /// </summary>
        public List<LinkingMessage> BrandNewLinkingMessages => _brandNewLinkingMessages;

        /// <summary>
        /// Gets all linking messages whose dependencies were found (and were not supposed to be found) after running all linking message handlers.
        /// </summary>
        public IEnumerable<LinkingMessage> ObsoleteLinkingMessages => _obsoleteLinkingMessages ?? Enumerable.Empty<LinkingMessage>();

        /// <summary>
        /// Gets the collection of outdated linking messages to report.
        /// </summary>
        public List<LinkingMessage> OutdatedLinkingMessages => _outdatedLinkingMessages;

        /// <summary>
        /// Falls back to an empty sequence because the backing list is only created once a message
        /// reported by this envoy is found in the current phase.
        /// </summary>
        private IEnumerable<LinkingMessage> CachedMessagesReportedByUs => _cachedLinkingMessagesReportedByUs ?? Enumerable.Empty<LinkingMessage>();

        private IEnumerable<LinkingMessage> CachedMessagesReportedByOurDescendents => _cachedLinkingMessagesReportedByDescendents ?? Enumerable.Empty<LinkingMessage>();

        /// <summary>
        /// Gets a value indicating whether there are any changes to notify to the <see cref="Envoy"/> and its dependents.
        /// </summary>
        public bool AnyChangesToNotify => BrandNewLinkingMessages != null || OutdatedLinkingMessages != null;

        /// <summary>
        /// Evaluates whether any linking messages that were previously reported by the <see cref="Envoy"/> are now invalid.
        /// </summary>
        /// <param name="allDependencies">All of the dependencies of the envoy. The set is provided purposefully to make this method O(1).</param>
        /// <param name="linkingMessageHandlers">All the linking message handlers that apply to this project.</param>
        /// <param name="dependencies">The collection of the dependencies with status of the Envoy.</param>
        /// <param name="resolvedDependencies">The dictionary containing the resolved dependencies of this envoy for this compile specification</param>
        public void EvaluateMessagesReportedByUs(
            HashSet<QualifiedNameWithDependencyStatus> allDependencies,
            IEnumerable<ILinkingMessageHandler> linkingMessageHandlers,
            IEnumerable<LinkingMessageDependencyWithStatus> dependencies,
            IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            // Each handler removes the entries it matches from its own dependentEnvoysWithError
            // set through IsMessageStillValidForThisPhase, so whatever is left in the set after
            // the inner loop is reported as new.
            foreach (var linkingMessageHandler in linkingMessageHandlers)
            {
                // Returns null when no dependency handled by this handler is broken, and in that
                // case every cached message the handler applies to fails the validity check.
                var dependentEnvoysWithError = linkingMessageHandler.GetDependentEnvoys(_compilerService.AssociatedEnvoy, _compileSpecification, dependencies, resolvedDependencies);

                foreach (var linkingMessage in CachedMessagesReportedByUs)
                {
                    if (linkingMessageHandler.AppliesToMessage(linkingMessage))
                    {
                        // Severity is adjusted before the validity check, so a dependency that
                        // switched between enabled and disabled keeps its message at the new
                        // severity and does not count as a new problem.
                        var updatedLinkingMessage =
                            linkingMessageHandler.UpdateMessageSeverityFromCorrespondingDependencyInfo(linkingMessage, dependentEnvoysWithError);
                        if (linkingMessageHandler.IsMessageStillValidForThisPhase(updatedLinkingMessage, dependentEnvoysWithError))
                        {
                            // We remove the reference to the message in the cached linking message hack below, so we should copy our linking message in
                            // order to make sure that the linking messages we load from the envoy are the same linking messages that live inside of the
                            // compile specification, and are proper reference types.
                            ReAddMessageToDefinition(new LinkingMessage(updatedLinkingMessage));
                        }
                        else if (updatedLinkingMessage.RemovePhaseAndCheckObsolete(_compilePhase))
                        {
                            HandleMessageObsolete(updatedLinkingMessage, allDependencies);
                        }
                        else
                        {
                            ReAddMessageToDefinition(updatedLinkingMessage);
                        }
                    }
                }

                // The set may be null, and it may be empty once every cached message has claimed
                // its entry, in which case nothing new is reported.
                if (dependentEnvoysWithError != null)
                {
                    ReportNewLinkingMessagesForThisPhase(linkingMessageHandler, dependentEnvoysWithError);
                }
            }
        }

        private void HandleMessageObsolete(LinkingMessage message, HashSet<QualifiedNameWithDependencyStatus> dependencies)
        {
            // A missing dependency that now resolves, whether enabled or disabled, counts as
            // obsolete, because the dependency is now found; every other message that has
            // disappeared is only outdated.
            if (message.Descriptor == CompilerServiceErrorMessages.UnresolvableOrUnloadedDependency)
            {
                var doesNowExist = dependencies.Contains(new QualifiedNameWithDependencyStatus(message.TargetName, DependencyStatus.Enabled)) ||
                                   dependencies.Contains(new QualifiedNameWithDependencyStatus(message.TargetName, DependencyStatus.Disabled));
                if (doesNowExist)
                {
                    AddObsoleteMessage(message);
                    return;
                }
            }
            AddOutdatedMessage(message);
        }

        private void ReportNewLinkingMessagesForThisPhase(ILinkingMessageHandler linkingMessageHandler, IEnumerable<DependencyInfo> dependenciesWithError)
        {
            foreach (var targetNameAndEnvoyWithErrorState in dependenciesWithError)
            {
                var targetName = targetNameAndEnvoyWithErrorState.TargetName;
                var targetEnvoy = targetNameAndEnvoyWithErrorState.Envoy;

                // The severity in the key follows the same rule as CreateLinkingMessageInternal
                // (Enabled gives ErrorRequiringFix, otherwise Warning), so it matches messages
                // cached from other phases.
                if (!TryGetCachedMessageNotFromPhase(
                    Tuple.Create(
                        targetName,
                        linkingMessageHandler.Descriptor,
                        targetNameAndEnvoyWithErrorState.DependencyStatus == DependencyStatus.Enabled
                            ? MessageSeverity.ErrorRequiringFix // Enabled dependency didn't resolve, we need to fix it (stronger error)
                            : MessageSeverity.Warning), // Disabled dependency, it's a warning so that the user knows something's wrong, but not very serious
                    out var message))
                {
                    var linkingMessage = linkingMessageHandler.CreateLinkingMessage(
                        _compilerService.AssociatedEnvoy,
                        _compileSpecification,
                        _compilerService.GetBuildSpecReferenceElement(_compileSpecification.BuildSpec),
                        _compilePhase,
                        targetName,
                        targetEnvoy,
                        targetNameAndEnvoyWithErrorState.DependencyStatus);
                    // A descendant that already reported the same problem has its cached copy
                    // removed, so EvaluateDescendentMessages will not mark that copy outdated
                    // afterwards, and the message is re-added instead of being reported as brand
                    // new.
                    var matchingMessageFromDescendents = LinkingMessageHelper.FindLinkingMessage(CachedMessagesReportedByOurDescendents, linkingMessage, _compileSpecification);
                    if (matchingMessageFromDescendents != null)
                    {
                        _cachedLinkingMessagesReportedByDescendents.Remove(matchingMessageFromDescendents);
                        ReAddMessageToDefinition(linkingMessage);
                    }
                    else
                    {
                        AddBrandNewMessageToDefinition(linkingMessage);
                    }
                }
                else
                {
                    // The same problem already exists from another phase, so this phase is
                    // recorded as a discoverer on that message instead of creating a duplicate.
                    message.AddDiscoveringEnvoys(_compilePhase, _currentEnvoy);
                }
            }
        }

        private void CacheLinkingMessages(IEnumerable<IMessage> messages)
        {
            // The field is copied into a local because the lambda cannot capture 'this' inside a
            // struct.
            var compileSpecification = _compileSpecification;
            // A message can end up in both a phase-specific list and the other-phase dictionary,
            // when it is reported in this phase and also in another one.
            foreach (var linkingMessage in messages.Where(m => LinkingMessageHelper.IsNonObsoleteLinkingMessage(m, compileSpecification)).Cast<LinkingMessage>())
            {
                if (linkingMessage.IsReportedInPhase(_compilePhase))
                {
                    if (linkingMessage.ReportingEnvoy == _currentEnvoy)
                    {
                        CacheLinkingMessageReportedByUs(linkingMessage);
                    }
                    else
                    {
                        CacheDescendentLinkingMessage(linkingMessage);
                    }
                }

                if (IsReportedInAnotherPhase(linkingMessage))
                {
                    CacheMessagesNotFromThisPhase(linkingMessage);
                }
            }
        }

        /// <summary>
        /// Evaluates the linking messages reported by this <see cref="Envoy"/>'s dependents.
        /// </summary>
        /// <param name="messagesFromDescendents">The collection of messages disovered by this <see cref="Envoy"/>'s descendents.</param>
        public void EvaluateDescendentMessages(List<LinkingMessage> messagesFromDescendents)
        {
            // Descendant messages cached for this phase are checked against the fresh list; any
            // that do not appear in it lose this phase.
            foreach (var linkingMessage in CachedMessagesReportedByOurDescendents)
            {
                // If messagesFromDescendents is null, we know that none of our descendents contain compile errors. Otherwise all the messages
                // from our descendents still exist in this envoy (and we might have some new ones, too).
                if (messagesFromDescendents != null)
                {
                    var messageFromEnvoy = LinkingMessageHelper.FindLinkingMessage(messagesFromDescendents, linkingMessage, _compileSpecification);
                    // MessageToKeep can be false if the target of the linking message is in another phase and was reported once from here and once from another phase.
                    if (messageFromEnvoy != null && messagesFromDescendents.Remove(messageFromEnvoy))
                    {
                        ReAddMessageToDefinition(new LinkingMessage(messageFromEnvoy)); // See the comment on LinkingMessage copy constructor for why we're doing this.
                        continue;
                    }
                }

                if (linkingMessage.RemovePhaseAndCheckObsolete(_compilePhase))
                {
                    AddOutdatedMessage(linkingMessage);
                }
                else
                {
                    ReAddMessageToDefinition(linkingMessage);
                }
            }

            // A null list means no descendant has errors, so after the loop above there is nothing
            // new to add.
            if (messagesFromDescendents == null)
            {
                return;
            }

            foreach (var linkingMessage in messagesFromDescendents)
            {
                if (!TryGetCachedMessageNotFromPhase(Tuple.Create(linkingMessage.TargetName, linkingMessage.Descriptor, linkingMessage.Severity), out var message))
                {
                    // A match among our outdated messages means the problem still exists, only
                    // discovered through a descendant now, so it is taken back out of the outdated
                    // list and re-added.
                    var matchingMessageFromUs = _outdatedLinkingMessages == null ? null : LinkingMessageHelper.FindLinkingMessage(_outdatedLinkingMessages, linkingMessage, _compileSpecification);
                    if (matchingMessageFromUs != null)
                    {
                        _outdatedLinkingMessages.Remove(matchingMessageFromUs); // It was an outdated message, but still there, so all we need is to readd it.
                        ReAddMessageToDefinition(linkingMessage);
                    }
                    else if (LinkingMessageHelper.FindLinkingMessage(CachedMessagesReportedByUs, linkingMessage, _compileSpecification) == null)
                    {
                        AddBrandNewMessageToDefinition(linkingMessage);
                    }
                }
                else
                {
                    message.AddDiscoveringEnvoys(_compilePhase, linkingMessage.DiscoveringEnvoys(_compilePhase));
                }
            }
        }

        /// <summary>
        /// True when at least one discovering envoy belongs to a phase other than the current one.
        /// </summary>
        private bool IsReportedInAnotherPhase(LinkingMessage linkingMessage)
        {
            return linkingMessage.DiscoveringEnvoys(_compilePhase).Count() < linkingMessage.DiscoveringEnvoys().Count();
        }

        private void ReAddMessageToDefinition(LinkingMessage message)
        {
            SetMessageOutOfDateIfNecessaryAndAddToEnvoy(message);
        }

        private void AddBrandNewMessageToDefinition(LinkingMessage message)
        {
            SetMessageOutOfDateIfNecessaryAndAddToEnvoy(message);
            AddBrandNewMessage(message);
        }

        private void SetMessageOutOfDateIfNecessaryAndAddToEnvoy(LinkingMessage message)
        {
            SetMessageOutOfDateIfPhaseAlreadyComplete(message);
            _currentEnvoy.MessageScope.AllMessages.Add(_currentEnvoy, message);
        }

        private void SetMessageOutOfDateIfPhaseAlreadyComplete(LinkingMessage message)
        {
            // We can still add updated linking messages for phases that are already completed. We need to mark
            // those as out-of-datae so that they run the next time within the next CompileRequest.
            // See comment in CompilerService.EvaluateExpression([...]) for more information.
            if ((message.Phase == _compilePhase) && _compilerService.IsPhaseComplete(_compileSpecification, _compilePhase))
            {
                message.OutOfDate = true;
            }
        }

        private bool TryGetCachedMessageNotFromPhase(Tuple<QualifiedName, MessageDescriptor, MessageSeverity> targetNameAndCode, out LinkingMessage message)
        {
            if (_cachedMessagesNotFromThisPhase == null)
            {
                message = null;
                return false;
            }
            return _cachedMessagesNotFromThisPhase.TryGetValue(targetNameAndCode, out message);
        }

        private void CacheLinkingMessageReportedByUs(LinkingMessage message)
        {
            _cachedLinkingMessagesReportedByUs ??= new List<LinkingMessage>(); // Lazily initialize
            _cachedLinkingMessagesReportedByUs.Add(message);
        }

        private void CacheDescendentLinkingMessage(LinkingMessage message)
        {
            _cachedLinkingMessagesReportedByDescendents ??= new List<LinkingMessage>(); // Lazily initialize
            _cachedLinkingMessagesReportedByDescendents.Add(message);
        }

        private void CacheMessagesNotFromThisPhase(LinkingMessage message)
        {
            if (!TryGetCachedMessageNotFromPhase(Tuple.Create(message.TargetName, message.Descriptor, message.Severity), out var existingMessage))
            {
                // When an equal key already exists, the discoverer is merged into the existing
                // entry, so Add never sees a duplicate key.
                _cachedMessagesNotFromThisPhase ??= new Dictionary<Tuple<QualifiedName, MessageDescriptor, MessageSeverity>, LinkingMessage>(); // Lazily initialize
                _cachedMessagesNotFromThisPhase.Add(Tuple.Create(message.TargetName, message.Descriptor, message.Severity), message);
            }
            else
            {
                existingMessage.AddDiscoveringEnvoys(message.Phase, message.ReportingEnvoy);
            }
        }

        private void AddBrandNewMessage(LinkingMessage message)
        {
            _brandNewLinkingMessages ??= new List<LinkingMessage>(); // Lazily initialize
            _brandNewLinkingMessages.Add(message);
        }

        private void AddObsoleteMessage(LinkingMessage message)
        {
            _obsoleteLinkingMessages ??= new List<LinkingMessage>(); // Lazily initialize
            _obsoleteLinkingMessages.Add(message);
        }

        private void AddOutdatedMessage(LinkingMessage message)
        {
            _outdatedLinkingMessages ??= new List<LinkingMessage>(); // Lazily initialize
            _outdatedLinkingMessages.Add(message);
        }
    }
}
