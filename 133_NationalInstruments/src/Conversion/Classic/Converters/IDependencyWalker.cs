using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Finds the dependencies of a file.
    /// </summary>
    public interface IDependencyWalker
    {
        /// <summary>
        /// Gets the targeted calls of the specified file.
        /// </summary>
        IEnumerable<TargetedDependency> GetTargetedCalls(LVPath filePath);

        /// <summary>
        /// Gets the scheduled dependencies of the specified file.
        /// </summary>
        IEnumerable<ScheduledDependency> GetScheduledDependencies(LVPath filePath);
    }
}
