namespace NationalInstruments.ContextualHelp
{
    /// <summary>
    /// Provides the directory holding compiled HTML help files.
    /// </summary>
    public interface IChmHelpSupport
    {
        /// <summary>
        /// Directory that holds the compiled HTML help files for contextual help lookup.
        /// </summary>
        string ChmHelpDirectory { get; }
    }
}
