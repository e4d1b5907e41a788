namespace NationalInstruments.GuidedHelpFramework.Model.Interfaces
{
    /// <summary>
    /// Provide share data about Pseudo Paths.
    /// Import into the model so that SimpleData MEF dlls can
    /// access information about the locations of places in
    /// virtual file / url structures.
    /// </summary>
    public interface IPseudoPaths
    {
        /// <summary>
        /// Gets the web server directory.
        /// </summary>
        /// <value>
        /// The web server directory.
        /// </value>
        string WebServerDirectory { get; }
    }
}
