/*
 * Supplies the project explorer icon for menu documents by overriding the Icon property of the
 * default source file reference service.
 */
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// ProjectExplorerService for MenuDocuments
    /// </summary>
    public class MenuDocumentProjectExplorerService : ProjectItemInfoSourceFileReferenceDefaultService
    {

        /// <inheritdoc />
        public override PlatformImage Icon
        {
            get
            {
                // The resource loader is called on every read of Icon; any caching is left to that
                // helper.
                return ResourceHelpers.LoadImage(typeof(MenuDocumentProjectExplorerService), "Resources/placeholder_32x32.png");
            }
        }
    }
}
