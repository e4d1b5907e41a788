/*
 * Decides whether a caller envoy may reach a callee envoy across component boundaries, and gives
 * the same answer for static and runtime checks. Access is granted outright when both belong to
 * the same component. Otherwise the callee, judged through its owning component member, must be
 * exported by the active component configuration, must not be an inlined member of a non-source
 * library, and must pass the class-export rule. Several of the internal helpers return false
 * instead of throwing when a configuration or cache is missing.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using CompilerFeatureToggles = NationalInstruments.FeatureToggles.CompilerFeatureToggles;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The default component member accessibility provider
    /// </summary>
    [Export(typeof(IEnvoyAccessibilityProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ComponentMemberAccessibilityProvider : IEnvoyAccessibilityProvider
    {
        /// <inheritdoc/>
        public bool IsStaticallyAccessible(Envoy caller, Envoy callee)
        {
            // Because && binds tighter than ||, this reads A || (B && C && D): a caller in the
            // same component is allowed without the export checks, while a caller in another
            // component needs all three to hold.
            return AreFromSameComponent(caller, callee) || IsSelfOrAncestorExported(callee)
                && !IsInlinedMemberInNonSourceLibrary(callee)
                && CanClassBeExportedFromLibrary(callee);
        }

        /// <inheritdoc/>
        public Task<bool> IsRuntimeAccessibleAsync(Envoy caller, Envoy callee) => Task.FromResult(IsStaticallyAccessible(caller, callee));

        /// <summary>
        /// With the feature toggle on this is always true; with it off, only classes and class
        /// members from a non-source library are rejected.
        /// </summary>
        internal static bool CanClassBeExportedFromLibrary(Envoy classEnvoy)
        {
            return CompilerFeatureToggles.IsExportClassesFromGllsEnabled || !IsEnvoyAClassOrMemberOfClassFromNonSourceLibrary(classEnvoy);
        }

        internal static bool AreInDifferentComponent(CompileSpecification leftEnvoyCompileSpecification, DependentSourceItem rightDependentSourceItem,
            MessageDescriptor messagesDescriptor)
        {
            return leftEnvoyCompileSpecification.Name.OwningComponentRuntimeName != rightDependentSourceItem.CompileSpecification.Name.OwningComponentRuntimeName;
        }

        internal static bool AreFromSameComponent(Envoy leftEnvoy, Envoy rightEnvoy)
        {
            // Only component names are compared, so two envoys outside any component (both named as
            // no component) count as the same component.
            return leftEnvoy.GetOwningComponentRuntimeName() == rightEnvoy.GetOwningComponentRuntimeName();
        }

        internal static bool IsMemberDirectlyUnderProject(Envoy envoy)
        {
            return envoy.GetSelfOrOwningComponentMemberEnvoy().EnvoyManager is Project;
        }

        /// <summary>
        /// Export status is looked up on the owning component member, so a nested envoy follows its
        /// owner; a missing configuration makes the nullable comparison false instead of throwing.
        /// </summary>
        internal static bool IsSelfOrAncestorExported(Envoy envoy)
        {
            var envoyOwner = envoy.GetSelfOrOwningComponentMemberEnvoy();
            return envoyOwner
                .GetActiveComponentConfiguration()?
                .IsExportedEnvoy(envoyOwner) == true;
        }

        internal static bool IsMemberOfDefaultComponent(Envoy envoy)
        {
            return envoy.IsDefaultComponent(envoy.GetOwningComponentRuntimeName());
        }

        /// <summary>
        /// With no active configuration the envoy is not treated as coming from a library, so it is
        /// not rejected.
        /// </summary>
        internal static bool IsEnvoyAClassOrMemberOfClassFromNonSourceLibrary(Envoy memberEnvoy)
        {
            var configuration = memberEnvoy.GetActiveComponentConfiguration();
            if (configuration == null)
            {
                return false;
            }

            return !IsSourceLibraryComponent(configuration) && IsEnvoyAClassOrMemberOfClass(memberEnvoy);
        }

        private static bool IsEnvoyAClassOrMemberOfClass(Envoy envoy)
        {
            var typeDefinitionCache = envoy.GetSelfOrOwningComponentMemberEnvoy().GetGTypeDefinitionCache();
            if (typeDefinitionCache == null)
            {
                return false;
            }

            return typeDefinitionCache.DataType.IsClass();
        }

        private static bool IsInlinedMemberInNonSourceLibrary(Envoy memberEnvoy)
        {
            var configuration = memberEnvoy.GetActiveComponentConfiguration();
            return configuration != null && !IsSourceLibraryComponent(configuration) && IsMemberInlined(memberEnvoy);
        }

        /// <summary>
        /// A source-library subtype counts here only while its definition is not buildable on the
        /// current target; once it is buildable, the callers above treat it like a non-source
        /// library.
        /// </summary>
        internal static bool IsSourceLibraryComponent(ComponentConfiguration componentConfiguration)
        {
            return componentConfiguration.ComponentSubtype is SourceLibraryComponentSubtype
                && !componentConfiguration.ComponentDefinition.ReferencingEnvoy.IsBuildableOnCurrentTarget();
        }

        /// <summary>
        /// A missing signature cache reads as not inlined.
        /// </summary>
        internal static bool IsMemberInlined(Envoy componentMemberEnvoy)
        {
            var signatureCache = componentMemberEnvoy.GetFunctionDefinitionSignatureCache();
            return signatureCache?.InlineIntoCaller ?? false;
        }

        internal static bool IsGTypeMemberFunctionInlined(Envoy gTypeEnvoy, string memberFunctionName)
        {
            var gTypeDefinitionCache = gTypeEnvoy.GetGTypeDefinitionCache();
            return gTypeDefinitionCache?.IsMemberFunctionSetAsInlinedIntoCaller(memberFunctionName) ?? false;
        }
    }
}
