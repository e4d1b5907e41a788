using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Abstract implementation for converters managing classic project targets.
    /// </summary>
    public abstract class TargetConverter : ProjectItemConverter
    {
        /// <summary>
        /// Computes the target dependencies of the given project target.
        /// </summary>
        /// <param name="projectTargetBuilder">The project target to compute.</param>
        public abstract void ComputeTargetDependencies(ProjectTargetBuilder projectTargetBuilder);

        /// <summary>
        /// Called after the project has been parsed and the <see cref="ProjectTarget"/>s have been constructed, but before the projects
        /// have been converted.
        /// </summary>
        /// <param name="topLevelComponentCreateOptions">The common top level component creation options across all project targets.</param>
        public virtual void ModifyTopLevelComponentCreateOptions(ComponentCreateOptions topLevelComponentCreateOptions)
        {
        }
    }
}
