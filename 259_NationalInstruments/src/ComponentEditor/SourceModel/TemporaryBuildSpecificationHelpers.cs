using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Helpers to work with temporary build specifications.
    /// </summary>
    /// <remarks>
    /// This class was created instead of adding methods to <see cref="BuildSpecificationExtensions"/>
    /// to avoid introducing as many public APIs.
    /// </remarks>
    public static class TemporaryBuildSpecificationHelpers
    {
        /// <summary>
        /// Creates a temporary build specification.
        /// </summary>
        /// <param name="targetScope">The target scope being built.</param>
        /// <returns>The build specification that was created.</returns>
        public static BuildSpecificationDefinition CreateTemporaryBuildSpecification(ITargetScopeService targetScope)
        {
            // A null reference makes the top-level reference point at the default component's
            // default configuration.
            return DoCreateTemporaryBuildSpecification(targetScope, null);
        }

        /// <summary>
        /// Creates a temporary build specification by using the <see cref="ComponentConfigurationReference"/> as the
        /// source for <see cref="BuildSpecificationDefinition.TopLevelComponentConfigurationReference"/>.
        /// </summary>
        /// <param name="targetScope">The target scope being built.</param>
        /// <param name="configurationReferenceToCopy">The configuration reference to copy for the new build specification.</param>
        /// <returns>The build specification that is created</returns>
        public static BuildSpecificationDefinition CreateTemporaryBuildSpecificationAndCopyExistingConfiguration(
            ITargetScopeService targetScope,
            ComponentConfigurationReference configurationReferenceToCopy)
        {
            // A null here would otherwise silently take the default-component path, so it is
            // rejected up front.
            Verifier.VerifyArgumentIsNotNull(
                configurationReferenceToCopy,
                nameof(configurationReferenceToCopy));
            return DoCreateTemporaryBuildSpecification(targetScope, configurationReferenceToCopy);
        }

        /// <summary>
        /// Creates a temporary build specification.
        /// </summary>
        /// <param name="targetScope">The target scope being built.</param>
        /// <param name="configurationReferenceToCopy">The configuration reference to copy for the new build specification.</param>
        /// <returns>The build specification that is created</returns>
        private static BuildSpecificationDefinition DoCreateTemporaryBuildSpecification(
            ITargetScopeService targetScope,
            ComponentConfigurationReference? configurationReferenceToCopy)
        {
            Verifier.VerifyArgumentIsNotNull(targetScope, nameof(targetScope));
            // Every temporary spec shares the same identifier. The binding keyword is what marks
            // the new envoy as temporary.
            var createdBuildSpecScope = targetScope.AddNewBuildSpecification(BuildSpecificationDefinition.TemporaryBuildSpecIdentifier);
            createdBuildSpecScope.Envoy.AddBindingKeyword(BuildSpecificationDefinition.TemporaryBuildSpecBindingKeyword);
            // The cast throws if the new envoy's definition is not a BuildSpecificationDefinition.
            var createdBuildSpecDefinition = (BuildSpecificationDefinition) createdBuildSpecScope.Envoy.ReferenceDefinition!;
            ComponentConfigurationReference topLevelReference;
            if (configurationReferenceToCopy != null)
            {
                // The returned reference belongs to the new definition, and that reference becomes
                // the top level.
                topLevelReference = createdBuildSpecDefinition.AddCopyOfComponentConfigurationReferenceIfNecessary(configurationReferenceToCopy);
            }
            else
            {
                // The easiest way to create a new top level configuration reference is to create the default component configuration reference. That way,
                // we don't have to worry about configurations and component categorization getting in our way.
                var project = targetScope.Envoy.Project;
                // The default component is fetched or created under the project of the target
                // scope.
                topLevelReference = createdBuildSpecDefinition.AddNewComponentConfigurationReference(DefaultComponentHelpers.GetOrCreateDefaultComponent(project).DefaultConfiguration);
            }

            // The top level is set only after the reference has been added to this definition.
            createdBuildSpecDefinition.TopLevelComponentConfigurationReference = topLevelReference;
            return createdBuildSpecDefinition;
        }
    }
}
