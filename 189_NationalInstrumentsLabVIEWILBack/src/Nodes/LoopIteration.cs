using System.Linq;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// <summary>
    /// Iteration element that represent number of loop iteration.
    /// </summary>
    public class LoopIteration : Node
    {
        /// <summary>
        /// Initializes a new instance of <see cref="Node"/>.
        /// </summary>
        /// <param name="diagram">The parent of the node.</param>
        /// <param name="id">The unique ID of the node.</param>
        internal LoopIteration(Diagram diagram, int id)
            : base(diagram, id, "LoopIteration")
        {
        }

        /// <summary>
        /// Compiles this node.
        /// </summary>
        /// <param name="generator">The IL generator used for compilation.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            // Emits nothing. The loop increments and stores the iteration value itself.
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // We have already checked for that assertion at this point.
            LogicException.Assert(OutputTerminals.Count() <= 1);
            Compiled = true;
        }
    }
}
