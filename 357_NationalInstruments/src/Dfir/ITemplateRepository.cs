/*
 * Asynchronously fetches the target DFIR for a named template on a diagram, taking a compile
 * cancellation token and the target compiler to use.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    public interface ITemplateRepository
    {
        Task<DfirRoot> GetTargetDfirAsync(QualifiedName templateName, Diagram diagram, NationalInstruments.Compiler.CompileCancellationToken compileCancellationToken, ITargetCompiler targetCompiler);
    }
}
