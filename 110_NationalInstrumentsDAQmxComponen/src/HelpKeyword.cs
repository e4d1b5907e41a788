namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// Represents a well-known DAQmx help keyword.
    /// </summary>
    public static class HelpKeyword
    {
        /// <summary>
        /// Keywords passed to help lookup. They have to match the help topics exactly.
        /// </summary>
        public const string UsingDaqComponent = "FUsingNETDAQComponent";
        public const string CreatingDaqComponent = "FCreateNETDAQComponent";
    }
}
