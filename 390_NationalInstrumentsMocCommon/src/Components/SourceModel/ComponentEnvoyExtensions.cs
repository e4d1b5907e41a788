using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Provides helpers for working with different component envoy types
    /// </summary>
    public static class ComponentEnvoyExtensions
    {
        /// <summary>
        /// Gets whether this is a component almagamation envoy
        /// </summary>
        public static bool IsReferencedComponentEnvoy(this Envoy componentEnvoy)
        {
            return componentEnvoy != null && componentEnvoy.OverridingModelDefinitionType == (BindingKeyword)"ReferencedComponentDefinition";
        }

        /// <summary>
        /// Gets whether <paramref name="envoy"/> is rooting an component definition file.
        /// </summary>
        internal static bool IsComponentEnvoyHierarchyRoot(this Envoy envoy)
        {
            // True only on an exact model definition type match; binding keywords are not
            // consulted here.
            return envoy.ModelDefinitionType == ComponentDefinitionEnvoyHierarchyRoot.ModelDefinitionTypeKeyword;
        }

        /// <summary>
        /// Returns whether <paramref name="envoy"/> is the component content reference root.
        /// </summary>
        internal static bool IsComponentContentReferenceRoot(this Envoy envoy)
        {
            // Requires a name-tracking name scope whose envoy manager is referenced by a component
            // definition envoy.
            if (envoy.IsNameTrackingNameScope())
            {
                Envoy referencingEnvoy = envoy.EnvoyManager.ReferencingEnvoy;
                return referencingEnvoy != null && referencingEnvoy.IsComponentDefinitionEnvoy();
            }
            return false;
        }

        /// <summary>
        /// Returns if the <paramref name="envoy"/> is a component definition envoy.
        /// </summary>
        public static bool IsComponentDefinitionEnvoy(this Envoy envoy)
        {
            // Null gives false; a match on the model definition type or either component binding
            // keyword is enough.
            return envoy != null && (envoy.ModelDefinitionType == ComponentDefinition.ModelDefinitionTypeKeyword
                || envoy.BindingKeywords.Contains(ComponentDefinition.ModelDefinitionTypeKeyword)
                || envoy.BindingKeywords.Contains(ComponentDefinition.ReferencedModelDefinitionTypeKeyword));
        }

        /// <summary>
        /// Returns if the <paramref name="envoy"/> is a component definition envoy that is not a named root envoy.
        /// </summary>
        public static bool IsForEditComponentEnvoy(this Envoy envoy)
        {
            // Excludes by-reference roots and the default component, which is matched by name.
            return envoy.IsComponentDefinitionEnvoy() && !envoy.IsAssociatedWithByReferenceRoot() && envoy.Name != DefaultComponentHelpers.DefaultComponentName;
        }

        /// <summary>
        /// Gets the associated component definition from a component definition envoy
        /// </summary>
        /// <remarks>Falls through to the definition of a referenced component definition envoy and maintains its context as a referenced component</remarks>
        public static ComponentDefinition GetAssociatedComponentDefinition(this Envoy envoy)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));
            return envoy.ReferenceDefinition as ComponentDefinition;
        }

        /// <summary>
        /// Compute ComponentType from the ComponentDefinition's BindingKeywords, without checking for the presence of BindingKeywords.
        /// Use <see cref="GetComponentTypeAsync"/> to also verify if ComponentDefinition:Envoy is initialized with component keywords.
        /// </summary>
        /// <param name="envoy"></param>
        /// <param name="componentType"></param>
        /// <returns>true if ComponentType is determined from the binding keywords in the envoy. false otherwise.</returns>
        public static bool TryGetComponentTypeUnsafe(this Envoy envoy, out ComponentType componentType)
        {
            // Throws for non-component envoys rather than returning false; false means only that
            // no type keyword is present yet.
            if (!envoy.IsComponentDefinitionEnvoy())
            {
                throw new ArgumentException("Cannot get component type of an envoy that does not reference a component. Envoy: " + envoy.MakeDebugAbsoluteQualifiedName(), nameof(envoy));
            }
            if (envoy.BindingKeywords.Contains(ComponentDefinition.ApplicationComponentTypeKeyword))
            {
                componentType = ComponentType.Application;
                return true;
            }
            if (envoy.BindingKeywords.Contains(ComponentDefinition.LibraryComponentTypeKeyword))
            {
                componentType = ComponentType.Library;
                return true;
            }
            // Components without a type keyword are reported as Library, while the false return
            // lets callers tell this case apart.
            componentType = ComponentType.Library; // Backward compatibility with older components
            return false;
        }

        /// <summary>
        /// Gets the component type of a component whether or not the <see cref="IComponentTypeEnvoyKeywordsInitializer"/> has finished.
        /// </summary>
        public static async Task<ComponentType> GetComponentTypeAsync(this Envoy envoy)
        {
            // When keywords are missing, waits for the keyword initializer if one exists, then
            // tries again.
            if (!envoy.TryGetComponentTypeUnsafe(out ComponentType result))
            {
                bool isEnvoyInitializedWithComponentKeywords =
                    envoy.QueryService<IComponentTypeEnvoyKeywordsInitializer>().FirstOrDefault() is { } componentKeywordsInitializer
                    && await componentKeywordsInitializer.GetIsEnvoyInitializedWithComponentKeywordsAsync();

                if (!isEnvoyInitializedWithComponentKeywords ||
                    !envoy.TryGetComponentTypeUnsafe(out result))
                {
                    // Logs but still returns the result, which is Library if neither attempt found
                    // a type keyword.
                    Log.ReportErrorInternal(2642315320U, string.Format("Unable to get component type for envoy: {0}", envoy));
                }
            }

            return result;
        }

        /// <summary>
        /// Returns if the <paramref name="envoy"/> references a component definition (imported or not).
        /// </summary>
        public static bool ReferencesComponentDefinition(this Envoy envoy)
        {
            return envoy?.ReferenceDefinition is ComponentDefinition;
        }

        /// <summary>
        /// Gets whether the envoy needs to be saved.
        /// </summary>
        /// <param name="envoy">The envoy to check.</param>
        internal static bool GetIfEnvoyNeedsSaving(this Envoy envoy)
        {
            // A new, unsaved envoy always needs saving; otherwise it needs saving only when a
            // dirty state service exists and reports dirty.
            if (envoy.IsNewAndUnsaved)
            {
                return true;
            }

            var dirtyStateNotificationService = envoy.QueryService<IDirtyStateNotificationService>().FirstOrDefault();
            return dirtyStateNotificationService != null && dirtyStateNotificationService.IsDirty;
        }

        /// <summary>
        /// Gets the envoy itself or the first parent envoy whose envoy manager is referenced by a component definition envoy.
        /// </summary>
        public static Envoy GetSelfOrOwningComponentMemberEnvoy(this Envoy envoy)
        {
            var parentEnvoy = envoy;
            var envManager = parentEnvoy.EnvoyManager;

            using (envManager.AcquireModelReadLock())
            {
                // Walks up through referencing envoys until the manager is a Project or is
                // referenced by a component definition envoy; the returned envoy is the last one
                // below that point.
                while (!(envManager is Project) && !IsComponentDefinitionEnvoy(envManager.ReferencingEnvoy))
                {
                    {
                        parentEnvoy = envManager.ReferencingEnvoy;
                        envManager = parentEnvoy.EnvoyManager;
                    }
                }
            }

            return parentEnvoy;
        }

        /// <summary>
        /// Gets whether the component of an envoy can be built on its target: its active configuration can
        /// (<see cref="ComponentConfigurationExtensions.IsBuildableOnCurrentTarget"/>).
        /// </summary>
        /// <param name="componentEnvoy">The envoy of a component definition.</param>
        /// <returns>Whether the build command can build it.</returns>
        public static bool IsBuildableOnCurrentTarget(this Envoy componentEnvoy)
        {
            return componentEnvoy?.GetActiveComponentConfiguration()?.IsBuildableOnCurrentTarget() ?? false;
        }

        /// <summary>
        /// Gets the active component configuration.
        /// </summary>
        /// <param name="envoy">The envoy to perform the search with.</param>
        /// <returns>The active component configuration, if the component definition file is not under null target and owned by a build specification.</returns>
        public static ComponentConfiguration GetActiveComponentConfiguration(this Envoy envoy)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));
            using (envoy.AcquireModelReadLock())
            {
                // Unrooted envoys and envoys under the null target never have an active
                // configuration.
                if (!envoy.Rooted || envoy.IsUnderNullTarget())
                {
                    return null;
                }

                var componentDefinition = envoy.GetSelfOrOwningComponentDefinition();
                if (componentDefinition == null)
                {
                    return null;
                }

                // By-reference components always use their default configuration and never consult
                // a build specification.
                if (envoy.IsAssociatedWithByReferenceRoot())
                {
                    return componentDefinition.DefaultConfiguration;
                }

                // Falls back to the build specification's reference only when the definition holds
                // none.
                var configurationReference = componentDefinition.ComponentConfigurationReference
                    ?? GetConfigurationReferenceFromBuildSpec(envoy.GetSelfOrOwningComponentDefinitionEnvoy());

                // Writes back only on change, so repeated calls do not dirty the component editor
                // relation again.
                if (configurationReference != componentDefinition.ComponentConfigurationReference)
                {
                    // This dirties the component editor relation
                    componentDefinition.ComponentConfigurationReference = configurationReference;
                }

                if ((configurationReference != null) && (configurationReference.Configuration != null))
                {
                    return configurationReference.Configuration;
                }

                // The default configuration is used when no reference was found or the reference
                // has no configuration.
                return componentDefinition.DefaultConfiguration;
            }
        }

        private static ComponentConfigurationReference GetConfigurationReferenceFromBuildSpec(Envoy componentDefinitionEnvoy)
        {
            if (componentDefinitionEnvoy is null)
            {
                return null;
            }

            var buildSpecificationScope = BuildSpecificationExtensions.GetOwningBuildSpecificationScope(componentDefinitionEnvoy);
            // Only asserts; the next line dereferences the scope regardless.
            Log.Assert(2638238009u, buildSpecificationScope != null, "componentDefinitionEnvoy is not owned by a build specification");

            var buildSpecificationEnvoy = buildSpecificationScope.Envoy;
            using (buildSpecificationEnvoy.AcquireModelReadLock())
            {
                if (!buildSpecificationEnvoy.Rooted)
                { // Occurs when this is a default build specification and it's referencing a unbuilt build spec file
                    return null;
                }

                var buildSpecification = (BuildSpecificationDefinition)buildSpecificationEnvoy.ReferenceDefinition;

                // Matches the reference whose ComponentEnvoy is this exact envoy; null when none
                // matches or the definition is missing.
                return buildSpecification?.ComponentConfigurationReferences
                    .FirstOrDefault(configurationReference => componentDefinitionEnvoy == configurationReference.ComponentEnvoy);
            }
        }

        public static bool CanEverBeReparentedInComponent(this Envoy envoy)
        {
            // File types not allowed on components can never be reparented, whatever their owner.
            if (!ComponentMemberFileTypeSupport.IsFileTypeAllowedOnComponent(
                    envoy.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeInfo(envoy.ModelDefinitionType),
                    envoy.Name.Last.GetFileNameExtension(), envoy.Host))
            {
                return false;
            }

            var componentEnvoy = envoy.GetOwningComponentDefinitionEnvoy();
            if (componentEnvoy == null)
            {
                if (envoy.Owner.IsBuildSpecificationEnvoy())
                {
                    // Allow this file to own members and be reparented.
                    return true;
                }
                // this envoy isn't owned by a build spec or a component, so it shouldn't be here
                return false;
            }

            // Only members of the default component may be moved; members of a named component are
            // kept in place.
            if (componentEnvoy.Name != DefaultComponentHelpers.DefaultComponentName)
            {
                // this envoy is in some other component, so don't let us move it
                return false;
            }

            return true;
        }

        /// <summary>
        /// Computes if a given <paramref name="envoy"/> can currently be reparented in its owning build spec or component.
        /// Considers the envoy as currently able to be reparented if it is already owned.
        /// Will not return yes if there are mergeable links.
        /// </summary>
        public static CanReparentIntoComponent CanCurrentlyBeReparentedInComponent(this Envoy envoy)
        {
            // The never-reparentable check runs only when sanity checks are enabled and only logs;
            // evaluation continues.
            if (GlobalTestingState.AllSanityChecksEnabled
                && !envoy.CanEverBeReparentedInComponent())
            {
                Log.ReportError(3472309992U, FormattableString.Invariant($"Envoy is not allowed to be reparented - {envoy}"));
            }
            // unsaved envoys throw a NullReferenceException from MakeAbsoluteQualifiedName if you don't check here, so we do this first
            using (envoy.AcquireModelReadLock())
            {
                if (envoy.GetIfEnvoyNeedsSaving())
                {
                    return CanReparentIntoComponent.EnvoyIsUnsaved;
                }
            }
            // The envoy itself is checked first, then each linked envoy; the first that cannot
            // move decides the reason.
            foreach (Envoy sourceEnvoy in envoy.LinkedEnvoys.Prepend(envoy))
            {
                if (!sourceEnvoy.CanMove)
                {
                    // Running takes priority over locked when both apply.
                    if (sourceEnvoy.QueryService<IExecutionService>()
                        .Any(x => ((x.MasterExecutable)?.CurrentSimpleExecutionState.IsReserved()) ?? false))
                    {
                        return CanReparentIntoComponent.EnvoyIsRunning;
                    }
                    if (sourceEnvoy.IsLocked)
                    {
                        return CanReparentIntoComponent.EnvoyIsLocked;
                    }
                    // This is a catch-call, there is a check for envoy.IsVirtual in EnvoyExtensions.CanMove().
                    // currently not displayed to the user
                    return CanReparentIntoComponent.No;
                }
            }
            return CanReparentIntoComponent.Yes;
        }

        /// <summary>
        /// Retrieves the ComponentConfigurationReference from the ComponentDefinition that wraps <paramref name="envoy"/>
        /// </summary>
        [Obsolete("GetOwningComponentConfigurationReference is unused. Use GetActiveComponentConfiguration instead.", false)]
        public static ComponentConfigurationReference GetOwningComponentConfigurationReference(this Envoy envoy)
        {
            var componentDefinitionEnvoy = envoy.GetSelfOrOwningComponentDefinitionEnvoy();
            var buildSpecification = (BuildSpecificationDefinition)componentDefinitionEnvoy?.GetOwningBuildSpecificationScope()?.Envoy.ReferenceDefinition;
            return buildSpecification?.ComponentConfigurationReferences.FirstOrDefault(ccr => ccr.ComponentName == componentDefinitionEnvoy.Name);
        }
    }
}
