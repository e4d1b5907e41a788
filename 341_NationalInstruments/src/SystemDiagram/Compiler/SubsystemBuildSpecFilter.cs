/*
 * Relevance filter that accepts a build spec only when the shared helper finds the subsystem
 * symbol on it.
 */
using NationalInstruments.Dfir;
using NationalInstruments.MetaDiagram.Compiler;

namespace NationalInstruments.SystemDiagram.Compiler
{
    internal sealed class SubsystemBuildSpecFilter : IRelevanceFilter<BuildSpec>
    {
        public bool IsRelevant(BuildSpec value)
        {
            return SubsystemBuildSpecUtilities.IsSubsystemBuildSpec(value);
        }
    }
}
