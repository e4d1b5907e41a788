namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Class defining the names of the Vireo Target Definitions.
    /// </summary>
    public static class VireoTargetDefinition
    {
        /// <summary>
        /// The string defining the Vireo Target Definition.
        /// </summary>
        public const string VireoTargetDefinitionString = "VIAEnvironment";
    }
}
