namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// The categories (a DFIR message's transform category) of the messages semantic analysis reports about how a
    /// graph is put together, beside the <see cref="BuiltInMessageCategory"/> ones; clearing a node's messages of one
    /// category leaves the others.
    /// </summary>
    public static class SemanticAnalysisMessageCategories
    {
        /// <summary>Messages about a terminal's wiring: an unwired control or indicator, a missing connection.</summary>
        public const string Connection = "Connection";

        /// <summary>Messages about the direction of data: a tunnel or wire with no source or too many sources.</summary>
        public const string Direction = "Direction";

        /// <summary>Messages about a cycle in the data flow.</summary>
        public const string Cycle = "Cycle";
    }
}
