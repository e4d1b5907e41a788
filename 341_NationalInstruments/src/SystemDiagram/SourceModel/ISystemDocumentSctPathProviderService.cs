using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;

// Written new from its callers (the table content services ask an ancestor's kind for it; TargetSctPathProviderService
// implements it): no part holds it.
namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A kind service that gives the path under which a content stands in the system document's table view.
    /// </summary>
    public interface ISystemDocumentSctPathProviderService
    {
        /// <summary>
        /// Gets the path of a content in the table view.
        /// </summary>
        /// <param name="content">The content, a descendant of the content whose kind offers the service.</param>
        /// <returns>The content's path.</returns>
        PathData GetPathData(ISystemModelContent content);
    }
}
