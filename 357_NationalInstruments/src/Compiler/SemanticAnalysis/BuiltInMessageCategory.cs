namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// The categories (a DFIR message's transform category) of the messages the compiler itself reports; clearing a
    /// node's messages of one category leaves the others.
    /// </summary>
    public static class BuiltInMessageCategory
    {
        /// <summary>Messages of semantic analysis: types, directions and usage of terminals and nodes.</summary>
        public const string Semantic = "Semantic";

        /// <summary>Messages that break a wire: a type conflict between the wire's source and a sink.</summary>
        public const string WireBreaking = "WireBreaking";

        /// <summary>Messages reported while the DFIR graph is built from the source model.</summary>
        public const string DfirBuild = "DfirBuild";

        /// <summary>Messages of the target's compile of a graph.</summary>
        public const string CompileTarget = "CompileTarget";

        /// <summary>Messages about a node that the target or the model of computation does not allow.</summary>
        public const string DisallowedNodeError = "DisallowedNodeError";
    }
}
