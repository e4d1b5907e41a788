namespace NationalInstruments.SystemDiagram.Compiler
{
    /// <summary>
    /// Describes the various system diagram analysis categories.
    /// </summary>
    public static class SystemDiagramCompilerConstants
    {
        /// <summary>
        /// Represents the Flattening transform category name.
        /// </summary>
        /// <remarks>
        /// Obsolete: 2022/03/16: Switch to a strongly-typed GraphFlattenTransformCategory.
        /// </remarks>
        public const string SystemDiagramSourceModelSemanticAnalysisTransformCategory = "SystemDiagramSourceModelSemanticAnalysis";

        /// <summary>
        /// Represents the SystemDiagram DFIR Generation analysis category.
        /// </summary>
        public const string SystemDiagramSourceDfirGenerationTransformCategory = "SystemDiagramSourceDfirGeneration";
    }
}
