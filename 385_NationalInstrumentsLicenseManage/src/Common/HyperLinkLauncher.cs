using System;
using System.Linq;
using System.Web;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.Engine.Common;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>
    /// Wrapping the launching of hyperlinks in this interface allows tying a common query parameter to every URL
    /// that is launch during the licensing UI.
    /// </summary>
    public class HyperLinkLauncher : IHyperLinkLauncher
    {
        internal IProcessUtilsAdapter ProcessUtilsAdapter { get; set; } = new ProcessUtilsAdapter();

        /// <summary>
        /// Launches a link in the default web browser and directs it to the specified URL.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="addProdRefQueryParameter">if true, adds "productref" query parameter to URL if it doesn't already have one</param>
        public void NavigateToUrl(string url, bool addProdRefQueryParameter = true)
        {
            // new Uri throws for a relative or malformed URL; UriBuilder lets the query be
            // replaced.
            var uri = new UriBuilder(new Uri(url));

            if (addProdRefQueryParameter)
            {
                var q = HttpUtility.ParseQueryString(uri.Query);

                // An existing productref value is left as it is, never overwritten or duplicated.
                if (!q.AllKeys.Contains("productref"))
                {
                    q.Add("productref", "565898");
                    // ToString re-encodes the whole query, so other parameters may come back in
                    // encoded form.
                    uri.Query = q.ToString();
                }
            }

            ProcessUtilsAdapter.LaunchUrl(uri.Uri.ToString());
        }
    }
}
