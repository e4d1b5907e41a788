/*
 * Reports an error when a caller in another component depends on a member that is both exported
 * and inlined. The linker flags such dependencies with IsBroken, and CreateLinkingMessage words
 * the error using the member's last name segment. IsValid is public, so other code can apply the
 * same rule. HandleExportedChanged notifies dependents in other components when that state
 * changes.
 */
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Dfir.Component;
using Element = NationalInstruments.SourceModel.Element;
using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// A linking message for ComponentMembers that are exported and inlined.
    /// </summary>
    [Export(typeof(ILinkingMessageHandler))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class InaccessibleInlinedComponentMemberLinkingMessageHandler : LinkingMessageHandler
    {
        /// <summary/>
        public const string ResourceDictionaryName = "NationalInstruments.ComponentEditor.Resources.LocalizedStrings";

        /// <summary>
        /// The <see cref="MessageDescriptor"/>
        /// </summary>
        public static readonly MessageDescriptor LinkingMessageDescriptor = new MessageDescriptor(ResourceDictionaryName, "ComponentEditor_ComponentDependencyBothExportedAndInlined");

        /// <summary/>
        public override MessageDescriptor Descriptor => LinkingMessageDescriptor;

        /// <summary/>
        public MessageSeverity MessageSeverity => MessageSeverity.Error;

        /// <summary/>
        public override LinkingMessage CreateLinkingMessage(Envoy reportingEnvoy, SpecAndQName specAndQName, Element buildSpecSource, CompilePhase compilePhase, QualifiedName targetName,
            Envoy targetEnvoy, DependencyStatus dependencyStatus)
        {
            // Only the last segment of the target name goes into the message.
            var message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ComponentEditor_ComponentDependencyVIBothExportedAndInlined, targetName.Last);
            // The severity comes from the MessageSeverity property, which is always Error.
            return CreateLinkingMessageInternal(reportingEnvoy, specAndQName, buildSpecSource, compilePhase, targetName, targetEnvoy, dependencyStatus, message, MessageSeverity, Descriptor);
        }

        /// <summary/>
        public override HashSet<DependencyInfo> GetDependentEnvoys(Envoy callerEnvoy, SpecAndQName callerSpecAndQName,
            IEnumerable<LinkingMessageDependencyWithStatus> dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
                => GetBrokenDependentEnvoys(callerEnvoy, callerSpecAndQName, dependencies, resolvedDependencies,
                    IsBroken, "InaccessibleInlinedComponentMember");

        /// <summary>
        /// Returns <code>true</code> if the <paramref name="memberEnvoy"/> is not broken
        /// </summary>
        /// <param name="memberEnvoy">The member <see cref="Envoy"/></param>
        /// <returns><code>true</code> if the member is not broken, <code>false</code> otherwise</returns>
        public static bool IsValid(Envoy memberEnvoy)
        {
            // The active component configuration of the member, or of its owning component,
            // decides which rules apply.
            var selfOrOwningComponent = memberEnvoy.GetActiveComponentConfiguration();
            // A member with no active component configuration is treated as valid, so it is never
            // reported by this handler.
            if (selfOrOwningComponent == null)
            {
                return true;
            }
            // A member is valid if any of three checks holds: it sits directly under the project,
            // its component is a source library, or it is not both exported and inlined. For
            // example, an exported, inlined member of a non-source-library component that is not
            // directly under the project is invalid.
            return memberEnvoy.IsMemberDirectlyUnderProject() || selfOrOwningComponent.IsSourceLibraryComponent() || !IsBothExportedAndInlined(memberEnvoy);
        }

        /// <summary>
        /// The flag passed in says whether the member is now free of the exported-and-inlined
        /// conflict. Only dependents in other components are notified.
        /// </summary>
        internal void HandleExportedChanged(CompilerService compilerService, SpecAndQName specAndQName, bool isNotBothInlinedAndExportedNow)
            => NotifySpecificDependentSourcesOfLinkingChange(compilerService, isNotBothInlinedAndExportedNow, specAndQName, ComponentMemberAccessibilityProvider.AreInDifferentComponent);

        /// <summary>
        /// A caller in the member's own component is never reported, whatever the member's export
        /// or inline state.
        /// </summary>
        private static bool IsBroken(Envoy callerEnvoy, SpecAndQName callerSpecAndQName, Envoy dependencyEnvoy) =>
            (!ComponentMemberAccessibilityProvider.AreFromSameComponent(callerEnvoy, dependencyEnvoy) && !IsValid(dependencyEnvoy));

        /// <summary>
        /// Export counts if the member or any ancestor is exported, so a member can conflict
        /// through an exported parent.
        /// </summary>
        private static bool IsBothExportedAndInlined(Envoy memberEnvoy) =>
            memberEnvoy.IsSelfOrAncestorExported() && memberEnvoy.IsMemberInlined();
    }
}
