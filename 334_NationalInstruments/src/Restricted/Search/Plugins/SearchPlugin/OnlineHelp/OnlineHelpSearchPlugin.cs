using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Search;
using NationalInstruments.Search.Plugins.Resources;
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Xml;

namespace NationalInstruments.Restricted.Search.Plugins.SearchPlugin.OnlineHelp
{
    // Written new (declared in no part): the online help search that the search pane's view model provider, the
    // export identifier and the MEF caches of this assembly name, modelled on PackageManagerSearchPlugin. The online
    // help service is outside the tree and no file holds its address or request: the address is the preference
    // OnlineHelpServiceUrl, and the query goes to it as the parameters query, offset and count; the reply is read by
    // XMLSupport.FromXml.

    /// <summary>
    /// A plug-in that runs a search against the online help service.
    /// </summary>
    [Export(typeof(SearchBase))]
    [SearchMetadata(OnlineHelpCategoryId, typeof(LocalizedStrings), "OnlineManualDisplayNameId", "{C4421260-2122-48A1-B7A8-3910667D2D0A}", 0.6)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PartMetadata("ExportIdentifier", OnlineHelpSearchExportIdentifier.Identifier)]
    public class OnlineHelpSearchPlugin : SearchBase
    {
        /// <summary>
        /// Preference key holding the address of the online help service.
        /// </summary>
        internal const string ServiceUrlOptionName = "OnlineHelpServiceUrl";
        internal const string ExtendedSearchUrlKey = "ExtendedSearchUrl";
        public const string OnlineHelpCategoryId = "Online Help";

        private const int RequestTimeOut = 5000;

        /// <summary>
        /// Gets or sets the composition host; its feature set gives the client key sent with each request.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Search method
        /// </summary>
        /// <param name="query">Defines the search parameters.</param>
        /// <param name="progress">Updates the caller with search results.</param>
        /// <param name="cancellationToken">Monitors for cancellation requests.</param>
        /// <returns>A Task containing an IHitListHolder.</returns>
        /// <exception cref="SearchException"></exception>
        public override async Task<IHitListHolder> SearchAsync(IQuery query, IProgress<IHitListHolder> progress, CancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(query, nameof(query));

            string serviceUrl = PreferencesHelper.GetPreference<string>(typeof(OnlineHelpSearchPlugin), ServiceUrlOptionName, string.Empty);
            Uri requestUrl;
            if (!Uri.TryCreate(serviceUrl, UriKind.Absolute, out requestUrl))
            {
                throw new SearchException(LocalizedStrings.HelpApiEntryError) { Category = OnlineHelpCategoryId };
            }

            var requestUri = new UriBuilder(requestUrl)
            {
                Query = string.Format(
                    CultureInfo.InvariantCulture,
                    "query={0}&offset={1}&count={2}",
                    HttpUtility.UrlEncode(query.FlatQuery.Trim()),
                    query.Offset,
                    query.QuerySize)
            }.Uri;

            string resultXml;
            try
            {
                using (var httpClient = new HttpClient { Timeout = TimeSpan.FromMilliseconds(RequestTimeOut) })
                {
                    var clientKey = PelnoNixProductServices.GetRoutingServiceClientKey(Host);
                    if (clientKey != null)
                    {
                        httpClient.DefaultRequestHeaders.Add("X-NI-API-KEY", clientKey);
                    }

                    var response = await httpClient.GetAsync(requestUri, cancellationToken);
                    response.EnsureSuccessStatusCode();
                    resultXml = await response.Content.ReadAsStringAsync();
                }
            }
            catch (HttpRequestException e)
            {
                throw new SearchException(LocalizedStrings.HelpApiEntryError, e) { Category = OnlineHelpCategoryId };
            }
            catch (TaskCanceledException e) when (!cancellationToken.IsCancellationRequested)
            {
                // The request timed out.
                throw new SearchException(LocalizedStrings.HelpApiEntryError, e) { Category = OnlineHelpCategoryId };
            }

            cancellationToken.ThrowIfCancellationRequested();

            var hitList = new HitList(OnlineHelpCategoryId, query.Offset);
            var results = new HitListHolder(query.FlatQuery) { hitList };
            try
            {
                string extendedSearchUrl = results.FromXml(resultXml, OnlineHelpCategoryId);
                foreach (var hit in hitList)
                {
                    hit.Properties[ExtendedSearchUrlKey] = extendedSearchUrl;
                }
            }
            catch (XmlException e)
            {
                throw new SearchException(LocalizedStrings.InvalidHttpResponse, e) { Category = OnlineHelpCategoryId };
            }

            progress?.Report(results);
            return results;
        }
    }
}
