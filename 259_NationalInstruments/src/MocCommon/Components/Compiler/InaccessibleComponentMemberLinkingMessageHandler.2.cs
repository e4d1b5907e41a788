/*
 * Reports an error when code depends on a component member that it is not allowed to reach. The
 * linker uses IsBroken to flag dependencies that cross a component boundary to a member that is
 * not valid there, then calls CreateLinkingMessage to word the error. HandleExportedChanged tells
 * dependent sources in other components to relink when a member's exported state changes. IsValid
 * is internal, so other code in the assembly can apply the same accessibility rule.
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
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Licensing;
using Element = NationalInstruments.SourceModel.Element;
using System.Linq;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// A linking message for ComponentMembers that are not exported.
    /// </summary>
    [Export(typeof(ILinkingMessageHandler))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class InaccessibleComponentMemberLinkingMessageHandler : LinkingMessageHandler
    {
        /// <summary/>
        public const string ResourceDictionaryName = "NationalInstruments.ComponentEditor.Resources.LocalizedStrings";

        /// <summary>
        /// The <see cref="MessageDescriptor"/>
        /// </summary>
        public static readonly MessageDescriptor LinkingMessageDescriptor = new MessageDescriptor(ResourceDictionaryName, "ComponentEditor_ComponentDependencyNotExported");

        /// <summary/>
        public override MessageDescriptor Descriptor => LinkingMessageDescriptor;

        /// <summary/>
        public override LinkingMessage CreateLinkingMessage(Envoy reportingEnvoy, SpecAndQName specAndQName, Element buildSpecSource, CompilePhase compilePhase, QualifiedName targetName,
            Envoy targetEnvoy, DependencyStatus dependencyStatus)
        {
            // The owning component definition envoy is passed on to CreateLinkingMessageInternal,
            // so the message is tied to the component as well as to the target.
            var owningComponentEnvoy = targetEnvoy.GetSelfOrOwningComponentDefinitionEnvoy();
            var selfOrOwningComponent = targetEnvoy.GetActiveComponentConfiguration();
            string message;
            // The wording depends on the kind of component that holds the target. Outside a source
            // library, the caller is told the dependency must be in a library or in its own
            // component. Inside a source library, the only fix is to export the member.
            if (selfOrOwningComponent.ComponentSubtype.ComponentType != ComponentSubtypeType.SourceLibraryEditor)
            {
                message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ComponentEditor_ComponentDependencyMustBeInLibraryOrSameComponentAsCaller,
                    targetEnvoy.MakeRelativeDependencyName().ToUserVisibleString(), reportingEnvoy.MakeRelativeDependencyName().ToUserVisibleString());
            }
            else
            {
                // Only the last segment of the qualified name is shown, so the message names just
                // the member and not its full path.
                message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ComponentEditor_ComponentDependencyNotExported, targetName.Last);
            }

            // The severity is always Error. Every broken dependency found here fails the link.
            return CreateLinkingMessageInternal(reportingEnvoy, specAndQName, buildSpecSource, compilePhase, targetName, targetEnvoy, owningComponentEnvoy, dependencyStatus, message, MessageSeverity.Error, Descriptor);
        }

        /// <summary/>
        public override HashSet<DependencyInfo> GetDependentEnvoys(Envoy callerEnvoy, SpecAndQName callerSpecAndQName,
            IEnumerable<LinkingMessageDependencyWithStatus> dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
                => GetBrokenDependentEnvoys(callerEnvoy, callerSpecAndQName, dependencies, resolvedDependencies,
                    IsBroken, "InaccessibleComponentMember");

        /// <summary>
        /// Decides, for one caller and dependency pair, whether the dependency should be reported.
        /// </summary>
        private static bool IsBroken(Envoy callerEnvoy, SpecAndQName callerSpecAndQName, Envoy dependencyEnvoy)
        {
            // Dependencies from dynamic API callers are never reported here.
            if (callerSpecAndQName.IsDynamicApiSpecAndQName())
            {
                return false;
            }

            // License definitions are exempt from the exported-member rule, whatever their
            // component.
            if (dependencyEnvoy.ModelDefinitionType == LicenseDefinition.ModelDefinitionTypeKeyword)
            {
                return false;
            }

            // Members of the caller's own component are always reachable. For example, if a caller
            // in component A uses an unexported member of component B that is not directly under
            // the project, it is reported.
            return !ComponentMemberAccessibilityProvider.AreFromSameComponent(callerEnvoy, dependencyEnvoy) && !IsValid(dependencyEnvoy);
        }

        /// <summary>
        /// A member is reachable from another component if it sits directly under the project, or
        /// if it or an ancestor is exported and it is not a class, or a member of a class, from a
        /// non-source library.
        /// </summary>
        internal static bool IsValid(Envoy componentMemberEnvoy) =>
            componentMemberEnvoy.IsMemberDirectlyUnderProject() ||
            (componentMemberEnvoy.IsSelfOrAncestorExported() && !componentMemberEnvoy.IsEnvoyAClassOrMemberOfClassFromNonSourceLibrary());

        /// <summary>
        /// AreInDifferentComponent is passed as the predicate, so only dependents in other
        /// components are notified. Same-component callers never depend on the exported flag.
        /// </summary>
        internal void HandleExportedChanged(CompilerService compilerService, SpecAndQName specAndQName, bool isExportedNow)
            => NotifySpecificDependentSourcesOfLinkingChange(compilerService, isExportedNow, specAndQName, ComponentMemberAccessibilityProvider.AreInDifferentComponent);
    }
}
