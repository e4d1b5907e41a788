using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Fetches the compile signature of each class a coercion converts from or to (a class coerced to another class),
    /// so the built VI depends on the classes its coercions convert between. No file of the tree says more of this step;
    /// this is its plainest working form.
    /// </summary>
    internal sealed class ClassCoercionDependencyCreatorTransform : IAsyncDfirTransform
    {
        private readonly Func<DfirRoot, IEnumerable<CompileSpecificationAndSignature>, CompileCancellationToken, ProgressToken, CompileThreadState,
            Task<IDictionary<CompilableDefinitionName, CompileSignature>>> _getCompileSignaturesAsync;

        private readonly ProgressToken _progressToken;
        private readonly CompileThreadState _compileThreadState;

        public ClassCoercionDependencyCreatorTransform(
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
            var coercedClasses = dfirRoot.BlockDiagram.GetAllNodes().OfType<CoercionNode>()
                .Where(node => node.InputTerminal.DataType.IsUserDefinedClass() && node.OutputTerminal.DataType.IsUserDefinedClass())
                .SelectMany(node => new[] { node.InputTerminal.DataType, node.OutputTerminal.DataType })
                .ToList();
            var dependees = dfirRoot.Dependencies
                .Where(d => d.BuildSpec != null && d.Signature != null && coercedClasses.Any(type => type.Equals(d.Signature)))
                .Select(d => new CompileSpecificationAndSignature(
                    new CompileSpecification(d.DependeeName.ConvertToCompilableDefinitionNameDuringMigration(), d.BuildSpec), d.Signature))
                .ToList();

            if (dependees.Any())
            {
                await _getCompileSignaturesAsync(dfirRoot, dependees, cancellationToken, _progressToken, _compileThreadState);
            }
        }
    }
}
