using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System.Threading.Tasks;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Services a template instance uses to load implementations and cancel compilation.
    /// </summary>
    public interface ICompilerSupportForVITemplate
    {
        /// <summary>
        /// Loads the template implementation for the named template and diagram.
        /// </summary>
        Task<DfirRoot> GetImplementationAsync(QualifiedName templateVIName, Diagram diagram);
        /// <summary>
        /// Stops an in-progress compilation started through this support.
        /// </summary>
        void CancelCompilation();
    }

    /// <summary>
    /// Implemented by all nodes which are instances of reentrant VITemplate implementations.
    /// </summary>
    public interface IVITemplateInstance<in T> where T : Node
    {
        /// <summary>
        /// Gets the name of the template VI.
        /// </summary>
        /// <remarks>
        /// Implementations do not need to validate that the name is not empty, as generated VI names cannot be empty.
        /// Implementations should check to ensure that the VI name is that for what its instance represents at least.
        /// </remarks>
        QualifiedName VITemplateName { get; }

        /// <summary>
        /// Gets whether the instance is in a valid state for compilation - errors should be added directly to the prim.
        /// </summary>
        /// <param name="prim">The node in a valid hierarchy to which this interface is attached.</param>
        /// <param name="compilerSupport">Provides services to load VIs for the compiler per VI/target.</param>
        /// <returns><c>True</c> if valid. <c>False</c> otherwise.</returns>
        bool IsValidState(T prim, ICompilerSupportForVITemplate compilerSupport);

        /// <summary>
        /// Updates the compiled implementation to ready INI for the VI Template when available.
        /// </summary>
        /// <param name="prim">The node in a valid hierarchy to which this interface is attached.</param>
        /// <param name="implementation">The existing DfirRoot instance for the node in the incoming hierarchy.</param>
        /// <returns><c>A clone</c> of the <paramref name="implementation"/> that will be stored in the new compiled hierarchy.</returns>
        DfirRoot UpdateImplementation(T prim, DfirRoot implementation);
    }
}
