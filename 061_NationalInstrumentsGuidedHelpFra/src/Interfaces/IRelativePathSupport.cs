namespace NationalInstruments.GuidedHelpFramework.Model.Interfaces
{
    /// <summary>
    /// Provide a relative path links.
    /// 
    /// Import into the model so that SimpleData MEF dlls can
    /// help methods to handle relative pathing and agnosticizing 
    /// of path names to be links that open on all clients.
    /// 
    /// This is useful for SimpleData resource links.
    /// </summary>
    public interface IRelativePathSupport
    {
        /// <summary>
        /// Pass media in through and get agnostic name that can open on all OS's.
        /// 
        /// e.g. turn c:/blah/blah/mygif.gif to ../media/78191081jlkjflsajfl.gif
        /// </summary>
        /// <param name="path">The path to the media, e.g. c:/blah/blah/mygif.gif</param>
        /// <returns>The agnostic path.</returns>
        string Agnosticize(string path);

        /// <summary>
        /// Turn a media dictionary path into an absolute path (with
        /// constantnames replaced with numbers of bytes in the directories).
        /// </summary>
        /// <param name="path">The input path.</param>
        /// <returns>The output path.</returns>
        string AbsolutizeMediaDictionaryPath(string path);
    }
}
