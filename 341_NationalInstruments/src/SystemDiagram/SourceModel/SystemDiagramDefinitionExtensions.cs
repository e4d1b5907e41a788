using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Definition extensions
    /// </summary>
    public static class SystemDiagramDefinitionExtensions
    {
        /// <summary>
        /// Find or create the LiveSystem Envoy.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns>The LiveSystem Envoy.</returns>
        public static Envoy FindOrCreateLiveSystemEnvoy(this Project project)
        {
            // Creates the live system when the project has none, so the result is the found or new
            // envoy.
            return LiveSystemDefinition.FindOrCreateLiveSystem(project);
        }

        /// <summary>
        /// Find the envoy of the currently edited system.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>The envoy. Null if not found.</returns>
        public static Envoy FindSystemDiagramEnvoy(this ISystemModelContent content)
        {
            // Returns null when the content is not an Element or its definition is not a system
            // diagram definition.
            return (content as Element)?.Definition is SystemDiagramDefinition definition ? definition.ReferencingEnvoy : null;
        }
    }
}
