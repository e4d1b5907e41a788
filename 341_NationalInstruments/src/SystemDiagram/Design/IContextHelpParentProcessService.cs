using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides the context help identifier of its content's parent.
    /// </summary>
    public interface IContextHelpParentProcessService
    {
        /// <summary>
        /// Returns the ContextHelp Id for the provided content's parent.
        /// </summary>
        /// <param name="content">Content whose parent's ContextHelpId should be returned</param>
        /// <param name="domain">The domain in which the ContextHelpId exists</param>
        /// <param name="id">The ContextHelpId</param>
        /// <returns>True if the content's parent has a ContextHelpId</returns>
        bool TryGetContextHelpId(ISystemModelContent content, out string domain, out string id);
    }
}
