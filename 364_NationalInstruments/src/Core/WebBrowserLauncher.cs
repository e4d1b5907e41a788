using System;
using System.Diagnostics;
using System.Text;
using NationalInstruments.Core.Resources;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Launches web browser using default browser or Internet Explorer.
    /// </summary>
    internal sealed class WebBrowserLauncher : IWebBrowserLauncher
    {
        /// <summary>
        /// Launches web browser.
        /// </summary>
        /// <param name="uri">
        /// The <see cref="Uri"/> that represents address that should be opened in browser.
        /// </param>
        public void LaunchWebBrowser(Uri uri)
        {
            // The URI is wrapped in quotes so that the browser receives it as a single argument.
            var args = "\"" + uri.ToString() + "\"";

            // If this fails for some reason, just launch IE
            try
            {
                // Disposing the Process only releases this process's handle to it. The browser
                // itself keeps running.
                using (Process process = new Process())
                {
                    process.StartInfo.FileName = GetDefaultBrowser();
                    process.StartInfo.Arguments = args;
                    process.Start();
                }
            }
            catch (Exception exceptionCausedByDefaultBrowserLaunch) when (ExceptionHelper.ShouldExceptionBeCaught(exceptionCausedByDefaultBrowserLaunch))
            {
                LaunchIE(args);
            }
        }

        /// <summary>
        /// Launches web browser using default browser with specified search term.
        /// </summary>
        /// <param name="searchTerm">
        /// The search term to be used for the browser search window.
        /// </param>
        public void LaunchWebBrowserAndSearchUsingDefaultSearchEngine(string searchTerm)
        {
            // basically do the same as the web. First try to lauch the default search engine
            // and if that fails launch internet explorer and try that.
            try
            {
                using (Process process = new Process())
                {
                    process.StartInfo.FileName = GetDefaultBrowser();
                    process.StartInfo.Arguments = GetArgumentsForSearchTerm(process.StartInfo.FileName, searchTerm);
                    process.Start();
                }
            }
            catch (Exception exceptionCausedByDefaultBrowserLaunch) when (ExceptionHelper.ShouldExceptionBeCaught(exceptionCausedByDefaultBrowserLaunch))
            {
                // When the default browser can't be used, the arguments are rebuilt for
                // iexplore.exe, because they depend on which browser is being launched.
                LaunchIE(GetArgumentsForSearchTerm("iexplore.exe", searchTerm));
            }
        }

        /// <summary>
        /// Gets the arguments to pass to the browser to launch a search with the provided search term
        /// </summary>
        /// <param name="fileName">The name of the process to launch</param>
        /// <param name="searchTerm">The search term</param>
        /// <returns>The arguments to pass to the browser</returns>
        internal static string GetArgumentsForSearchTerm(string fileName, string searchTerm)
        {
            // Double quotes are removed so that the search term can't end the quoted argument
            // early. A null term gives "? " with nothing after it.
            searchTerm = searchTerm?.Replace("\"", string.Empty);
            // For Opera the "? term" argument is passed without surrounding quotes. Every other
            // browser gets it quoted.
            if (fileName.Contains("opera", StringComparison.CurrentCultureIgnoreCase))
            {
                return $"? {searchTerm}";
            }
            return $"\"? {searchTerm}\"";
        }

        /// <summary>
        /// Gets the full file path of the default browser's executable
        /// </summary>
        /// <returns>The file path of the default browser's executable</returns>
        internal static string GetDefaultBrowser()
        {
            object queryAssociationsAsObject;

            int result = NativeMethods.AssocCreate(NativeMethods.CLSID_QueryAssociations, ref NativeMethods.IID_IQueryAssociations, out queryAssociationsAsObject);
            if (result != ErrorCodes.S_OK)
            {
                throw new InvalidOperationException("AssocCreate call in LaunchWebBrowserHelpers failed?");
            }

            IQueryAssociations queryAssociations = (IQueryAssociations)queryAssociationsAsObject;

            queryAssociations.Init(ASSOCF.INIT_DEFAULTTOSTAR, "http", UIntPtr.Zero, IntPtr.Zero);

            int length = 0;
            // The first call asks for the required length only. The second call fills a buffer of
            // that size.
            queryAssociations.GetString(ASSOCF.NOTRUNCATE, ASSOCSTR.COMMAND, "open", null, ref length);

            StringBuilder stringBuilder = new StringBuilder(length);
            queryAssociations.GetString(ASSOCF.NOTRUNCATE, ASSOCSTR.COMMAND, "open", stringBuilder, ref length);

            string commandUserTriedToRun = stringBuilder.ToString();
            // Shorten the string to just the browser name in case there are parameters after the call to the browser, e.g.
            // "CommandUserTriedToRun" = "C:\Program Files (x86)\Internet Explorer\iexplore.exe" -nohome
            // So we want to just run "C:\Program Files (x86)\Internet Explorer\iexplore.exe"
            int indexOfEndOfExecutableCall = commandUserTriedToRun.IndexOf(".exe", StringComparison.CurrentCultureIgnoreCase);
            // Everything after ".exe" is cut off, and then a closing quote is added, which assumes
            // the command began with an opening quote. For example, "C:\x\b.exe" -nohome becomes
            // "C:\x\b.exe". If ".exe" is missing, IndexOf returns -1 and Substring(0, 3) keeps
            // only the first three characters.
            return commandUserTriedToRun.Substring(0, indexOfEndOfExecutableCall + 4) + '\"';
        }

        /// <summary>
        /// This is the last fallback. If it also fails, the user sees a message box instead of an
        /// exception.
        /// </summary>
        private static void LaunchIE(string args)
        {
            // If *this* launch fails, just show an error message.
            try
            {
                using (Process process = new Process())
                {
                    process.StartInfo.FileName = "iexplore.exe";
                    process.StartInfo.Arguments = args;
                    process.Start();
                }
            }
            catch (Exception exceptionCausedByIELaunch) when (ExceptionHelper.ShouldExceptionBeCaught(exceptionCausedByIELaunch))
            {
                ShowFailedToLaunchBrowser();
            }
        }

        private static void ShowFailedToLaunchBrowser()
        {
            NIMessageBox nimsg = new NIMessageBox();
            nimsg.MessageBoxText = LocalizedStrings.LaunchWebBrowserHelpers_Message;
            nimsg.Caption = LocalizedStrings.LaunchWebBrowserHelpers_Title;
            nimsg.Icon = NIMessageBoxImage.Exclamation;
            nimsg.Show();
        }
    }
}
