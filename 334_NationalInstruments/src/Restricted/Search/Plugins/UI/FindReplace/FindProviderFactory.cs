/*
 * Hands out one FindReplaceProvider per document edit site, caching it as an attached property on
 * the site's root visual so that later requests for the same site reuse it. A null site yields
 * null instead of a provider.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Search;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
    /// <summary>
    /// Find provider factory class
    /// </summary>
    [Export(typeof(IFindProviderFactory))]
    public class FindProviderFactory : IFindProviderFactory
    {
        /// <summary>
        /// A single static registration serves as the key under which each root visual holds its
        /// own provider.
        /// </summary>
        private static readonly PlatformDependencyProperty FindProviderProperty =
            PlatformDependencyProperty.RegisterAttached<FindReplaceProvider>("FindReplaceProvider", typeof(FindReplaceProvider));

        /// <summary>
        /// Factory method for <see cref="IFindProvider"/>
        /// </summary>
        /// <param name="documentEditSite"><see cref="DocumentEditSite"/></param>
        /// <returns><see cref="IFindProvider"/> for the document site</returns>
        public IFindProvider GetFindProvider(DocumentEditSite documentEditSite)
        {
            if (documentEditSite is null)
            {
                return null;
            }

            var documentEditSiteRootVisual = documentEditSite.RootVisual;

#pragma warning disable TDBO0043 // UsageOfCodePlexWithInvalidConfigurationsWarning
            var fp = documentEditSiteRootVisual.GetValue(FindProviderProperty) as FindReplaceProvider;
#pragma warning restore TDBO0043 // UsageOfCodePlexWithInvalidConfigurationsWarning
            // On the first request for a root visual, the provider is created and stored, so later
            // calls on that visual return this same instance.
            if (fp is null)
            {
                fp = new FindReplaceProvider(documentEditSite);
                documentEditSiteRootVisual.SetValue(FindProviderProperty, fp);
            }

            return fp;
        }
    }
}
