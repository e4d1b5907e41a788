using System;

namespace NationalInstruments.WebServer
{
    /// <summary>
    /// URL arithmetic of the pages the web server serves.
    /// </summary>
    public static class WebServerUrlUtilities
    {
        private static readonly Uri SiteRoot = new Uri("http://site/");

        /// <summary>
        /// Gets the URI of <paramref name="target"/> relative to the document at <paramref name="document"/>, both
        /// relative to the site's root (a leading slash names the root); an absolute target is returned as it is.
        /// </summary>
        /// <param name="document">The URI of the document the link is written in.</param>
        /// <param name="target">The URI linked to.</param>
        /// <returns>The relative URI, e.g. "../Scripts/a.js" from "Panels/Main.html" to "Scripts/a.js".</returns>
        public static Uri MakeRelativeUri(Uri document, Uri target)
        {
            if (target.IsAbsoluteUri)
            {
                return target;
            }
            var from = document.IsAbsoluteUri ? document : new Uri(SiteRoot, document);
            return from.MakeRelativeUri(new Uri(SiteRoot, target));
        }
    }
}
