using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Represents a tuple of dependency name and dependency status
    /// </summary>
    public struct LinkingMessageDependencyWithStatus : System.IEquatable<LinkingMessageDependencyWithStatus>
    {
        /// <summary>
        /// The Dependency
        /// </summary>
        public LinkingMessageDfirDependency Dependency { get; }
        /// <summary>
        /// The DependencyStatus
        /// </summary>
        public DependencyStatus DependencyStatus { get; }

        /// <summary>
        /// Gets the QualifiedName
        /// </summary>
        public QualifiedName QualifiedName => Dependency.DependeeName.QualifiedName;

        /// <summary>
        /// Gets the Compile Specification
        /// </summary>
        public CompileSpecification CompileSpecification => DfirDependencyNameStagingUtilities.ConvertToCompileSpecificationDuringMigration(Dependency.DependeeName);

        /// <summary>
        /// Initializes a new instance of LinkingMessageDependencyWithStatus
        /// </summary>
        /// <param name="entry">The DfirDependencyEntry</param>
        public LinkingMessageDependencyWithStatus(DfirDependencyEntry entry)
        {
            // This cast throws if the entry's dependency is not a LinkingMessageDfirDependency, so
            // only such entries may be wrapped.
            Dependency = (LinkingMessageDfirDependency)entry.Dependency;
            DependencyStatus = entry.DependencyStatus;
        }

        /// <summary>
        /// Check the equality of two LinkingMessageDependencyWithStatus
        /// </summary>
        public bool Equals(LinkingMessageDependencyWithStatus other)
        {
            if (!Dependency.Equals(other.Dependency))
            {
                return false;
            }
            if (!DependencyStatus.Equals(other.DependencyStatus))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check the equality of obj with LinkingMessageDependencyWithStatus
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            // Boxed values of other types, including null, always compare as unequal.
            return obj is LinkingMessageDependencyWithStatus && Equals((LinkingMessageDependencyWithStatus)obj);
        }

        /// <summary>
        /// HashCode
        /// </summary>
        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so equal values always produce the same hash.
            return HashCodeHelper.CombineHashCodes(Dependency.GetHashCode(), DependencyStatus.GetHashCode());
        }

        /// <summary>
        /// Check the Equality of left with right
        /// </summary>
        public static bool operator ==(LinkingMessageDependencyWithStatus left, LinkingMessageDependencyWithStatus right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Check the non Equality of left with right
        /// </summary>
        public static bool operator !=(LinkingMessageDependencyWithStatus left, LinkingMessageDependencyWithStatus right)
        {
            return !(left == right);
        }
    }

    /// <summary>
    /// Abstract LinkingMessageHandler
    /// </summary>
    public abstract class LinkingMessageHandler : ILinkingMessageHandler
    {
        /// <summary>
        /// Creates a linking message
        /// </summary>
        /// <param name="reportingEnvoy">The reportingEnvoy</param>
        /// <param name="compileSpecification">The compileSpecification</param>
        /// <param name="buildSpecSource">The buildSpecSource</param>
        /// <param name="compilePhase">The compilePhase</param>
        /// <param name="targetName">The targetName</param>
        /// <param name="targetEnvoy">The targetEnvoy</param>
        /// <param name="dependencyStatus">The dependencyStatus</param>
        public abstract LinkingMessage CreateLinkingMessage(
            Envoy reportingEnvoy,
            CompileSpecification compileSpecification,
            Element buildSpecSource,
            CompilePhase compilePhase,
            QualifiedName targetName,
            Envoy targetEnvoy,
            DependencyStatus dependencyStatus);

        /// <summary>
        /// Gets the message descriptor
        /// </summary>
        public abstract MessageDescriptor Descriptor { get; }

        /// <summary>
        /// Gets a collection of dependent envoys and their corresponding error state that are broken, or null if it is not broken anywhere.
        /// </summary>
        /// <param name="callerEnvoy">The calling Envoy</param>
        /// <param name="callerCompileSpecification">The ompileSpecification of the callerEnvoy</param>
        /// <param name="dependencies">The dependencies of the callerEnvoy</param>
        /// <param name="resolvedDependencies">The resolved dependencies of the callerEnvoy</param>
        public abstract HashSet<DependencyInfo> GetDependentEnvoys(
            Envoy callerEnvoy,
            CompileSpecification callerCompileSpecification,
            IEnumerable<LinkingMessageDependencyWithStatus> dependencies,
            IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies);

#region Protected Methods

        /// <summary>
        /// Creates a Linking Message
        /// </summary>
        /// <param name="reportingEnvoy">The reportingEnvoy</param>
        /// <param name="compileSpecification">The compileSpecification</param>
        /// <param name="buildSpecSource">The buildSpecSource</param>
        /// <param name="compilePhase">The compilePhase</param>
        /// <param name="targetName">The targetName</param>
        /// <param name="targetEnvoy">The targetEnvoy</param>
        /// <param name="dependencyStatus">The dependencyStatus</param>
        /// <param name="errorMessage">The errorMessage</param>
        /// <param name="messageSeverity">The messageSeverity</param>
        /// <param name="descriptor">The descriptor</param>
        protected LinkingMessage CreateLinkingMessageInternal(
            Envoy reportingEnvoy,
            CompileSpecification compileSpecification,
            Element buildSpecSource,
            CompilePhase compilePhase,
            QualifiedName targetName,
            Envoy targetEnvoy,
            DependencyStatus dependencyStatus,
            string errorMessage,
            MessageSeverity messageSeverity,
            MessageDescriptor descriptor)
        {
            // If there is no target envoy, the reporting envoy is used as the hint element, so the
            // message always has an element to point to.
            return CreateLinkingMessageInternal(reportingEnvoy, compileSpecification, buildSpecSource, compilePhase, targetName, targetEnvoy, targetEnvoy ?? reportingEnvoy, dependencyStatus, errorMessage, messageSeverity, descriptor);
        }

        /// <summary>
        /// Creates a Linking Message
        /// </summary>
        /// <param name="reportingEnvoy">The reportingEnvoy</param>
        /// <param name="compileSpecification">The compileSpecification</param>
        /// <param name="buildSpecSource">The buildSpecSource</param>
        /// <param name="compilePhase">The compilePhase</param>
        /// <param name="targetName">The targetName</param>
        /// <param name="targetEnvoy">The targetEnvoy</param>
        /// <param name="hintElement">The hintElemennt</param>
        /// <param name="dependencyStatus">The dependencyStatus</param>
        /// <param name="errorMessage">The errorMessage</param>
        /// <param name="messageSeverity">The messageSeverity</param>
        /// <param name="descriptor">The descriptor</param>
        protected LinkingMessage CreateLinkingMessageInternal(
            Envoy reportingEnvoy,
            CompileSpecification compileSpecification,
            Element buildSpecSource,
            CompilePhase compilePhase,
            QualifiedName targetName,
            Envoy targetEnvoy,
            Element hintElement,
            DependencyStatus dependencyStatus,
            string errorMessage,
            MessageSeverity messageSeverity,
            MessageDescriptor descriptor)
        {
            return new LinkingMessage(
                reportingEnvoy,
                buildSpecSource,
                compilePhase,
                dependencyStatus == DependencyStatus.Enabled
                    ? messageSeverity
                    : MessageSeverity.Warning,
                descriptor,
                targetName,
                targetEnvoy,
                hintElement,
                compileSpecification,
                errorMessage);
        }
#endregion

#region Virtual Methods

        /// <summary>
        /// Called before the CompilerService decides the linking validity of an envoy.
        /// </summary>
        /// <param name="compilerService">The compilerService from which this message is called.</param>
        /// <param name="compileSpecification">The compile specification for which this is being computed.</param>
        /// <param name="phase">The compile phase.</param>
        /// <param name="dependencies">The dependencies of all the envoys loaded in the workspace.</param>
        public virtual void PreCheckLinkingValidity(
            CompilerService compilerService,
            CompileSpecification compileSpecification,
            CompilePhase phase,
            AllDependencies dependencies)
        {
        }

        /// <summary>
        /// Returns true of this linking message handler should apply to the given linking message.
        /// </summary>
        /// <param name="message">The linking message.</param>
        /// <returns>True if this linking message applies to the given target.</returns>
        public virtual bool AppliesToMessage(LinkingMessage message)
        {
            // The default match is on descriptor alone; handlers that share a descriptor have to
            // override this to avoid claiming each other's messages.
            return message.Descriptor == Descriptor;
        }

        /// <summary>
        /// Returns whether this message is still applicable for this phase.
        /// </summary>
        /// <param name="message">The message to evaluate.</param>
        /// <param name="dependentEnvoys">The set of all envoys with this error.</param>
        public bool IsMessageStillValidForThisPhase(
            LinkingMessage message,
            HashSet<DependencyInfo> dependentEnvoys)
        {
            // This has a side effect: the matching entry is removed from the set, so that whatever
            // remains after all cached messages have been checked is treated as brand new. The
            // Enabled status is tried first, then Disabled.
            return dependentEnvoys != null &&
                (
                    dependentEnvoys.Remove(new DependencyInfo(message.TargetName, message.TargetEnvoy, DependencyStatus.Enabled)) ||
                    dependentEnvoys.Remove(new DependencyInfo(message.TargetName, message.TargetEnvoy, DependencyStatus.Disabled))
                );
        }

        /// <summary>
        /// Updates the message severity based on the stored environment configuration.
        /// </summary>
        /// <param name="message">The message to update.</param>
        /// <param name="dependentEnvoys">The set of all envoys with this error.</param>
        /// <returns>The updated linking message.</returns>
        public LinkingMessage UpdateMessageSeverityFromCorrespondingDependencyInfo(
            LinkingMessage message,
            HashSet<DependencyInfo> dependentEnvoys)
        {
            // With no broken dependencies the same instance is returned unchanged, not a copy.
            if (dependentEnvoys == null)
            {
                return message;
            }
            var newSeverity = message.Severity;
            // An enabled dependency raises a message to an error (Warning becomes
            // ErrorRequiringFix, Advisory becomes ErrorSuppressible); a disabled one lowers it the
            // opposite way. Severities already at the target level are kept.
            if (dependentEnvoys.Contains(new DependencyInfo(message.TargetName, message.TargetEnvoy, DependencyStatus.Enabled)))
            {
                if (message.Severity == MessageSeverity.Warning)
                {
                    newSeverity = MessageSeverity.ErrorRequiringFix;
                }
                else if (message.Severity == MessageSeverity.Advisory)
                {
                    newSeverity = MessageSeverity.ErrorSuppressible;
                }
            }
            else if (dependentEnvoys.Contains(new DependencyInfo(message.TargetName, message.TargetEnvoy, DependencyStatus.Disabled)))
            {
                if (message.Severity == MessageSeverity.ErrorRequiringFix)
                {
                    newSeverity = MessageSeverity.Warning;
                }
                else if (message.Severity == MessageSeverity.ErrorSuppressible)
                {
                    newSeverity = MessageSeverity.Advisory;
                }
            }
            // A new instance is always returned when the set is non-null, even if the severity did
            // not change.
            return new LinkingMessage(message, newSeverity);
        }
#endregion

#region Propagation Methods

        /// <summary>
        /// Notifies all dependent sources of the change in applicability of this error.
        /// </summary>
        /// <param name="compilerService">The compiler service from which this is being notified.</param>
        /// <param name="isValidNow">True if the source is now valid, false otherwise.</param>
        /// <param name="compileSpecification">The compile specification.</param>
        protected void NotifyAllDependentSourcesOfLinkingChange(
            CompilerService compilerService,
            bool isValidNow,
            CompileSpecification compileSpecification)
        {
            var linkingMessage = CreateLinkingMessage(compilerService, compileSpecification);

            NotifyDependentSourcesOfLinkingChangeCore(compilerService, isValidNow, linkingMessage, null, false);
        }

        /// <summary>
        /// Notifies select dependent sources of the change in applicability of this error.
        /// </summary>
        /// <param name="compilerService">The compiler service from which this is being notified.</param>
        /// <param name="isValidNow">True if the source is now valid, false otherwise.</param>
        /// <param name="compileSpecification">The compile specification.</param>
        /// <param name="shouldPropagateToDependentSource">A callback to determine whether this error should be propagated to the source.</param>
        protected void NotifySpecificDependentSourcesOfLinkingChange(
            CompilerService compilerService,
            bool isValidNow,
            CompileSpecification compileSpecification,
            ShouldPropagateToDependentSource shouldPropagateToDependentSource)
        {
            var linkingMessage = CreateLinkingMessage(compilerService, compileSpecification);

            NotifyDependentSourcesOfLinkingChangeCore(compilerService, isValidNow, linkingMessage, shouldPropagateToDependentSource, false);
        }

        /// <summary>
        /// Notifies select dependent sources of the change in applicability of a given message and applies that message to its own envoy.
        /// </summary>
        /// <param name="compilerService">The compiler service from which this is being notified.</param>
        /// <param name="isValidNow">True if the source is now valid, false otherwise.</param>
        /// <param name="linkingMessage">The linking message to notify dependents about.</param>
        /// <param name="shouldPropagateToDependentSource">A callback to determine whether this error should be propagated to the source.</param>
        protected void NotifyDependentsOfLinkingChangeAndApplyToSelf(
            CompilerService compilerService,
            bool isValidNow,
            LinkingMessage linkingMessage,
            ShouldPropagateToDependentSource shouldPropagateToDependentSource)
        {
            NotifyDependentSourcesOfLinkingChangeCore(compilerService, isValidNow, linkingMessage, shouldPropagateToDependentSource, true);
        }

        private LinkingMessage CreateLinkingMessage(CompilerService compilerService, CompileSpecification compileSpecification)
        {
            var buildSpecSource = compilerService.GetBuildSpecReferenceElement(compileSpecification.BuildSpec);
            var thisEnvoy = compilerService.AssociatedEnvoy;

            // The message created here always targets this envoy itself, with phase
            // SemanticAnalysis and status Enabled, so that dependents see it as a full error.
            return CreateLinkingMessage(compilerService.AssociatedEnvoy, compileSpecification, buildSpecSource, CompilePhase.SemanticAnalysis, thisEnvoy.MakeAbsoluteQualifiedName(), thisEnvoy, DependencyStatus.Enabled);
        }

        private static void NotifyDependentSourcesOfLinkingChangeCore(
            CompilerService compilerService,
            bool isValidNow,
            LinkingMessage linkingMessage,
            ShouldPropagateToDependentSource shouldPropagateToDependentSource,
            bool applyMessageToSelf)
        {
            if (isValidNow)
            {
                // When removing a message from this envoy itself, the default compile
                // specification is used rather than the message's own specification.
                if (applyMessageToSelf)
                {
                    LinkingMessageHelper.RemoveLinkingMessages(
                        compilerService.AssociatedEnvoy,
                        compilerService.DefaultCompileSpecification,
                        linkingMessage.ToEnumerable());
                }
                // Removal from dependents uses the message's compile specification, which may
                // differ from the one used above for this envoy.
                compilerService.LinkingValidityChecker.RemoveLinkingMessageFromAllDependentSources(linkingMessage.CompileSpecification, linkingMessage.ToEnumerable());
            }
            else
            {
                compilerService.LinkingValidityChecker.NotifyDependentSourcesOfLinkingMessages(linkingMessage.CompileSpecification, null, new List<LinkingMessage> { linkingMessage }, shouldPropagateToDependentSource, applyMessageToSelf);
            }
        }

        /// <summary>
        /// Resolves a dependency. This is a helper method. It returns null if it cannot resolve the dependency or if it the dependency results in an identity source.
        /// </summary>
        /// <param name="compilerService">The compiler service from which this is being notified.</param>
        /// <param name="qualifiedName">The name of the dependency.</param>
        /// <returns>An Envoy that the dependency resolves to, or null if it is not applicable.</returns>
        protected Envoy ResolveDependency(CompilerService compilerService, QualifiedName qualifiedName)
        {
            return compilerService.Resolve(qualifiedName);
        }

        /// <summary>
        /// Gets all the broken dependency names.
        /// </summary>
        /// <param name="callerEnvoy">The calling Envoy</param>
        /// <param name="callerCompileSpecification">The compileSpecification of the callerEnvoy</param>
        /// <param name="dependencies">The dependencies of the callerEnvoy</param>
        /// <param name="resolvedDependencies">The resolved dependencies of the callerEnvoy</param>
        /// <param name="isDependentEnvoyBroken">A func which determines whether the dependee envoy is broken.</param>
        /// <param name="messageHandlerKeyword">The string keyword that identifies this LinkingMessageHandler</param>
        protected HashSet<DependencyInfo> GetBrokenDependentEnvoys(
            Envoy callerEnvoy,
            CompileSpecification callerCompileSpecification,
            IEnumerable<LinkingMessageDependencyWithStatus> dependencies,
            IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies,
            IsDependentEnvoyBroken isDependentEnvoyBroken,
            string messageHandlerKeyword)
        {
            // Stays null when nothing is broken; callers such as IsMessageStillValidForThisPhase
            // treat null as "no broken dependencies".
            HashSet<DependencyInfo> dependentEnvoysWithError = null;

            // A dependency is included when its primary type matches the keyword, or when the
            // keyword appears among its extra handler keywords.
            foreach (var dependency in dependencies.Where(d => d.Dependency.DependencyTypeForLinkingMessage == messageHandlerKeyword || d.Dependency.MessageHandlerKeywords.Contains(messageHandlerKeyword)))
            {
                var dependencyName = dependency.QualifiedName;
                // Dependencies that did not resolve are skipped here, so this method only ever
                // reports dependencies that resolved but are broken.
                if (resolvedDependencies.TryGetValue(dependencyName, out var resolvedDependency))
                {
                    if (isDependentEnvoyBroken(callerEnvoy, callerCompileSpecification, resolvedDependency))
                    {
                        dependentEnvoysWithError = dependentEnvoysWithError ?? new HashSet<DependencyInfo>();
                        dependentEnvoysWithError.Add(new DependencyInfo(dependencyName, resolvedDependency, dependency.DependencyStatus));
                    }
                }
            }
            return dependentEnvoysWithError;
        }
#endregion
    }
}
