namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the categories element classes are given with NICategoryAttribute (309's
    // DataflowFunctionDefinition imports them with `using static`).

    /// <summary>
    /// The categories of element definitions.
    /// </summary>
    public static class CategorizedElementDefinitionInfo
    {
        /// <summary>
        /// The category names.
        /// </summary>
        public static class CategorizedElementDefinitionCategories
        {
            /// <summary>The definitions of a programming model (the dataflow function definitions).</summary>
            public const string ProgrammingModel = "ProgrammingModel";
        }
    }
}
