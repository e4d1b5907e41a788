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
    public class InaccessibleDefaultComponentMemberLinkingMessageHandler : LinkingMessageHandler
    {
        /// <summary>
        /// The resource dictionary name.
        /// </summary>
        public const string ResourceDictionaryName = "NationalInstruments.ComponentEditor.Resources.LocalizedStrings";

        /// <summary>
        /// The LinkingMessageDescriptor.
        /// </summary>
        public static readonly MessageDescriptor LinkingMessageDescriptor = new MessageDescriptor(ResourceDictionaryName,
                                                                                                    "ComponentEditor_ComponentDependencyNotAccessibleFromDefaultComponent");


        /// <inheritdoc />
        public override MessageDescriptor Descriptor { get { return LinkingMessageDescriptor; } }

        /// <inheritdoc />
        public MessageSeverity MessageSeverity { get { return MessageSeverity.Error; } }

        /// <inheritdoc />
        public override LinkingMessage CreateLinkingMessage(Envoy reportingEnvoy, CompileSpecification compileSpecification,
            Element buildSpecSource, CompilePhase compilePhase, QualifiedName targetName, Envoy targetEnvoy,
            DependencyStatus dependencyStatus)
        {
            // The message names both target and caller by their relative dependency names.
            var message = string.Format(CultureInfo.CurrentCulture,
                                        LocalizedStrings.ComponentEditor_ComponentDependencyMustBeInLibraryOrSameComponentAsCaller,
                                        targetEnvoy.MakeRelativeDependencyName().ToUserVisibleString(),
                                        reportingEnvoy.MakeRelativeDependencyName().ToUserVisibleString());

            return CreateLinkingMessageInternal(reportingEnvoy, compileSpecification, buildSpecSource, compilePhase, targetName,
                targetEnvoy, dependencyStatus, message, MessageSeverity, Descriptor);
        }

        /// <inheritdoc />
        public override HashSet<DependencyInfo> GetDependentEnvoys(Envoy callerEnvoy, CompileSpecification callerCompileSpecification,
            IEnumerable<LinkingMessageDependencyWithStatus> dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            // Keeps only the dependencies that IsNotAccessible flags for this caller.
            return GetBrokenDependentEnvoys(callerEnvoy, callerCompileSpecification, dependencies, resolvedDependencies, IsNotAccessible, "InaccessibleDefaultComponentMember");
        }
        
        /// <summary>
        /// Returns true if the dependency is broken
        /// </summary>
        /// <param name="callerEnvoy">The envoy that needs to resolve the dependency from</param>
        /// <param name="callerCompileSpecification">The compile specification of the build caller envoy.</param>
        /// <param name="dependencyEnvoy">The dependency envoy</param>
        private static bool IsNotAccessible(Envoy callerEnvoy, CompileSpecification callerCompileSpecification, Envoy dependencyEnvoy)
        {
	        // Don't run this handling for the Dynamic VI builds that the Dynamic API framework performs since they are 
	        // a "cold view" into a diagram that the editor never sees. Later VI Server runs the diagram through the
	        // Analysis framework and will detect the issue then.
	        if (DynamicApiHelper.IsDynamicApiCompileSpecification(callerCompileSpecification))
	        {
		        return false;
	        }
	        
            // A call from the same component is always allowed. This is checked before the
            // default-component test, so such calls are neither flagged nor counted.
            if (ComponentMemberAccessibilityProvider.AreFromSameComponent(callerEnvoy, dependencyEnvoy))
            {
                return false;
            }

            var isMemberOfDefaultComponent = ComponentMemberAccessibilityProvider.IsMemberOfDefaultComponent(dependencyEnvoy);
            if (isMemberOfDefaultComponent)
            {
                // The usage count is recorded each time the predicate flags a dependency, so one
                // dependency evaluated repeatedly is counted repeatedly.
                ComponentsCeipHelpers.RecordUsageCount(ComponentsCeipHelpers.LooseDependenciesError);
            }
            return isMemberOfDefaultComponent;
        }
    }
}
