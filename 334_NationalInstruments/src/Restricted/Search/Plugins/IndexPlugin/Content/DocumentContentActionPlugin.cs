/*
 * Opens a hit from a document-content search. It resolves the hit's target identifier to a model
 * element in the active project's envoy, then highlights that element in the edit site's active
 * document.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Search;
using NationalInstruments.Search.Plugins;
using NationalInstruments.Shell;
using static NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.ContentIndexPluginSupport;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// Hit action plugin of searching the document content.
    /// </summary>
    [Export(typeof(HitActions))]
    [HitActionsMetadata("Document Text Content")]
    [HitActionsMetadata("Document Object Content")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DocumentContentActionPlugin : ContentActionPlugin
    {
        /// <summary>
        /// Opens the <see cref="IHit"/> asynchronously.
        /// </summary>
        public override async Task HitOpenAsync(IHit hit, OpenHitOptions options)
        {
            // First() requires the options to carry at least one DocumentEditSite service.
            var editSite = options.QueryService<DocumentEditSite>().First();
            // The element is null when the hit's target or category id is empty or nothing
            // resolves; HighlightElement then just marks the action completed.
            var element = await GetElementFromHitAsync(hit, this.Host);
            
            this.HighlightElement(editSite.ActiveDocument, element, hit);
        }
    }
}
