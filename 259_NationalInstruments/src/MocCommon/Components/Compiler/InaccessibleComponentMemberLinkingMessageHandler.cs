using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Licensing;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Defines the linking message <see cref="ResourceDictionaryName"/>.
    /// </summary>
    [Export(typeof(ILinkingMessageHandler))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class InaccessibleComponentMemberLinkingMessageHandler : LinkingMessageHandler
    {
        /// <summary>
        /// The resource dictionary name.
        /// </summary>
        public const string ResourceDictionaryName = "NationalInstruments.ComponentEditor.Resources.LocalizedStrings";

        /// <summary>
        /// The LinkingMessageDescriptor.
        /// </summary>
        public static readonly MessageDescriptor LinkingMessageDescriptor = new MessageDescriptor(ResourceDictionaryName,
                                                                                                    "ComponentEditor_ComponentDependencyNotExported");
        
		/// <inheritdoc />
        public override MessageDescriptor Descriptor => LinkingMessageDescriptor;

        /// <inheritdoc />
        public override LinkingMessage CreateLinkingMessage(Envoy reportingEnvoy, CompileSpecification compileSpecification,
            Element buildSpecSource, CompilePhase compilePhase, QualifiedName targetName, Envoy targetEnvoy,
            DependencyStatus dependencyStatus)
        {
            // The owning definition envoy is passed on so the message is attached to the component
            // that owns the target.
            var owningEnvoy =
                ComponentElementExtensions.GetSelfOrOwningComponentDefinitionEnvoy(targetEnvoy);

            // The target's active configuration picks the wording. LVLibrary components get the
            // not-exported text naming only the last segment of the target name. Every other
            // component type gets the text naming both target and caller.
            var activeConfig = targetEnvoy.GetActiveComponentConfiguration();

            string message = string.Empty;
            if (activeConfig.ComponentSubtype.ComponentType != ComponentType.Lvlib)
            {
                //The dependency can only be accessed from elements that are part of the library.
                message = string.Format(CultureInfo.CurrentCulture,
                                        LocalizedStrings.ComponentEditor_ComponentDependencyMustBeInLibraryOrSameComponentAsCaller,
                                        targetEnvoy.MakeRelativeDependencyName().ToUserVisibleString(),
                                        reportingEnvoy.MakeRelativeDependencyName().ToUserVisibleString());

            }
            else
            {
                //The dependency does not show up in the library exports list.
                message = string.Format(CultureInfo.CurrentCulture,
                                        LocalizedStrings.ComponentEditor_ComponentDependencyNotExported,
                                        targetName.Last);
            }
          
            // This handler always reports at Error severity.
            return CreateLinkingMessageInternal(reportingEnvoy, compileSpecification, buildSpecSource, compilePhase, targetName,
                targetEnvoy, owningEnvoy, dependencyStatus, message, MessageSeverity.Error, Descriptor);
        }

        /// <inheritdoc />
        public override HashSet<DependencyInfo> GetDependentEnvoys(Envoy callerEnvoy, CompileSpecification callerCompileSpecification,
            IEnumerable<LinkingMessageDependencyWithStatus> dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            // Keeps only the dependencies that IsBroken flags for this caller.
            return GetBrokenDependentEnvoys(callerEnvoy, callerCompileSpecification, dependencies, resolvedDependencies, IsBroken, "InaccessibleComponentMember");
        }

        /// <summary>
        /// A dependency is broken only when the caller is in a different component and IsValid
        /// fails. The two exemptions below are checked first, so they win over every other rule.
        /// </summary>
        private static bool IsBroken(Envoy callerEnvoy, CompileSpecification callerCompileSpecification, Envoy dependencyEnvoy)
        {
            // Don't run this handling for the Dynamic VI builds that the Dynamic API framework performs since they are 
            // a "cold view" into a diagram that the editor never sees. Later VI Server runs the diagram through the
            // Analysis framework and will detect the issue then.
            if (DynamicApiHelper.IsDynamicApiCompileSpecification(callerCompileSpecification))
            {
                return false;
            }
            
            // I/O Servers have a "license" folder subtree of the class that contains the license information for the server.
            // This folder will cause member access issues if the IO Server has a component associated that
            // does not export the top-level class. To solve this, ignore dependencies to the license folder.
            if (dependencyEnvoy.ModelDefinitionType == NationalInstruments.MocCommon.Licensing.LicenseDefinition.ModelDefinitionTypeKeyword)
            {
                return false;
            }

            // Valid conditions:
            // - The caller envoy is part of the same library as the dependency envoy, if applicable.
            // - The dependency is directly linked underneath the project, which is always ok.
            // - The dependency is part of a component whose ancestor is exported, and the component class is exportable.
            return !ComponentMemberAccessibilityProvider.AreFromSameComponent(callerEnvoy, dependencyEnvoy) 
                   && !IsValid(dependencyEnvoy);
        }

        /// <summary>
        /// Export alone is not enough. The member, or an ancestor, must be exported and its class
        /// must be exportable from the library, unless it sits directly under the project.
        /// </summary>
        internal static bool IsValid(Envoy componentMemberEnvoy)
        {
            return 
                ComponentMemberAccessibilityProvider.IsMemberDirectlyUnderProject(componentMemberEnvoy)
                || (ComponentMemberAccessibilityProvider.IsSelfOrAncestorExported(componentMemberEnvoy)
                && ComponentMemberAccessibilityProvider.CanClassBeExportedFromLibrary(componentMemberEnvoy));
        }

        /// <summary>
        /// Notifies dependents when export status changes. The filter limits this to sources in a
        /// different component, since same-component callers are never judged on export.
        /// </summary>
        internal void HandleExportedChanged(CompilerService compilerService, CompileSpecification compileSpecification, bool isExportedNow)
        {
            NotifySpecificDependentSourcesOfLinkingChange(
                compilerService,
                isExportedNow,
                compileSpecification,
                ComponentMemberAccessibilityProvider.AreInDifferentComponent);
        }
    }
}
