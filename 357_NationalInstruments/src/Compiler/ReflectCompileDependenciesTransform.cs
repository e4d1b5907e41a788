using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Records, once a compile phase built a graph, which compiles the graph depends on (grouped by the kind of
    /// dependency), in the compiler's trace.
    /// </summary>
    public sealed class ReflectCompileDependenciesTransform : IDfirTransform
    {
        /// <summary>
        /// Initializes the transform for <paramref name="compilePhase"/>.
        /// </summary>
        /// <param name="compilePhase">The phase after which the dependencies are recorded.</param>
        public ReflectCompileDependenciesTransform(CompilePhase compilePhase)
        {
            CompilePhase = compilePhase;
        }

        /// <summary>Gets the phase after which the dependencies are recorded.</summary>
        public CompilePhase CompilePhase { get; }

        /// <inheritdoc />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }
            if (dfirRoot?.CompileSpecification == null)
            {
                return;
            }

            foreach (var dependenciesOfType in dfirRoot.Dependencies.Where(dependency => dependency.DependeeName != null).GroupBy(dependency => dependency.DependencyType))
            {
                CompilerEventSource.Log.ReflectingDependencies(
                    dfirRoot.CompileSpecification,
                    dependenciesOfType.Select(dependency => dependency.DependeeName.CompileSpecification).Distinct().ToList(),
                    CompilePhase + ":" + dependenciesOfType.Key);
            }
        }
    }
}
