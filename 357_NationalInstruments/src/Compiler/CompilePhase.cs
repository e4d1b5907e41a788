namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Compile phases used for error reporting.
    /// </summary>
    public enum CompilePhase
    {
        /// <summary>
        /// Semantic analysis phase, producing XNodes and XTypes.
        /// </summary>
        SemanticAnalysis,

        /// <summary>
        /// Phase where we convert XNodes to DFIR.
        /// </summary>
        ToTargetDfir,

        /// <summary>
        /// Compilation phase where we convert DFIR to CodeGen input and call CodeGen.
        /// </summary>
        TargetCompile,
    }
}
