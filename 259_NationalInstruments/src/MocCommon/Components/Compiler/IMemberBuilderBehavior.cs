using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Behavior used when building a component member.
    /// </summary>
    public interface IMemberBuilderBehavior
    {
        /// <summary>
        /// Gets the compile information for a member.
        /// </summary>
        /// <param name="itemSpecAndQName">The spec and qualified name of the member.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="progressToken">The progress token.</param>
        /// <param name="compileThreadState">The compile thread state.</param>
        /// <returns>The compile information.</returns>
        Task<CompileInformation> GetCompileInformation(SpecAndQName itemSpecAndQName, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState);
    }
}
