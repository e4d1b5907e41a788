using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using static NationalInstruments.MocCommon.Components.SourceModel.BuildSpecificationExtensions;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Associated extension methods for <see cref="ComponentConfiguration"/>.
    /// </summary>
    public static class ComponentConfigurationExtensions
    {
        /// <summary>
        /// Gets whether the configuration can be built on the target its component stands in: its subtype builds
        /// (<see cref="IBuildableComponentSubtype"/>) and that target supports the subtype. A configuration of an
        /// unrooted component (no subtype) or of a component in no target is not buildable.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration.</param>
        /// <returns>Whether the build command can build it.</returns>
        public static bool IsBuildableOnCurrentTarget(this ComponentConfiguration componentConfiguration)
        {
            IComponentSubtype subtype = componentConfiguration?.ComponentSubtype;
            ITargetScopeService target = componentConfiguration?.ComponentDefinition?.ReferencingEnvoy?.TargetEnvoy?.Target;
            return subtype is IBuildableComponentSubtype && target != null && target.SupportsComponentSubtype(subtype);
        }

        /// <summary>
        /// Gets all component configuration references from this component configuration.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration.</param>
        public static IEnumerable<ComponentConfigurationReference> GetAllComponentConfigurationReferences(this ComponentConfiguration
            componentConfiguration)
        {
            // The build specification scope will be the one with booting toplevel VI's so only add build/deploy to those.
            var buildSpecificationScopes = componentConfiguration.ComponentDefinition.ReferencingEnvoy.Project.GetDescendantScopes()
                                                                 .Where(scope => scope.IsBuildSpecificationScope());

            // The builld spec specification scope will be the roots of all the targets that contain the given component configuration
            foreach (var scope in buildSpecificationScopes)
            {
                // At most one reference per build specification scope is returned: the first whose
                // configuration is this exact instance.
                var foundItem = ((BuildSpecificationDefinition)scope.Envoy.ReferenceDefinition).ComponentConfigurationReferences.FirstOrDefault(
                    cr => cr.Configuration == componentConfiguration);
                if (foundItem != null)
                {
                    yield return foundItem;
                }
            }
        }

        /// <summary>
        /// Returns null when the definition or its content reference root is missing, or no envoy's
        /// last name segment equals the configuration name.
        /// </summary>
        internal static Envoy FindAssociatedContentReference(this ComponentConfiguration configuration)
        {
            var definition = configuration.ComponentDefinition;
            if (definition == null)
            {
                return null;
            }

            var contentReferenceRoot = definition.ComponentContentReferenceRoot;
            if (contentReferenceRoot == null)
            {
                return null;
            }

            return contentReferenceRoot.Envoys.FirstOrDefault(envoy => envoy.Name.Last == configuration.Name);
        }

        /// <summary>
        /// Gets the absolute output directory of this component configuration.
        /// </summary>
        /// <param name="componentConfiguration"> The component configuration. </param>
        /// <remarks>
        /// Output directory is: {Build folder}/{Component}_{Configuration}_{TopLevelScope}
        /// where {Build folder} is the Builds folder of the owning project, and {TopLevelScope} is
        /// the full display path of the Target Scope associated with this component configuration (if any), or an empty string.
        /// </remarks>
        public static string GetOutputDirectory(this ComponentConfiguration componentConfiguration)
        {
            // Non-buildable subtypes have no output folder, so this throws rather than returning a
            // path.
            if (!(componentConfiguration.ComponentSubtype is IBuildableComponentSubtype))
            {
                throw new System.InvalidOperationException("Build output directory is only valid on buildable component subtypes.");
            }

            var buildsDirectory = ComponentBuilds.GetProjectBuildsDirectory(componentConfiguration.ComponentDefinition.ReferencingEnvoy.Project);

            // If not saved yet, we won't be able to find a build directory.
            if (string.IsNullOrEmpty(buildsDirectory))
            {
                return string.Empty;
            }

            // location is dereferenced without a null check, so this relies on the configuration
            // always having an owning target scope.
            var location = componentConfiguration.GetOwningTrueTargetScope();

            // If this is mirrored, use the mirrored scope's full path instead.
            if (location.MirroredScope != null)
            {
                location = location.MirroredScope;
            }

            var targetScopeName = location.GetFullScopeDisplayName();
            var componentName = componentConfiguration.ComponentDefinition.ComponentName;
            var configName = componentConfiguration.Name;
            // With multiple configurations enabled, component Motor, configuration Debug and scope
            // Target1 give Motor_Debug_Target1; otherwise Motor_Target1, so two configurations on
            // one scope would share a folder.
            var configNameForFileSystem = ComponentEditorFeatureToggles.IsMultipleComponentConfigurationsEnabled ? $"{componentName}_{configName}_{targetScopeName}" : $"{componentName}_{targetScopeName}";

            return LongPath.Combine(buildsDirectory, configNameForFileSystem);
        }

        /// <summary>
        /// Gets the <see cref="Envoy"/> envoys of the datavalue refnums marked as exported.
        /// </summary>
        /// <param name="componentConfiguration">The configuration of the target level component.</param>
        public static Task<IEnumerable<Envoy>> GetExportedEnvoysAsync(this ComponentConfiguration componentConfiguration)
        {
            // Each selected property is turned into its envoy asynchronously; the result follows
            // the order of Properties. The two methods below differ only in the flag they filter
            // on.
            return componentConfiguration.Properties.Where(properties => properties.Exported)
                .SelectAsync(properties => properties.GetAssociatedEnvoyAsync());
        }

        /// <summary>
        /// Gets the <see cref="Envoy"/> envoys of the datavalue refnums marked as top level for a toplevel vi component.
        /// </summary>
        /// <param name="componentConfiguration">The configuration of the target level component.</param>
        public static Task<IEnumerable<Envoy>> GetTopLevelEnvoysAsync(this ComponentConfiguration componentConfiguration)
        {
            return componentConfiguration.Properties.Where(properties => properties.TopLevel)
                .SelectAsync(properties => properties.GetAssociatedEnvoyAsync());
        }

        /// <summary>
        /// Gets the <see cref="Envoy"/> envoys of the datavalue refnums marked as to always be included.
        /// </summary>
        /// <param name="componentConfiguration">The configuration of the target level component.</param>
        public static Task<IEnumerable<Envoy>> GetAlwaysIncludedEnvoysAsync(this ComponentConfiguration componentConfiguration)
        {
            return componentConfiguration.Properties.Where(properties => properties.AlwaysInclude)
                .SelectAsync(properties => properties.GetAssociatedEnvoyAsync());
        }
    }
}
