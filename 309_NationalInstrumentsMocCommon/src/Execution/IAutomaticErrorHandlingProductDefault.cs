namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// Interface specifying that error handling should be automatically enabled in panels, palettes and push button nodes when strict links are used.
    /// </summary>
    public interface IAutomaticErrorHandlingProductDefault
    {
        /// <summary>
        /// True if Automatic Error Handling should be enable for Panels, Palettes and Push Button Nodes when strict links are used. Otherwise False.
        /// </summary>
        bool AutomaticErrorHandlingProductDefault { get; }
    }
}
