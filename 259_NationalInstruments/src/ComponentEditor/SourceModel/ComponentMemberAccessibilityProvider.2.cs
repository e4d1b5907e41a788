/*
 * Decides whether one envoy may reach another across component boundaries, working from each
 * envoy's component name, the active component configuration and cached type and signature data.
 * IsAccessible combines the helper checks: envoys in the same component always see each other, and
 * otherwise the callee must be exported and must not be inlined or class-related code from a
 * component that is not a source library. Each helper treats a missing configuration or cache as
 * false.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Project = NationalInstruments.SourceModel.Envoys.Project;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Default envoy accessibility provider that takes component accessibility rules into account
    /// </summary>
    [Export(typeof(IEnvoyAccessibilityProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ComponentMemberAccessibilityProvider : IEnvoyAccessibilityProvider
    {
        /// <summary>
        /// Tests whether the <paramref name="callee" /> is accessible from the <paramref name="caller" />, based on <see cref="ComponentName" /> rules
        /// </summary>
        /// <param name="caller">The code trying to access the given envoy</param>
        /// <param name="callee">The code being accessed</param>
        /// <returns><see langword="true" /> if the callee is accessible from the caller, <see langword="false" /> otherwise</returns>
        public bool IsAccessible(Envoy caller, Envoy callee)
        {
            var areFromSameComponent = AreFromSameComponent(caller, callee);
            var isExported = IsSelfOrAncestorExported(callee);
            var isInlinedMemberInNonSource = IsInlinedMemberInNonSourceLibrary(callee);
            var isClassOrameberOfClassOfNonSourceLibrary = IsEnvoyAClassOrMemberOfClassFromNonSourceLibrary(callee);
            // Same component wins outright; otherwise, e.g. an exported callee whose active
            // configuration has subtype identifier "Source" passes even if inlined or a class
            // member, while the same callee from any other subtype fails if inlined or
            // class-related.
            var isCalleeAccessible = areFromSameComponent || (isExported && !isInlinedMemberInNonSource && !isClassOrameberOfClassOfNonSourceLibrary);
            return isCalleeAccessible;
        }

        internal static bool AreInDifferentComponent(SpecAndQName leftEnvoySpecAndQName, DependentSourceItem rightDependentSourceItem, MessageDescriptor messagesDescriptor)
        {
            // Compares component names of the two spec-and-name pairs; the message descriptor
            // takes no part in the result.
            return leftEnvoySpecAndQName.ComponentName != rightDependentSourceItem.SpecAndQName.ComponentName;
        }

        internal static bool AreFromSameComponent(Envoy leftEnvoy, Envoy rightEnvoy)
        {
            // Both names come from the same helper, so two envoys that resolve to the same name,
            // including both null, count as one component.
            return ComponentNameProviderHelper.GetComponentName(leftEnvoy) == ComponentNameProviderHelper.GetComponentName(rightEnvoy);
        }

        internal static bool IsMemberDirectlyUnderProject(Envoy envoy)
        {
            // Looks at the envoy owned directly by the component, not the given envoy, so nested
            // members are judged by their top-level owner.
            return envoy.GetEnvoyOwnedDirectlyByComponent().EnvoyManager is Project;
        }

        internal static bool IsSelfOrAncestorExported(Envoy envoy)
        {
            var envoyOwnedDirectlyByComponent = envoy.GetEnvoyOwnedDirectlyByComponent();
            // Export status is read from the directly owned envoy, which makes a member exported
            // when its owner is; a missing active configuration yields false.
            return envoyOwnedDirectlyByComponent.GetActiveComponentConfiguration()?.IsExportedEnvoy(envoyOwnedDirectlyByComponent) ?? false;
        }

        internal static bool IsMemberOfDefaultComponent(Envoy envoy)
        {
            return envoy.IsDefaultComponent(ComponentNameProviderHelper.GetComponentName(envoy));
        }

        internal static bool IsEnvoyAClassOrMemberOfClassFromNonSourceLibrary(Envoy memberEnvoy)
        {
            // Without an active configuration the envoy is not treated as coming from a non-source
            // library.
            var includedComponentConfiguration = memberEnvoy.GetActiveComponentConfiguration();
            if (includedComponentConfiguration == null)
            {
                return false;
            }
            return !IsSourceLibraryComponent(includedComponentConfiguration) && IsEnvoyAClassOrMemberOfClass(memberEnvoy);
        }

        private static bool IsEnvoyAClassOrMemberOfClass(Envoy envoy)
        {
            // The type cache of the directly owned envoy decides, so both a class and each member
            // under it report true.
            var gTypeDefinitionCache = envoy.GetEnvoyOwnedDirectlyByComponent().GetGTypeDefinitionCache();
            if (gTypeDefinitionCache == null)
            {
                return false;
            }
            return gTypeDefinitionCache.DataType.IsClass();
        }

        private static bool IsInlinedMemberInNonSourceLibrary(Envoy memberEnvoy)
        {
            var includedComponentConfiguration = memberEnvoy.GetActiveComponentConfiguration();
            // Short-circuit order means the signature cache is read only for envoys in non-source
            // components.
            return includedComponentConfiguration != null && !IsSourceLibraryComponent(includedComponentConfiguration) && IsMemberInlined(memberEnvoy);
        }

        internal static bool IsSourceLibraryComponent(ComponentConfiguration componentConfiguration)
        {
            // Null-safe; the identifier must equal "Source" exactly, using case-sensitive ordinal
            // string equality.
            return (componentConfiguration != null) && (componentConfiguration.ComponentSubtypeIdentifier == "Source");
        }

        internal static bool IsMemberInlined(Envoy componentMemberEnvoy)
        {
            // A missing signature cache counts as not inlined.
            return componentMemberEnvoy.GetFunctionDefinitionSignatureCache()?.InlineIntoCaller ?? false;
        }

        internal static bool IsGTypeMemberFunctionInlined(Envoy gTypeEnvoy, string memberFunctionName)
        {
            // A missing type cache counts as not inlined.
            return gTypeEnvoy.GetGTypeDefinitionCache()?.IsMemberFunctionSetAsInlinedIntoCaller(memberFunctionName) ?? false;
        }
    }
}
