using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MetaDiagram.Compiler;
using NationalInstruments.SystemDiagram.Compiler;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    /// <summary>
    /// Checks if <see cref="BuildSpec"/>s are relevant to specific subsystems.
    /// </summary>
    internal class SubsystemBuildSpecFilter : IRelevanceFilter<BuildSpec>
    {
        /// <inheritdoc/>
        public bool IsRelevant(BuildSpec value) => value.IsSubsystemBuildSpec();
    }
}
