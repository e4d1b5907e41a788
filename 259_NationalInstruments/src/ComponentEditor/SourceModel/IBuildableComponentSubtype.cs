using NationalInstruments.Compiler;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// A component subtype that can be built.
    /// </summary>
    public interface IBuildableComponentSubtype : IComponentSubtype
    {
        /// <summary>
        /// Gets a value indicating whether the build monitor API is supported.
        /// </summary>
        bool SupportsBuildMonitorApi { get; }

        /// <summary>
        /// Builds the component configuration.
        /// </summary>
        /// <param name="componentConfigurationReference">The component configuration reference.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="progressToken">The progress token.</param>
        void Build(ComponentConfigurationReference componentConfigurationReference, CompileCancellationToken cancellationToken, ProgressToken progressToken);

        /// <summary>
        /// Gets the path of the top level output file.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration.</param>
        /// <returns>The output file path.</returns>
        string GetOutputTopLevelFilePath(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Creates the build id for the component configuration.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration.</param>
        /// <returns>The build id.</returns>
        BuildId CreateBuildId(ComponentConfiguration componentConfiguration);
    }
}
