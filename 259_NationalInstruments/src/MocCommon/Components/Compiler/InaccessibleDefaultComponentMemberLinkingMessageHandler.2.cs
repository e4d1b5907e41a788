/*
 * Reports an error when a caller depends on a member of the default component that is not part of
 * its own component. Such a dependency is a loose dependency in a default source. The linker runs
 * IsNotAccessible on each resolved dependency, and CreateLinkingMessage words the error for each
 * one flagged. Each flagged dependency is also counted in usage telemetry.
 */
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using NationalInstruments.ComponentEditor;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using Element = NationalInstruments.SourceModel.Element;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// A linking message for ComponentMembers that exist in DefaultSources (.gcom) but are not
    /// accessible from that context because the dependency does not exist. This implies a "loose"
    /// dependency in a default source
    /// </summary>
    [Export(typeof(ILinkingMessageHandler))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class InaccessibleDefaultComponentMemberLinkingMessageHandler : LinkingMessageHandler
    {
        /// <summary/>
        public const string ResourceDictionaryName = "NationalInstruments.ComponentEditor.Resources.LocalizedStrings";

        /// <summary>
        /// The <see cref="MessageDescriptor"/>
        /// </summary>
        public static readonly MessageDescriptor LinkingMessageDescriptor = new MessageDescriptor(ResourceDictionaryName, "ComponentEditor_ComponentDependencyNotAccessibleFromDefaultComponent");

        /// <summary/>
        public override MessageDescriptor Descriptor => LinkingMessageDescriptor;

        /// <summary/>
        public MessageSeverity MessageSeverity => MessageSeverity.Error;

        /// <summary/>
        public override LinkingMessage CreateLinkingMessage(Envoy reportingEnvoy, SpecAndQName specAndQName, Element buildSpecSource, CompilePhase compilePhase, QualifiedName targetName,
            Envoy targetEnvoy, DependencyStatus dependencyStatus)
        {
            // The target and the reporting envoy are both shown as relative dependency names, so
            // the user sees which caller reaches which member.
            var message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ComponentEditor_ComponentDependencyMustBeInLibraryOrSameComponentAsCaller,
                targetEnvoy.MakeRelativeDependencyName().ToUserVisibleString(), reportingEnvoy.MakeRelativeDependencyName().ToUserVisibleString());
            // No owning component envoy is passed here, unlike the exported-member handler. The
            // overload without it is used.
            return CreateLinkingMessageInternal(reportingEnvoy, specAndQName, buildSpecSource, compilePhase, targetName, targetEnvoy, dependencyStatus, message, MessageSeverity, Descriptor);
        }

        /// <summary/>
        public override HashSet<DependencyInfo> GetDependentEnvoys(Envoy callerEnvoy, SpecAndQName callerSpecAndQName,
            IEnumerable<LinkingMessageDependencyWithStatus> dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
                => GetBrokenDependentEnvoys(callerEnvoy, callerSpecAndQName, dependencies, resolvedDependencies,
                      IsNotAccessible, "InaccessibleDefaultComponentMember");

        /// <summary>
        /// Returns true only when the dependency is in a different component from the caller and
        /// belongs to the default component.
        /// </summary>
        private static bool IsNotAccessible(Envoy callerEnvoy, SpecAndQName callerSpecAndQName, Envoy dependencyEnvoy)
        {
            // Dependencies from dynamic API callers are never reported.
            if (callerSpecAndQName.IsDynamicApiSpecAndQName())
            {
                return false;
            }

            // This check runs before the default-component test. A member of the default component
            // used from inside the default component is therefore not flagged.
            if (ComponentMemberAccessibilityProvider.AreFromSameComponent(callerEnvoy, dependencyEnvoy))
            {
                //Dependency is from the same component as the caller. Not a broken relationship.
                return false;
            }

            var isMemberOfDefaultComponent = ComponentMemberAccessibilityProvider.IsMemberOfDefaultComponent(dependencyEnvoy);
            if (isMemberOfDefaultComponent)
            {
                // The usage count is recorded every time this predicate flags a dependency, so the
                // same dependency checked in several link passes is counted once per pass.
                ComponentsCeipHelpers.RecordUsageCount(ComponentsCeipHelpers.LooseDependenciesError);
            }

            // A dependency in another, non-default component returns false. The exported-member
            // handler deals with that case.
            return isMemberOfDefaultComponent;
        }
    }
}
