using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Base for templates that replace a primitive: subclasses decide which primitives apply, check
    /// their types, and adjust the loaded template before it is inlined.
    /// </summary>
    public abstract class PrimitiveDecomposition<T> : IVITemplateInstance<T>
        where T : Primitive
    {
        #region Template Information

        /// <summary>
        /// Qualified name for the VI template to insert
        /// </summary>
        public abstract QualifiedName VITemplateName { get; }

        #endregion

        #region Pre-check Configuration

        /// <summary>
        /// Determine whether or not the given primitive can be decomposed by this transform
        /// </summary>
        /// <returns>True if the primitive is decomposable; false otherwise.</returns>
        protected abstract bool IsDecomposable(T prim);

        /// <summary>
        /// Determine whether or not the given primitive has a valid type signature for the transform
        /// </summary>
        /// <param name="prim">Primitive containing type signature to verify</param>
        /// <param name="compilerSupport">Instance of NativeCompilerSupportForVITemplate that is able to compile and containe necessary stuff for given template repository and compiler</param>
        /// <returns>True if the primitive has a type signature that is compatible with the transform; false otherwise.</returns>
        protected abstract bool IsValidSignature(T prim, ICompilerSupportForVITemplate compilerSupport);

        #endregion

        #region Transformation

        /// <summary>
        /// Gets a modifiable implementation diagram; make required changes to IO before doing any rewiring
        /// </summary>
        /// <param name="prim">Primitive to update the implementation for</param>
        /// <param name="implementation">Loaded VI template implementation</param>
        /// <returns>Updated implementation root</returns>
        public abstract DfirRoot UpdateImplementation(T prim, DfirRoot implementation);

        /// <summary>
        /// Determine whether or not the given primitive is a decomposable type that belongs to this transform's equivalence class of primitives, and whether or not
        /// it has a valid signature to construct the replacement VI call.
        /// </summary>
        /// <param name="prim">Primitive to test</param>
        /// <param name="compilerSupport">Instance of NativeCompilerSupportForVITemplate that is able to compile and containe necessary stuff for given template repository and compiler</param>
        /// <returns>True if this primitive can be decomposed; false otherwise.</returns>
        public bool IsValidState(T prim, ICompilerSupportForVITemplate compilerSupport)
        {
            // Primitives outside this transform's scope are skipped quietly, with no error.
            if (!IsDecomposable(prim))
            {
                return false;
            }

            // A decomposable primitive with an unsupported signature cannot be compiled any other
            // way, so an error is reported and the build cancelled.
            if (!IsValidSignature(prim, compilerSupport))
            {
                // Not a fatal condition, no recovery needed other than canceling
                VITemplateErrorSupport.CreateTypeSignatureError(prim);
                // Cancellation is requested, but false is still returned so the caller leaves this
                // node untouched.
                compilerSupport.CancelCompilation();
                return false;
            }

            return true;
        }

        #endregion
    }
}
