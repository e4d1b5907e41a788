namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// <summary>
    /// Loop contition which is take existing boolean value
    /// and controls loop execution.
    /// </summary>
    public class LoopCondition : Node
    {
        /// <summary>
        /// Gets or sets a value indicating whether to stop iterating the loop
        /// if this is true, or if this is false, previously known as "Continue if True".
        /// </summary>
        internal bool IsStopIfTrue { get; private set; }
        
        /// <summary>
        /// Initializes a new instance of <see cref="Node"/>.
        /// </summary>
        /// <param name="diagram">The parent of the node.</param>
        /// <param name="id">The unique ID of the node.</param>
        /// <param name="isStopIfTrue">If true, stop if true, if false continue if true.</param>
        internal LoopCondition(Diagram diagram, int id, bool isStopIfTrue) : base(diagram, id,  "LoopCondition")
        {
            // The flag sets which boolean value ends the loop: true ends it when this is set,
            // false ends it when this is clear.
            IsStopIfTrue = isStopIfTrue;
        }

        /// <summary>
        /// Compiles this node.
        /// </summary>
        /// <param name="generator">The IL generator used for compilation.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            // Emits nothing. The loop reads the input terminal's value directly when it emits the
            // stop test.
            Compiled = true;
        }
    }
}
