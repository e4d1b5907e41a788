using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Target specific <see cref="ICompilerSupportForVITemplate"/> implementation which just forwards the compiler temlate
    /// request to the <see cref="ITemplateRepository"/>.
    /// </summary>
    internal class NativeCompilerSupportForVITemplate : ICompilerSupportForVITemplate
    {
        private readonly ITemplateRepository _templateRepository;
        private readonly ITargetCompiler _targetCompiler;

        internal NativeCompilerSupportForVITemplate(ITemplateRepository templateRepository,  ITargetCompiler targetCompiler)
        {
            _templateRepository = templateRepository;
            _targetCompiler = targetCompiler;
        }

        /// <summary>
        /// Returns a Dfir Root implementation for the given template vi
        /// </summary>
        /// <param name="templateVIName">The Qualified name of the template VI</param>
        /// <param name="diagram">The diagram where the template vi instance will be inlined.</param>
        /// <returns>Dfir implementation of the given template VI</returns>
        public Task<DfirRoot> GetImplementationAsync(QualifiedName templateVIName, Diagram diagram)
        {
            // Template fetches cannot be cancelled; any cancellation request is routed to
            // CancelCompilation, which aborts instead.
            CompileCancellationToken cancellationToken = CompileCancellationToken.NonCancellableToken;
            return _templateRepository.GetTargetDfirAsync(templateVIName, diagram, cancellationToken, _targetCompiler);
        }

        /// <summary>
        /// Cancels the compilation of a dataflow block diagram.
        /// </summary>
        /// <remarks>
        /// A cancellation request is not expected here; it is treated as a compile abort.
        /// </remarks>
        public void CancelCompilation()
        {
            // Reaching here is treated as a compile error, not a user cancel, so callers see an
            // abort rather than a cancellation.
            throw new TargetCompileAbortedDueToErrorException("Unexpected cancellation request; probably due to node decomposition error.");
        }
    }
}
