using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides context help information for content.
    /// </summary>
    [StableApi]
    public interface IContextHelpProcessService
    {
        /// <summary>
        /// Gets the context help information for the specified content.
        /// </summary>
        IContextHelpInfoService GetContextHelpIdInfo(string domain, string mocName, ISystemModelContent content);
    }
}
