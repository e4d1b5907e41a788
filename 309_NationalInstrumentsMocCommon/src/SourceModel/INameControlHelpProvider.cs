using NationalInstruments.Annotations;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Interface for name control help
    /// </summary>
    public interface INameControlHelpProvider
    {
        /// <summary>
        /// Gets the context help identifier.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <param name="mocName">Name of the moc.</param>
        /// <param name="systemDiagramResourceName">Name of diagram IModelTag of system diagram</param>
        [CanBeNull]
        IContextHelpInfoService GetContextHelpIdInfo(string domain, string mocName, QualifiedName systemDiagramResourceName);

        /// <summary>
        /// Gets the dynamic portion of the context help content.
        /// </summary>
        /// <param name="systemDiagramResourceName">Resource name of the IModelTag containing the Diagram</param>
        /// <returns>A collection of tuples Key, Value where Key the Value to substitute</returns>
       [CanBeNull]
        IContextHelpDynamicContentService GetDynamicContextHelpContent(QualifiedName systemDiagramResourceName);
    }
}
