/*
 * Sets how a system model element appears in search results: ConfigureCore assigns its element
 * type from the content's context help ID and its icon from the parts view icon for that content.
 */
using System.Windows.Media;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Configures <see cref="ISearchable"/> elements for proper display in the Search view in the Search Everywhere dialog.
    /// </summary>
    internal sealed class SearchableDisplayConfigurator : SystemModelSearchableConfigurator
    {
        #region Overriden Methods

        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            searchable.ElementType = GetElementTypeForContent(content);
            // The parts view icon is requested with the null brush, and the result is cast to
            // ImageSource, which throws if the service returns any other type.
            searchable.Icon = (ImageSource)SystemDiagramIconService.GetPartsViewIconForContent(content, NationalInstruments.Core.PlatformBrush.NullBrush);
        }

        #endregion

        #region Private Methods

        private string GetElementTypeForContent(ISystemModelContent content)
        {
            // Only the content is supplied here; both string arguments are empty.
            return ContextHelpHelper.GetContextHelpIdInfo(string.Empty, string.Empty, content).GetHelpId();
        }

        #endregion
    }
}
