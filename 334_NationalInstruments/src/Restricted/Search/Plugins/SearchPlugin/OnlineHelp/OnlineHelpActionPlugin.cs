using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Search;
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Search.Plugins.SearchPlugin.OnlineHelp
{
    // Written new (declared in no part): the "Online Help" hit actions that the MEF caches of this assembly list
    // beside the online help search, and whose invocations OnlineHelpActionTestLog records.

    /// <summary>
    /// Opens the online help page of a hit, or all the matches of the search, in the web browser.
    /// </summary>
    [Export(typeof(HitActions))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [HitActionsMetadata(OnlineHelpSearchPlugin.OnlineHelpCategoryId)]
    [PartMetadata("ExportIdentifier", OnlineHelpSearchExportIdentifier.Identifier)]
    public class OnlineHelpActionPlugin : HitActions
    {
        private readonly ICompositionHost _host;

        [ImportingConstructor]
        internal OnlineHelpActionPlugin(ICompositionHost host)
        {
            _host = host;
        }

        /// <summary>
        /// Opens the hit's page.
        /// </summary>
        /// <param name="hit">The hit whose target is the page's address.</param>
        /// <returns>A Task.</returns>
        public override Task HitOpenAsync(IHit hit)
        {
            OpenPage(hit.Target as string);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Opens the page of all the matches when the "see all matches" action is invoked.
        /// </summary>
        /// <param name="id">The ID of the chosen action.</param>
        /// <param name="hit">The hit that was clicked.</param>
        /// <returns>A Task.</returns>
        public override Task InvokeExtendedActionAsync(Guid id, IHit hit)
        {
            object extendedSearchUrl;
            if (id == SearchActionIdentifiers.ClickSeeAllMatchesButtonId
                && hit.Properties.TryGetValue(OnlineHelpSearchPlugin.ExtendedSearchUrlKey, out extendedSearchUrl))
            {
                OpenPage(extendedSearchUrl as string);
            }

            return AsyncHelpers.CompletedTask;
        }

        private void OpenPage(string uri)
        {
            if (OnlineHelpActionTestLog.IsTesting)
            {
                OnlineHelpActionTestLog.LastUri = uri;
                return;
            }

            Uri page;
            if (Uri.TryCreate(uri, UriKind.Absolute, out page))
            {
                LaunchProductWebRequestHelpers.LaunchProductWebRequest(_host, page);
            }
        }
    }
}
