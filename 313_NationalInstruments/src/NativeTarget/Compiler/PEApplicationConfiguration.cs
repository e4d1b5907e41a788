namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Configuration overrides for building an application.
    /// </summary>
    public class PEApplicationConfiguration : LeifConfiguration
    {
        /// <summary>
        /// Denotes if the application should be built here as "in evaluation mode" or not.
        /// </summary>
        public bool IsInEvaluationMode { get; set; }
    }
}
