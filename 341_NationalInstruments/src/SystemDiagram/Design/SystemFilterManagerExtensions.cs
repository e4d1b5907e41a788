using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents a combination of extension methods for System selection dependent aspects.
    /// </summary>
    public static class SystemFilterManagerExtensions
    {
        /// <summary>
        /// Gets the selected system filter id for document or defaults to 'localhost'.
        /// </summary>
        /// <param name="document">Document.</param>
        /// <returns>Selected document system id or 'localhost'.</returns>
        public static string GetSelectedSystemId(this Document document)
        {
            // Only definition documents can have a filter manager; only the first manager's
            // selected filter is used.
            var selectedSystemFilter = (document as DefinitionDocument)?.Definition.QueryService<ISystemFilterManager>().FirstOrDefault()?.SelectedSystemFilter;
            // Any missing link along the way, or a null Id, falls back to "localhost".
            return selectedSystemFilter?.Id ?? "localhost";
        }
    }
}
