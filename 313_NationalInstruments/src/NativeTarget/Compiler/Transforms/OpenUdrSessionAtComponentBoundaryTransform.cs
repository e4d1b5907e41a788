using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// The step of the native VI compile that opens a UDR session where a VI calls across a component boundary. The
    /// session is the native runtime's (absent here), and no file of the tree gives the node or call that opens one: a
    /// plain stand-in that leaves the graph as it is. It takes the compile's signature fetcher as the other steps that
    /// look at dependencies do.
    /// </summary>
    internal sealed class OpenUdrSessionAtComponentBoundaryTransform : IDfirTransform
    {
        public OpenUdrSessionAtComponentBoundaryTransform(
            Func<DfirRoot, IEnumerable<CompileSpecificationAndSignature>, CompileCancellationToken, ProgressToken, CompileThreadState,
                Task<IDictionary<CompilableDefinitionName, CompileSignature>>> getCompileSignaturesAsync,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
        }

        /// <inheritdoc />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
        }
    }
}
