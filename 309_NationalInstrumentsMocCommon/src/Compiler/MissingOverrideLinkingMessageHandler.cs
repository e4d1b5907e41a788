using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Compiler
{
    /// <summary>
    /// Handler for <see cref="RequiredOverrideAttribute"/> that will determine if derived <see cref="GTypeDefinition"/> envoys are missing
    /// any required override member.
    /// </summary>
    [Export(typeof(ILinkingMessageHandler))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MissingOverrideLinkingMessageHandler : LinkingMessageHandler
    {
        /// <inheritdoc/>
        public override NationalInstruments.SourceModel.MessageDescriptor Descriptor => AllModelsOfComputationErrorMessages.MissingRequiredOverride;

        /// <summary>
        /// Determines if a <see cref="LinkingMessage"/> belongs to a compile error, warning or info of this handler type.
        /// </summary>
        /// <param name="message">The <see cref="LinkingMessage"/> of interest</param>
        /// <returns>boolean indicating when the message applys to this linking message handler</returns>
        public override bool AppliesToMessage(LinkingMessage message)
        {
            // A null message never matches; only messages carrying exactly this handler's
            // descriptor are claimed, so other linking handlers keep their own messages.
            return message != null && message.Descriptor == Descriptor;
        }

        /// <inheritdoc/>
        public override LinkingMessage CreateLinkingMessage(Envoy reportingEnvoy, CompileSpecification compileSpecification, Element buildSpecSource,
            CompilePhase compilePhase, QualifiedName targetName, Envoy targetEnvoy, DependencyStatus dependencyStatus)
        {
            // The text is formatted with the current culture because it is shown to the user; the
            // placeholder is filled with the reporting envoy's user-visible name.
            var messageString = string.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                Resources.LocalizedStrings.MissingRequiredOverride,
                reportingEnvoy.Name.ToUserVisibleString());

            // The reporting envoy is passed as both reporter and target, and its own name as the
            // target name, so the error points at the derived type itself rather than at the base
            // type that declares the required members. Severity is always Error.
            return CreateLinkingMessageInternal(reportingEnvoy, compileSpecification, buildSpecSource, compilePhase, reportingEnvoy.Name,
                reportingEnvoy, dependencyStatus, messageString, NationalInstruments.SourceModel.MessageSeverity.Error, Descriptor);
        }

        /// <inheritdoc/>
        public override HashSet<DependencyInfo> GetDependentEnvoys(Envoy callerEnvoy, CompileSpecification callerCompileSpecification,
                IEnumerable<LinkingMessageDependencyWithStatus> dependencies, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            // Only dependencies of the base-type kind named here are checked, and the predicate
            // decides which of them count as broken.
            return GetBrokenDependentEnvoys(callerEnvoy, callerCompileSpecification, dependencies, resolvedDependencies, IsMissingRequiredOverrides, "NI.TypeDefinitions.Compiler.BaseTypeDependency");
        }

        /// <summary>
        /// Identifies if a class with required override member is missing the definition of those required overrides
        /// </summary>
        /// <param name="callerEnvoy">The Envoy that is reporting the need for this </param>
        /// <param name="callerCompileSpecification">The COmpile Specifiction whose resolved dependencies included this Envoy</param>
        /// <param name="envoy">The dependency Envoy; not used by this check.</param>
        /// <returns>True if any required override member is not defined by the caller.</returns>
        private static bool IsMissingRequiredOverrides(Envoy callerEnvoy, CompileSpecification callerCompileSpecification, Envoy envoy)
        {
            // Anything other than a GTypeDefinition cannot own required overrides, so the check
            // reports nothing for it.
            if (callerEnvoy.ReferenceElement is GTypeDefinition  parentElement)
            {
                // Required members are collected into a set by name so each defined member can
                // strike off its match; duplicates collapse to one entry.
                var missingRequiredOverrideMembers = TypeDefinitionHelpers.GetRequiredOverrideMembers(parentElement).ToHashSet();

                // Remove the members that callerEnvoy defines.
                foreach (var member in parentElement.GetAllMemberFunctionsAndAccessors())
                {
                    // Matching is by the last segment of the member's qualified name only, so any
                    // member with that simple name satisfies the requirement regardless of
                    // signature.
                    var memberName = member.Target.Last;
                    missingRequiredOverrideMembers.Remove(memberName);
                }

                // Then, ensure no remaining required overrides,
                // otherwise, if a class with required overrides doesn't override one, we report an error.
                return missingRequiredOverrideMembers.Any();
            }

            // Non-type envoys are never reported as missing overrides.
            return false;
        }

    }
}
