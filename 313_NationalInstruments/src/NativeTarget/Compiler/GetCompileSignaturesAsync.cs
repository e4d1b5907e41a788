/*
 * Delegate that takes one DfirRoot and its dependees and asynchronously returns a dictionary keyed
 * by definition name, holding compile signatures. It also takes a cancellation token, a progress
 * token and the compile thread state.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Compiler
{
    internal delegate Task<IDictionary<CompilableDefinitionName, CompileSignature>> GetCompileSignaturesAsync(
        DfirRoot dfirRoot,
        IEnumerable<CompileSpecificationAndSignature> dependees,
        CompileCancellationToken cancellationToken,
        ProgressToken progressToken,
        CompileThreadState compileThreadState);
}
