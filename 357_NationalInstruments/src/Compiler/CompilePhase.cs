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

        // Named by the common model: the errors its preprocessing transforms reflect, and the linking messages of link
        // time analysis, are those of semantic analysis.
        Preprocessing = SemanticAnalysis,
        LinkTimeAnalysis = SemanticAnalysis,

        // Named by the component editor and its licence definitions: analysis and linking, and the errors reflected
        // after (or by) the reflection of errors, are those of semantic analysis as well.
        Analyze = SemanticAnalysis,
        Linking = SemanticAnalysis,
        Reflection = SemanticAnalysis,
        PostReflect = SemanticAnalysis,

        // Named by the system designer: a message without an original phase is a front end (semantic analysis) error.
        FrontEnd = SemanticAnalysis,

        // Named by the system designer's minimal transform manager, whose only transforms are semantic analysis and the
        // reflection of the errors it found (anticipated before any code generation): those of semantic analysis.
        AnticipatedCodeGeneration = SemanticAnalysis,
        // Named by 351's error-reflecting transforms (the UDR class and definition compilers, the outlined dynamic API
        // calls): the errors they reflect, before and after semantic analysis, are those of semantic analysis.
        Sourcing = SemanticAnalysis,
        PreSemantic = SemanticAnalysis,
        PostSemantic = SemanticAnalysis,
    }
}
