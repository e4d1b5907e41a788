using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Interface used to describe visual layout command content for a command content provider
    /// </summary>
    public interface IVisualLayoutCommandContentProvider
    {
        /// <summary>
        /// Creates visual layout command content for commands provided by this content provider.
        /// </summary>
        /// <param name="editSite">Edit site for the visual layout</param>
        /// <returns>Command content for commands in this content provider.</returns>
        VisualLayoutCommandContent GetCommandContent(DocumentEditSite editSite);
    }
}
