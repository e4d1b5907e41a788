using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Transform that decomposes a specific pattern of primitives (as described by a PrimitiveDecomposition) into a call to another VI with the specified name.
    /// </summary>
    /// <typeparam name="T">The type of Primitive to be decomposed</typeparam>
    public class NodeDecompositionUsingVITemplate<T> : INodeDecompositionUsingVITemplate
        where T : Node
    {
        private readonly ICompilerSupportForVITemplate _compilerSupport;

        /// <summary>
        /// The data structure that describes the pattern to be decomposed
        /// </summary>
        private readonly IVITemplateInstance<T> _instance;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="instance">Decomposition instance</param>
        /// <param name="compilerSupport">Instance of NativeCompilerSupportForVITemplate that is able to compile and containe necessary stuff for given template repository and compiler</param>
        public NodeDecompositionUsingVITemplate(IVITemplateInstance<T> instance, ICompilerSupportForVITemplate compilerSupport)
        {
            _instance = instance;
            _compilerSupport = compilerSupport;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="instance">Decomposition instance</param>
        /// <param name="buildSpec">Build Spec</param>
        /// <param name="templateRepository">Template repository to be used during decomposition</param>
        /// <param name="targetCompiler">Target compiler to be used during decomposition</param>
        public NodeDecompositionUsingVITemplate(IVITemplateInstance<T> instance, BuildSpec buildSpec, ITemplateRepository templateRepository, ITargetCompiler targetCompiler)
            : this(instance, new NativeCompilerSupportForVITemplate(templateRepository, targetCompiler))
        {
        }

        /// <inheritdoc/>
        public string DecompositionName => $"NodeDecompositionUsingVITemplate({_instance.GetType().Name})";

        /// <inheritdoc/>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The node list is copied before the loop because each decomposition inlines template
            // nodes and removes the original, which would otherwise change the collection being
            // enumerated.
            List<T> prims = dfirRoot.BlockDiagram.GetAllNodes().OfType<T>().ToList();
            foreach (T prim in prims)
            {
                // Array forms are split first so the template, which only handles the scalar case,
                // sees a node it can validate.
                PolymorphicDecomposition.DecomposeArrayOperation(prim);

                // A null result means the node was skipped or an error was reported; the original
                // node is only unwired and removed when inlining actually happened.
                if (await DecomposeAsync(prim) != null)
                {
                    prim.RemoveFromGraphWithUnwire();
                }
            }
        }

        /// <summary>
        /// Perform the node decomposition using the given VI Template instance
        /// </summary>
        /// <param name="node">Node to be decomposed</param>
        /// <returns>List of exposed nodes from template implementation</returns>
        public async Task<IEnumerable<Node>> DecomposeAsync(T node)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");
            // Returns null without error for nodes that are not decomposable; signature failures
            // have already reported an error and cancelled compilation inside IsValidState.
            if (!_instance.IsValidState(node, _compilerSupport))
            {
                return null;
            }

            DfirRoot implementation = await _compilerSupport.GetImplementationAsync(_instance.VITemplateName, node.ParentDiagram);
            // A missing template is fatal for this node: an error is attached only when the node
            // is a Primitive, since errors are reported against primitives, but compilation is
            // cancelled either way.
            if (implementation == null)
            {
                if (node as Primitive != null)
                {
                    VITemplateErrorSupport.CreateImplementationError(node as Primitive);
                }

                _compilerSupport.CancelCompilation();
                return null;
            }

            IEnumerable<Node> targetNodes;
            try
            {
                // Template adjustments signal a malformed template with ArgumentException; this
                // turns it into a diagram error plus cancellation rather than letting the compile
                // crash.
                implementation = _instance.UpdateImplementation(node, implementation);
            }
            catch (System.ArgumentException error)
            {
                if (node as Primitive != null)
                {
                    VITemplateErrorSupport.CreateImplementationError(node as Primitive, error.Message);
                }

                _compilerSupport.CancelCompilation();
                return null;
            }

            // Inlining happens only after the implementation's terminal types are fixed, so the
            // inlined nodes carry the adjusted types.
            TemplateHelper.HandleInline(node, implementation, out targetNodes);
            return targetNodes;
        }
    }
}
