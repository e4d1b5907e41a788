using NationalInstruments.Compiler;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Defines the behaviors required by the component subtype to support building.
    /// </summary>
    public interface IBuildableComponentSubtype : IComponentSubtype
    {
        /// <summary>
        /// Returns a boolean indicating whether this component supports calling through
        /// the Build Monitor APIs.
        /// </summary>
        bool SupportsBuildMonitorApi { get; }

        /// <summary>
        /// A method to determine if this component supports user icons.
        /// </summary>
        /// <param name="componentConfiguration">The compilation subtype-agnostic configuration of the component under consideration.</param>
        /// <returns>If the user icon is supported.</returns>
        bool IsUserIconSupported(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Builds a particular top level component for the component subtype.
        /// </summary>
        /// <param name="componentConfigurationReference">The component's configuration reference.</param>
        /// <param name="cancellationToken">Used by the calling code to cancel a build process.</param>
        /// <param name="progressToken">The progress token that can be used to report progress.</param>
        /// <returns>Whether the build finished.</returns>
        Task<bool> BuildAsync(ComponentConfigurationReference componentConfigurationReference, CompileCancellationToken cancellationToken, ProgressToken progressToken);

        /// <summary>
        /// Gets the fully-qualified path of the output top-level of a given buildable component.
        /// </summary>
        /// <param name="componentConfiguration">The component's definition.</param>
        string GetOutputTopLevelFilePath(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Generates a build ID for the given component.
        /// </summary>
        /// <param name="componentConfiguration">The component's configuration.</param>
        /// <returns>The component's build ID</returns>
        BuildId CreateBuildId(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Returns a boolean indicating whether or not this buildable component supports debugging (for example, applications).
        /// </summary>
        bool SupportsDebugging { get; }

        /// <summary>
        /// Returns a boolean indicating whether or not this buildable component supports running (for example, applications).
        /// </summary>
        bool SupportsRunning { get; }
    }
}
