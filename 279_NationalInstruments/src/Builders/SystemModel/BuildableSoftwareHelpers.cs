using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Core;
using System.Linq;
using NationalInstruments.Restricted.Builders.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Builders.SystemModel
{
    /// <summary>
    /// Looks up build specifications and component configurations for system model content.
    /// </summary>
    public static class BuildableSoftwareHelpers
    {
        /// <summary>
        /// Gets the build specification for a content.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>The build specification.</returns>
        private static BuildSpecificationDefinition GetBuildSpecificationForContent(ISystemModelContent content)
        {
            // The cast throws if the owning scope's reference definition is not a build
            // specification; a missing envoy or scope yields null.
            return (BuildSpecificationDefinition)content.GetAssociatedEnvoy()?.GetOwningBuildSpecificationScope()?.Envoy.ReferenceDefinition;
        }

        /// <summary>
        /// Get the <see cref="ComponentConfigurationReference"/> for the specified content.
        /// </summary>
        /// <param name="content">The content</param>
        /// <returns>The corresponding component configuration reference.</returns>
        /// <remarks>
        /// This method only gets
        /// the direct component configuration.  It does not allow you to get component
        /// configurations for subcomponents.  If you want a components subcomponent,
        /// you need to get the component envoy and query for the subcomponent, then
        /// you can get the configuration.
        /// </remarks>
        internal static ComponentConfigurationReference GetComponentConfigurationReferenceForContent(
            this ISystemModelContent content)
        {
            // Null when the content has no envoy or owning build specification, and the result
            // below is then null too.
            var buildSpec = GetBuildSpecificationForContent(content);
            // Component content is matched to its configuration reference by envoy name; any other
            // content gets the top level reference.
            if (content.IsKind<ComponentKind>())
            {
                var associatedEnvoy = content.GetAssociatedEnvoy();
                return buildSpec?.ComponentConfigurationReferences.FirstOrDefault(
                    configRef => configRef.ComponentName == associatedEnvoy.Name);
            }
            return buildSpec?.TopLevelComponentConfigurationReference;
        }

        /// <summary>
        /// Get the component configuration for the specified content.
        /// </summary>
        /// <param name="content">The content</param>
        /// <returns>The corresponding component configuration.</returns>
        /// <remarks>
        /// This method only gets
        /// the direct component configuration.  It does not allow you to get component
        /// configurations for subcomponents.  If you want a components subcomponent,
        /// you need to get the component envoy and query for the subcomponent, then
        /// you can get the configuration.
        /// </remarks>
        public static ComponentConfiguration GetComponentConfigurationForContent(this ISystemModelContent content)
        {
            return GetComponentConfigurationReferenceForContent(content)?.Configuration;
        }

        /// <summary>
        /// Updates the component configuration choices for the "Component Configuration" setting to reflect
        /// all the allowed configurations for the associated componentDefinition.
        /// </summary>
        internal static void PopulateComponentConfigurationChoices(ref ChoiceCommandParameter choiceCommandParameter,
            ComponentDefinition componentDefinition)
        {
            // Deferred query: it is re-enumerated by each Count and Intersect below, creating new
            // choice objects each time.
            var allowChoices = from ComponentConfiguration config in componentDefinition.Configurations
                               let configurationLabel = GetConfigurationLabel(config)
                               select new ChoiceCommandParameterChoice(config, null, configurationLabel);

            var existingChoices = choiceCommandParameter.Choices;
            // Choices are replaced only when count or membership differs, so an unchanged set
            // keeps its existing instance.
            if (existingChoices == null
                || existingChoices.Count() != allowChoices.Count() ||
                existingChoices.Intersect(allowChoices).Count() != allowChoices.Count())
            {
                choiceCommandParameter.Choices = allowChoices;
            }
        }

        /// <summary>
        /// Gets the configuration label.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        private static string GetConfigurationLabel(ComponentConfiguration configuration)
        {
            // A default configuration shows its name followed by the localized default suffix.
            var label = configuration.Name;
            if (configuration.IsDefault)
            {
                label += LocalizedStrings.ComponentConfigurationDefaultLabel;
            }
            return label;
        }
    }
}
