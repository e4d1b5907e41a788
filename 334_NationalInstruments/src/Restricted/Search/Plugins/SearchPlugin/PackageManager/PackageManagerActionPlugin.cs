using Microsoft.Win32;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement.Store.Models;
using NationalInstruments.Search;
using NationalInstruments.Search.Plugins.Resources;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Search.Plugins.SearchPlugin.PackageManager
{
    /// <summary>
    /// Opens Package Manager based on the search term, hit information and invoked extended action.
    /// </summary>
    [Export(typeof(HitActions))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [HitActionsMetadata("Package Manager")]
    [PartMetadata("ExportIdentifier", "{BD98865F-575A-4B50-8B54-25B295E1AC12}")]
    public class PackageManagerActionPlugin : HitActions
    {
        /// <summary>
        /// Win32 error 1223 is raised when the user cancels a prompt during process start, such as
        /// an elevation prompt; only that code is swallowed below.
        /// </summary>
        private const int ErrorNotFoundStatusCode = 1223;
        private string _packageFile;

        /// <summary>
        /// Resolved lazily and cached once found. A null or empty result is not cached, so the
        /// registry is read again on the next call.
        /// </summary>
        private string NipkgFile
        {
            get
            {
                if (string.IsNullOrEmpty(_packageFile))
                {
                    //Get the path of the Package Manager
                    var packageManagerInstallRegistryPath = "HKEY_LOCAL_MACHINE\\SOFTWARE\\National Instruments\\NI Package Manager\\CurrentVersion";
                    try
                    {
                        var installPath = Registry.GetValue(packageManagerInstallRegistryPath, "Path", string.Empty);
                        var packageFileName = Registry.GetValue(packageManagerInstallRegistryPath, "GUIExecutableName", string.Empty);
                        // Registry.GetValue returns null when the key itself is missing, and the
                        // given default when only the value is missing. An empty value still
                        // passes this test, so the path may be just the folder.
                        if (installPath != null && packageFileName != null)
                        {
                            _packageFile = LongPath.Combine(installPath.ToString(), packageFileName.ToString());
                        }
                    }
                    catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                    {
                        //Empty registry key found-continue searching. Other exceptions should not be caught.
                    }
                }

                return _packageFile;
            }
        }

        /// <summary>
        /// Falls back to "en-US" when the running application is not a ShellApplication, so the
        /// --language argument is always filled in.
        /// </summary>
        private string ApplicationLanguage
        {
            get
            {
                var app = PlatformApplication.Instance as ShellApplication;
                return app == null ? "en-US" : app.UILanguage;
            }
        }

        /// <summary>
        /// Opens the hit in it's default application.
        /// </summary>
        /// <param name="hit">The hit object containing the file to open.</param>
        /// <returns>A Task.</returns>
        public override Task HitOpenAsync(IHit hit)
        {
            var item = hit.Properties[PackageManagerSearchPlugin.StoreItemKey] as StoreItem;
            if (item != null)
            {
                // A null NipkgUrl becomes an empty quoted argument "" instead of throwing.
                InvokePackageManagerCommandLine(FormattableString.Invariant($"--uri={EncodeStringIntoCommandLineArgument(item.NipkgUrl ?? string.Empty)} --language={ApplicationLanguage}"));
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Invokes the 'extended action'. You don't really have to do much except record the potential target, target protocol and target options that the 'parameters'
        /// hash table contains.
        /// </summary>
        /// <param name="id">The ID of the chosen action is given by this parameter.</param>
        /// <param name="hit">The hit that was 'clicked' is given by this parameter.  The options and target used to clicked this hit is also included.</param>
        /// <returns>A Task.</returns>
        public override Task InvokeExtendedActionAsync(Guid id, IHit hit)
        {
            // Only the "see all matches" action is handled. Every other id completes without doing
            // anything.
            if (id == SearchActionIdentifiers.ClickSeeAllMatchesButtonId)
            {
                string query = GetQuery(hit);
                InvokePackageManagerCommandLine(FormattableString.Invariant($"--filter={EncodeStringIntoCommandLineArgument(query)} --initial-view=Store --language={ApplicationLanguage}"));
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Quotes one argument so the Windows argv parser reads it back unchanged. For example,
        /// a\"b\ becomes "a\\\"b\\": backslashes before a quote are doubled and the quote is
        /// escaped, and trailing backslashes are doubled so they don't escape the closing quote. An
        /// empty input gives "".
        /// </summary>
        internal static string EncodeStringIntoCommandLineArgument(string query)
        {
            // Double the backslashes before embedded quotes, and escape quotes
            query = Regex.Replace(query, @"(\\*)" + '"', @"$1$1\" + '"');
            // Escape trailing backslashes and quote the entire string
            query = '"' + Regex.Replace(query, @"(\\+)$", @"$1$1") + '"';

            return query;
        }

        /// <summary>
        /// Specifies custom members that get added to the preview pane.  This can be things like file size, rating, etc...
        /// </summary>
        /// <param name="hit">The hit that needs it's preview summary.</param>
        /// <returns>The customized summary members.</returns>
        public override HitSummary GetSummary(IHit hit)
        {
            HitSummary summary = null;
            if (hit != null)
            {
                // Each member is a label and value pair for the preview pane. Missing company or
                // description values are left out rather than shown blank.
                List<Tuple<string, string>> members = new List<Tuple<string, string>>();
                var item = hit.Properties[PackageManagerSearchPlugin.StoreItemKey] as StoreItem;
                if (item != null)
                {
                    if (item.Company?.Value != null)
                    {
                        members.Add(new Tuple<string, string>(LocalizedStrings.Company, item.Company.Value));
                    }

                    if (item.ShortDescription != null)
                    {
                        members.Add(new Tuple<string, string>(LocalizedStrings.DescriptionId, item.ShortDescription));
                    }
                }

                summary = new HitSummary(hit.Title, members);
            }

            return summary;
        }

        private void InvokePackageManagerCommandLine(string parameter)
        {
            var pProcess = new Process();
            var pStartInfo = new ProcessStartInfo();

            // Checked before starting a process, so a missing Package Manager install shows a
            // warning instead of throwing.
            if (string.IsNullOrEmpty(NipkgFile))
            {
                NIMessageBox.Show(LocalizedStrings.InstallPackageManagerWarningDialogText);
                return;
            }

            pStartInfo.FileName = NipkgFile;
            pStartInfo.Arguments = parameter;
            pProcess.StartInfo = pStartInfo;

            try
            {
                pProcess.Start();
            }
            catch (Win32Exception e) when (e.NativeErrorCode == ErrorNotFoundStatusCode)
            {
            }
            finally
            {
                pProcess.Dispose();
            }
        }

        private string GetQuery(IHit hit)
        {
            // A missing query, or a hit with no properties, gives an empty filter, which is
            // encoded as "". A non-string value throws InvalidCastException.
            if (hit.Properties == null || !hit.Properties.TryGetValue("query", out object query))
            {
                return string.Empty;
            }

            return (string)query;
        }
    }
}
