using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Makes the mutation that brings a project saved by an older version up to date (written new from the mutation
    /// factories; they are exported with <see cref="Persistence.ExportProjectMutationFactoryAttribute"/> under the XML
    /// namespace and version they apply to, as 206's composition cache imports them).
    /// </summary>
    public interface IProjectMutationFactory
    {
        /// <summary>
        /// Creates the mutation of a project.
        /// </summary>
        /// <param name="project">The project loaded.</param>
        /// <param name="parsedVersionInformation">The versions the project's files were saved with.</param>
        /// <returns>The mutation.</returns>
        IProjectMutation CreateMutation(Project project, IParsableVersionInformation parsedVersionInformation);
    }
}
