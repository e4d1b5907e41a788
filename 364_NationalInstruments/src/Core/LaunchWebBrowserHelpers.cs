using NationalInstruments.Core.Resources;
using System;
using System.Diagnostics;
using System.Text;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides methods for launching web browsers and opening URLs from code.
    /// </summary>
    /// <remarks>
    /// <para>The methods in this class use the Windows Shell to launch the user's default browser for viewing the contents
    /// at a URL.  Because the application is not making explicit calls to any specific browser, it will remain upward
    /// compatible with any new browsers the user may have installed, and will continue to work across future
    /// versions of Windows.  If there is any error trying to launch the default browser, it falls back to calling IE explicitly.</para>
    /// </remarks>
    public static class LaunchWebBrowserHelpers
    {
        /// <summary>
        /// Provides a mechanism to launch a Web browser with the specified URL.
        /// </summary>
        /// <param name="url">URL that should be opened.</param>
        public static void LaunchWebBrowser(string url)
        {
            // UriBuilder adds a default scheme when the text has none, so a bare host name still
            // becomes an absolute URI.
            var builder = new UriBuilder(url);
            LaunchWebBrowser(builder.Uri);
        }

        /// <summary>
        /// Provides a mechanism to launch a Web browser with the specified URL.
        /// </summary>
        /// <param name="uri">URL that should be opened.</param>
        public static void LaunchWebBrowser(Uri uri)
        {
            try
            {
                using (Process webBrowser = new Process())
                {
                    // Any failure to find or start the default browser, including from the
                    // association lookup, falls back to Internet Explorer.
                    webBrowser.StartInfo.FileName = GetDefaultBrowser();
                    webBrowser.StartInfo.Arguments = uri.AbsoluteUri;
                    webBrowser.Start();
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                LaunchIE(uri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Provides a mechanism to launch a Web browser and show the results from a search using the default
        /// search engine configured in that browser.
        /// </summary>
        /// <param name="searchTerm">Search criteria.</param>
        /// <remarks>
        /// <para>This is somewhat dependent on the user's configuration of their browser in that it calls
        /// precisely the same browser (and instance) it launches with <see cref="LaunchWebBrowser(string)"/>.</para>
        /// <para>At the time of writing, by far the most popular browser Firefox does not recognize doing a search
        /// on a file: URL, so we will not bother trying to attempt some sort of magical Windows search box
        /// operation here.  For now, it will just do an INTERNET search.</para>
        /// </remarks>
        public static void LaunchWebBrowserAndSearchUsingDefaultSearchEngine(string searchTerm)
        {
            try
            {
                using (Process webBrowser = new Process())
                {
                    webBrowser.StartInfo.FileName = GetDefaultBrowser();
                    webBrowser.StartInfo.Arguments = GetArgumentsForSearchTerm(webBrowser.StartInfo.FileName, searchTerm);
                    webBrowser.Start();
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                LaunchIE(GetArgumentsForSearchTerm(LocalizationHelpers.NotLocalized("iexplore.exe"), searchTerm));
            }
        }

        internal static string GetArgumentsForSearchTerm(string fileName, string searchTerm)
        {
            // Opera gets the search prefix with no surrounding quotes; every other browser gets
            // one quoted argument.
            if (fileName.IndexOf(LocalizationHelpers.NotLocalized("opera"), StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                return "? " + searchTerm;
            }
            // Quotes inside the term would end the quoted argument and let the rest become separate arguments.
            string quotedSafeTerm = (searchTerm ?? string.Empty).Replace("\"", string.Empty);
            return "\"? " + quotedSafeTerm + "\"";
        }

        internal static string GetDefaultBrowser()
        {
            object iQueryAssociationsAsObject;
            // A nonzero HRESULT from AssocCreate means no association object, so nothing below can
            // run.
            if (NativeMethods.AssocCreate(NativeMethods.CLSID_QueryAssociations, ref NativeMethods.IID_IQueryAssociations, out iQueryAssociationsAsObject) != 0)
            {
                throw new InvalidOperationException("AssocCreate call in LaunchWebBrowserHelpers failed?");   // Should never happen.
            }
            IQueryAssociations iQueryAssociations = (IQueryAssociations)iQueryAssociationsAsObject;
            iQueryAssociations.Init(ASSOCF.INIT_DEFAULTTOSTAR, "http", UIntPtr.Zero, IntPtr.Zero);
            int pcchOut = 0;
            // The first call passes a null buffer to obtain the needed length in pcchOut; the
            // second fills a buffer of that size.
            iQueryAssociations.GetString(ASSOCF.NOTRUNCATE, ASSOCSTR.COMMAND, "open", null, ref pcchOut);
            var sb = new StringBuilder(pcchOut);
            iQueryAssociations.GetString(ASSOCF.NOTRUNCATE, ASSOCSTR.COMMAND, "open", sb, ref pcchOut);
            string result = sb.ToString();

            // The open command often holds a quoted executable path followed by arguments; a quoted
            // path is kept with both its quotes, otherwise cutting after ".exe" keeps only the path.
            if (result.StartsWith("\"", StringComparison.Ordinal))
            {
                int closing = result.IndexOf('"', 1);
                if (closing > 0)
                {
                    return result.Substring(0, closing + 1);
                }
            }
            int index = result.IndexOf(".exe", StringComparison.CurrentCultureIgnoreCase);
            return index >= 0 ? result.Substring(0, index + ".exe".Length) : result;
        }

        private static void LaunchIE(string args)
        {
            try
            {
                using (Process webBrowser = new Process())
                {
                    webBrowser.StartInfo.FileName = LocalizationHelpers.NotLocalized("iexplore.exe");
                    webBrowser.StartInfo.Arguments = args;
                    webBrowser.Start();
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Reached only when both the default browser and Internet Explorer failed to
                // start.
                ShowFailedToLaunchBrowser();
            }
        }

        private static void ShowFailedToLaunchBrowser()
        {
            new NIMessageBox
            {
                MessageBoxText = LocalizedStrings.LaunchWebBrowserHelpers_Message,
                Caption = LocalizedStrings.LaunchWebBrowserHelpers_Title,
                Icon = NIMessageBoxImage.Exclamation
            }.Show();
        }
    }
}
