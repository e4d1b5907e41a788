using System.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>The project's default target.</summary>
    public partial class Project
    {
        /// <summary>
        /// Makes the project's default target: the first one an exported <see cref="IProjectInitialization"/> makes.
        /// </summary>
        /// <returns>The target, or null when no initialization makes one.</returns>
        public ITargetScopeService CreateDefaultTarget()
        {
            return Host?.GetSharedExportedValues<IProjectInitialization>()
                .Select(initialization => initialization.CreateDefaultTarget(this))
                .FirstOrDefault(target => target != null);
        }
    }
}
