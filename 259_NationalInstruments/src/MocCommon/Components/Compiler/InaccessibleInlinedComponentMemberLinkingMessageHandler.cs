/*
 * Reports an error linking message when a caller depends on a member of another component that is
 * exported, directly or through an ancestor, and also inlined. GetDependentEnvoys passes IsBroken
 * to the base class's GetBrokenDependentEnvoys as the predicate that selects broken dependencies.
 * IsBroken lets any dependency in the caller's own component through and otherwise defers to
 * IsValid. CreateLinkingMessage builds the error text from the target's last name segment.
 * HandleExportedChanged tells dependents in other components to relink when the member's
 * exported-and-inlined state flips.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.ComponentEditor;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Defines the linking message <see cref="ResourceDictionaryName"/>.
    /// </summary>
    [Export(typeof(ILinkingMessageHandler))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class InaccessibleInlinedComponentMemberLinkingMessageHandler : LinkingMessageHandler
    {
        /// <summary>
        /// The resource dictionary name.
        /// </summary>
        public const string ResourceDictionaryName = "NationalInstruments.ComponentEditor.Resources.LocalizedStrings";

        /// <summary>
        /// The LinkingMessageDescriptor.
        /// </summary>
        public static readonly MessageDescriptor LinkingMessageDescriptor = new MessageDescriptor(ResourceDictionaryName,
                                                                                                    "ComponentEditor_ComponentDependencyBothExportedAndInlined");


        /// <inheritdoc />
        public override MessageDescriptor Descriptor { get { return LinkingMessageDescriptor; } }

        /// <inheritdoc />
        public MessageSeverity MessageSeverity { get { return MessageSeverity.Error; } }

        /// <inheritdoc />
        public override LinkingMessage CreateLinkingMessage(Envoy reportingEnvoy, CompileSpecification compileSpecification,
            Element buildSpecSource, CompilePhase compilePhase, QualifiedName targetName, Envoy targetEnvoy,
            DependencyStatus dependencyStatus)
        {
            // Only the last segment of the target's qualified name is shown, so the text names the
            // member without its owning path.
            var message = string.Format(CultureInfo.CurrentCulture,
                                        LocalizedStrings.ComponentEditor_ComponentDependencyVIBothExportedAndInlined,
                                        targetName.Last);

            // The severity passed here is always Error, from the MessageSeverity property.
            return CreateLinkingMessageInternal(reportingEnvoy, compileSpecification, buildSpecSource, compilePhase, targetName,
                targetEnvoy, dependencyStatus, message, MessageSeverity, Descriptor);
        }

        /// <inheritdoc />
        public override HashSet<DependencyInfo> GetDependentEnvoys(Envoy callerEnvoy, CompileSpecification callerCompileSpecification,
            IEnumerable<LinkingMessageDependencyWithStatus> dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            // The string is the key that GetBrokenDependentEnvoys receives alongside the IsBroken
            // predicate.
            return GetBrokenDependentEnvoys(callerEnvoy, callerCompileSpecification, dependencies, resolvedDependencies, IsBroken, "InaccessibleInlinedComponentMember");
        }

        /// <summary>
        /// A member is valid if it sits directly under the project, belongs to a source library
        /// component, or is not both exported and inlined. For example, an exported, inlined member
        /// of a non-source-library component that is not directly under the project is invalid.
        /// </summary>
        public static bool IsValid(Envoy memberEnvoy)
        {
            ComponentConfiguration owningComponentConfiguration = memberEnvoy.GetActiveComponentConfiguration();
            // With no active component configuration there is no component rule to enforce, so the
            // member counts as valid.
            if (owningComponentConfiguration == null)
            {
                return true;
            }

            return 
                ComponentMemberAccessibilityProvider.IsMemberDirectlyUnderProject(memberEnvoy)
                || ComponentMemberAccessibilityProvider.IsSourceLibraryComponent(owningComponentConfiguration)
                || !IsBothExportedAndInlined(memberEnvoy);
        }

        /// <summary>
        /// The flag is the member's new state, and AreInDifferentComponent limits notification to
        /// dependents outside the member's own component.
        /// </summary>
        internal void HandleExportedChanged(CompilerService compilerService, CompileSpecification compileSpecification, bool isNotBothInlinedAndExportedNow)
        {
            NotifySpecificDependentSourcesOfLinkingChange(
                compilerService,
                isNotBothInlinedAndExportedNow,
                compileSpecification,
                ComponentMemberAccessibilityProvider.AreInDifferentComponent);
        }

        /// <summary>
        /// Returns true if the dependency is broken
        /// </summary>
        /// <param name="callerEnvoy">The envoy that needs to resolve the dependency from</param>
        /// <param name="callerCompileSpecification">The compile specification of the build caller envoy.</param>
        /// <param name="dependencyEnvoy">The dependency envoy</param>
        private static bool IsBroken(Envoy callerEnvoy, CompileSpecification callerCompileSpecification, Envoy dependencyEnvoy)
        {
            // Dependencies inside the caller's own component are never broken, whatever their
            // export or inline settings.
            return !ComponentMemberAccessibilityProvider.AreFromSameComponent(callerEnvoy, dependencyEnvoy)
                && !IsValid(dependencyEnvoy);
        }

        private static bool IsBothExportedAndInlined(Envoy memberEnvoy)
        {
            // Both conditions must hold; an exported member that is not inlined, or an inlined
            // member that is not exported, passes.
            return ComponentMemberAccessibilityProvider.IsSelfOrAncestorExported(memberEnvoy)
                   && ComponentMemberAccessibilityProvider.IsMemberInlined(memberEnvoy);
        }
    }
}
