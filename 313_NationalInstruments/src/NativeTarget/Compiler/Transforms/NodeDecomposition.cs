using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// This transform decomposes nodes that have a corresponding VI Template to their implementation VI
    /// </summary>
    public abstract class NodeDecomposition<T> : IVITemplateInstance<T> where T : Node
    {
        /// <summary>
        /// The qualified name of the VI that a decomposable node is replaced with.
        /// </summary>
        public abstract QualifiedName VITemplateName { get; }

        /// <summary>
        /// Determines if a node is decomposable.  For example, if a node can
        /// become inlined based on its state or options then this function determines
        /// this in a language-specific way.
        /// </summary>
        protected abstract bool IsDecomposable(T node);

        /// <summary>
        /// Checks the signature of the node against the implementation diagram, but we need the node
        /// in order to check the signature.  That's we use the CompilerSupport.
        /// </summary>
        protected abstract bool IsValidSignature(T node, ICompilerSupportForVITemplate compilerSupport);

        /// <summary>
        /// Gets the implementation diagram and updates it as necessary for the requestor (generally
        /// the node that needs to be decomposed, but could also be anybody with the reference to its library/name.
        /// </summary>
        public abstract DfirRoot UpdateImplementation(T prim, DfirRoot implementation);

        /// <summary>
        /// Returns true if we can decompose the node and in the state it is in.  For example, we can decompose the node,
        /// but its state may tell us that its sub-Vi has been inlined and we don't need to decompose it.  This determines
        /// this based on the state of the node.
        /// </summary>
        public bool IsValidState(T prim, ICompilerSupportForVITemplate compilerSupport)
        {
            // Some nodes (like While Loops) can be converted from non-portion to
            // portioned. In this case, don't decompose. 
            if (!IsDecomposable(prim))
            {
                // A node that cannot be decomposed is rejected quietly here, with no effect on the
                // compile.
                return false;
            }

            if (!IsValidSignature(prim, compilerSupport))
            {
                // A signature that does not match the implementation VI stops the whole compile,
                // not just this node.
                compilerSupport.CancelCompilation();
                return false;
            }

            return true;
        }
    }
}
