using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.Compiler
{

    /// <summary>
    /// Informs a <see cref="CompilerService"/> that a <see cref="DependencyStatus.Disabled"/> dependency is an unresolved composite dependency or has unapplied changes, and that the <see cref="CompilerService"/> should be notified to compile when the disabled <see cref="Envoy"/> becomes enabled, resolved or upgraded.
    /// </summary>
    [Export(typeof(ILinkingMessageHandler))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class LinkedContextUnappliedChangesMessageHandler : LinkingMessageHandler
    {
        /// <summary>
        /// Gets the <see cref="MessageDescriptor"/> of this <see cref="ILinkingMessageHandler"/>
        /// </summary>
        public override MessageDescriptor Descriptor => MultiContextMessages.OutOfSyncWithLinkedContextError;

        /// <summary>
        /// Gets the severity of the message.
        /// </summary>
        public MessageSeverity MessageSeverity => MessageSeverity.Error;

        /// <inheritdoc/>
        public override LinkingMessage CreateLinkingMessage(Envoy reportingEnvoy, CompileSpecification compileSpecification, Element buildSpecSource, CompilePhase compilePhase, 
            QualifiedName targetName, Envoy targetEnvoy, DependencyStatus dependencyStatus)
        {
            // The text is the localized form of the descriptor's message, so it matches what
            // Descriptor reports.
            string linkedContextUnappliedChanges = LocalizedStrings.OutOfSyncWithLinkedContextError;

            // The target envoy is the given target and the hint element is the reporting envoy, so the
            // message is located on the file that reports it. The severity passed is the Error value
            // from MessageSeverity.
            return CreateLinkingMessageInternal(reportingEnvoy, compileSpecification, buildSpecSource, compilePhase,
                targetName, targetEnvoy, reportingEnvoy, dependencyStatus, linkedContextUnappliedChanges, MessageSeverity, Descriptor);
        }

        /// <inheritdoc/>
        public override HashSet<DependencyInfo> GetDependentEnvoys(Envoy callerEnvoy, CompileSpecification callerCompileSpecification,
            IEnumerable<LinkingMessageDependencyWithStatus> dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            // Is the caller in a .lvlink/.lunit/.lvlib that are in unapplied changes 
            if (SelfOrOwningEnvoyManagerRequireUnappliedChanges(callerEnvoy))
            {
                // Loop on all its linked files and find if they are being referenced or they are phantom
                IEnumerable<Envoy> linkedEnvoys = callerEnvoy.LinkedEnvoys;
                // Stays null until a linked envoy qualifies, so the caller gets null, not an empty
                // set, when none of the linked envoys have unapplied changes.
                HashSet<DependencyInfo> artificialDependency = null;
                // The loop stops at the first qualifying linked envoy, so the returned set never
                // holds more than one dependency.
                foreach (Envoy linkedEnvoy in linkedEnvoys)
                {
                    // Check if the linkedEnvoy itself has unapplied changes or a phantom
                    // Or if the context it links to has unapplied changes that would change information about linkedEnvoy
                    if (HasUnappliedChanges(linkedEnvoy) 
                        || HasUnappliedChanges(linkedEnvoy.GetEnvoyManager().ReferencingEnvoy))
                    {
                        // The set is created lazily so that null keeps meaning "no artificial
                        // dependency".
                        artificialDependency = artificialDependency ?? new HashSet<DependencyInfo>();
                        // The dependency is reported as Disabled so the compiler is notified to
                        // recompile when the linked envoy becomes enabled.
                        DependencyInfo dependencyInfo = new DependencyInfo(
                            linkedEnvoy.MakeAbsoluteQualifiedName(), linkedEnvoy, DependencyStatus.Disabled);
                        artificialDependency.Add(dependencyInfo);
                        // One dependency is enough to make the caller recompile, so the rest of
                        // the linked envoys are not checked.
                        break;
                    }
                }

                // If there are artificial dependencies, then return them and tell the envoyManager that it should not
                // consider the error "Cannot check LinkedContext".
                if (artificialDependency != null && artificialDependency.Any())
                {
                    // False removes the manager-level message from the other source files, since
                    // this caller now tracks the linked changes through a dependency.
                    UpdateLinkingMessageOnEnvoyManagerSourceFiles(callerEnvoy, false);
                }

                // This branch returns null when no linked envoy or linked context has unapplied
                // changes.
                return artificialDependency;
            }

            // Detect dependency changed
            // If the caller contains a valid reference to and the referenced manager has unapplied changes, add an artificial 
            // dependency on the builder.
            if (callerEnvoy.LoadedLinkedEnvoys.Any() && !HasUnappliedChanges(callerEnvoy))
            {
                // True recreates the manager-level message on the other source files, because this
                // caller has loaded linked envoys but no unapplied changes of its own.
                UpdateLinkingMessageOnEnvoyManagerSourceFiles(callerEnvoy, true);
            }

            // Callers outside the unapplied-changes case never receive artificial dependencies.
            return null;
        }
        
        /// Update the "cannot check linked context" message on other source files of the manager containing "callerEnvoy".
        /// The message to update is located at the envoy manager level and thus is not the "responsibility" of the callerEnvoy.
        /// The envoy manager doesn't signal a "ref change" error since it doesn't have a reference on "callerEnvoy".
        /// This function is called multiple times when the "cannot check linked context" message is created or removed, 
        /// which allows to update multiple tabs.
        private void UpdateLinkingMessageOnEnvoyManagerSourceFiles(Envoy envoy, bool isEnvoyValidNow)
        {
            // Envoys that are not in a referenced manager have no manager-level message to update.
            EnvoyManager envoyManager = envoy.GetReferencedEnvoyManager();
            if (envoyManager == null)
            {
                return;
            }

            // The read lock keeps the manager's source file list and referencing envoy stable
            // while they are enumerated.
            using (envoyManager.AcquireModelReadLock())
            {
                // A referencing envoy in an invalid state cannot anchor the message, so nothing is
                // changed.
                if (!envoyManager.ReferencingEnvoy.IsValidState())
                {
                    return;
                }

                // Only referenced file envoys have their own compiler service that can hold the
                // message.
                IEnumerable<Envoy> otherSourceFileEnvoys = envoyManager.EnvoysInSourceFile.Where(e => e.IsReferencedFileEnvoy());
                foreach (Envoy otherSourceFileEnvoy in otherSourceFileEnvoys)
                {
                    CompilerService compilerServiceOnSourceUnderModification = CompilerServiceHelper.GetCompilerService(otherSourceFileEnvoy);
                    // Files that still require unapplied changes are skipped. For those files the
                    // artificial dependency takes the place of the message.
                    if (compilerServiceOnSourceUnderModification != null && !RequiresUnappliedChangesFromLinkedManagers(otherSourceFileEnvoy))
                    {
                        // The message targets the manager's referencing envoy under its absolute
                        // name, so every file gets an equal message and a later call can find and
                        // remove it.
                        LinkingMessage messageToCreateOrRemove = CreateLinkingMessage(otherSourceFileEnvoy,
                            compilerServiceOnSourceUnderModification.DefaultCompileSpecification,
                            compilerServiceOnSourceUnderModification.GetBuildSpecReferenceElement(compilerServiceOnSourceUnderModification.DefaultBuildSpec),
                            CompilePhase.SemanticAnalysis, envoyManager.MakeAbsoluteQualifiedName(), envoyManager.ReferencingEnvoy, DependencyStatus.Enabled);

                        // The flag decides whether this message is added or removed on that file
                        // and its dependents.
                        NotifyDependentsOfLinkingChangeAndApplyToSelf(compilerServiceOnSourceUnderModification, isEnvoyValidNow, messageToCreateOrRemove, null);
                    }
                }
            }
        }

        /// <summary>
        /// If this <see cref="Envoy"/> itself or the manager containing this <see cref="Envoy"/> requires unapplied changes from linked managers,
        /// then it means that someone is doing linked xcontext stuff, so we should be prepare and report tons of dependencies.
        /// </summary>
        private static bool SelfOrOwningEnvoyManagerRequireUnappliedChanges(Envoy callerEnvoy)
        {
            // EnvoyManager is dereferenced without a null check, so callerEnvoy must belong to a
            // manager.
            return RequiresUnappliedChangesFromLinkedManagers(callerEnvoy) ||
                   RequiresUnappliedChangesFromLinkedManagers(callerEnvoy.EnvoyManager.ReferencingEnvoy);
        }

        private static bool RequiresUnappliedChangesFromLinkedManagers(Envoy envoy)
        {
            // Any null in the chain gives false, so envoys with no definition or no transaction
            // manager never require unapplied changes.
            return envoy?.ReferenceDefinition?.TransactionManager?.RequiresUnappliedChangesFromLinkedManagers == true;
        }

        private static bool HasUnappliedChanges(Envoy envoy)
        {
            // Accepts null, which is needed for the GetEnvoyManager().ReferencingEnvoy argument in
            // the caller.
            return envoy?.ReferenceDefinition?.TransactionManager?.HasUnappliedChangesForLinkedManagers == true;
        }

        /// <inheritdoc cref="ILinkingMessageHandler.AppliesToMessage"/>
        public override bool AppliesToMessage(LinkingMessage message)
        {
            return IsLinkedHaveUnappliedChangesMessage(message);
        }

        private bool IsLinkedHaveUnappliedChangesMessage(IMessage message)
        {
            // The category check excludes other kinds of messages that might share this
            // descriptor.
            return message != null && message.Category == CompilerServiceErrorMessages.LinkingCategory &&
                   message.Descriptor == Descriptor;
        }
    }
}
