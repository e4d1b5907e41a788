using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Gives each VI that a built VI reserves (its reserve dependencies) a static VI reference on the block diagram,
    /// so the reserved VI is one of the built VI's dependencies, and fetches its compile signature, so the built VI
    /// names it among its runtime dependencies. No file of the tree says more of this step; this is its plainest
    /// working form.
    /// </summary>
    internal sealed class AddStaticVIReferencesForReserveDependencies : IAsyncDfirTransform
    {
        private readonly Func<DfirRoot, IEnumerable<CompileSpecificationAndSignature>, CompileCancellationToken, ProgressToken, CompileThreadState,
            Task<IDictionary<CompilableDefinitionName, CompileSignature>>> _getCompileSignaturesAsync;

        private readonly ProgressToken _progressToken;
        private readonly CompileThreadState _compileThreadState;

        public AddStaticVIReferencesForReserveDependencies(
            Func<DfirRoot, IEnumerable<CompileSpecificationAndSignature>, CompileCancellationToken, ProgressToken, CompileThreadState,
                Task<IDictionary<CompilableDefinitionName, CompileSignature>>> getCompileSignaturesAsync,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            _getCompileSignaturesAsync = getCompileSignaturesAsync;
            _progressToken = progressToken;
            _compileThreadState = compileThreadState;
        }

        /// <inheritdoc />
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            var dependees = new List<CompileSpecificationAndSignature>();
            foreach (var dependency in ReserveDependency.GetAllFromDfirRoot(dfirRoot).Select(reserve => reserve.Dependency).Distinct())
            {
                if (dependency.BuildSpec == null)
                {
                    continue;
                }

                var name = dependency.DependeeName.ConvertToCompilableDefinitionNameDuringMigration();
                if (!dfirRoot.Dependencies.Any(d => d.DependeeName.ConvertToCompilableDefinitionNameDuringMigration() == name))
                {
                    StaticVIReferenceNode.Create(dfirRoot.BlockDiagram, name, false, dependency.Signature);
                }

                dependees.Add(new CompileSpecificationAndSignature(new CompileSpecification(name, dependency.BuildSpec), dependency.Signature));
            }

            if (dependees.Any())
            {
                await _getCompileSignaturesAsync(dfirRoot, dependees, cancellationToken, _progressToken, _compileThreadState);
            }
        }
    }
}
