/*
 * Opens the Windows shell search for a query as a "search:" protocol URI restricted to the
 * machine's local drives. The query is URL-encoded one character at a time as ISO-8859-1, with a
 * display-name prefix in front and a "crumb" location for each ready fixed drive after it. A null
 * or empty query launches nothing, and a shell launch failure is logged rather than thrown.
 */
using NationalInstruments.Search.Plugins.Resources;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    internal static class SearchComputerUtility
    {
        // These are all related to launching a protocol from the shell
        private static readonly string _isoEncodingName = "iso-8859-1";
        private static readonly int _isoCodePageSize = 256;

        internal static void SearchComputer(string query)
        {
            if (string.IsNullOrEmpty(query))
                return;

            // displayname specifies the "name" of the folder, not that it should be displayed.
            // So don't localize "displayname".
            const string prefix = "displayname"; //Do not localize
            string scopequeryPrefix = FormattableString.Invariant($"{prefix}={LocalizedStrings.SearchComputer}");

            StringBuilder scopequery = new StringBuilder("&query=");
            foreach (char c in query.ToCharArray())
            {
                // Only characters inside the 256-entry ISO-8859-1 range are encoded, so a space
                // becomes "+", while a character such as '€' (8364) is appended unencoded.
                if (Convert.ToInt32(c) < _isoCodePageSize)
                {
                    scopequery.Append(HttpUtility.UrlEncode(c.ToString(CultureInfo.InvariantCulture), Encoding.GetEncoding(_isoEncodingName)));
                }
                else
                    scopequery.Append(c);
            }

            // Add the folders to crumbnavigate into.
            StringBuilder folders = new StringBuilder();
            // Removable, network and not-ready drives are skipped; with no matching drive the URI
            // carries no crumbs.
            var drives = DriveInfo.GetDrives().Where(d => d.IsReady && d.DriveType.Equals(DriveType.Fixed));
            foreach (var drive in drives)
            {
                folders.Append(FormattableString.Invariant($"&crumb=location:{HttpUtility.UrlEncode(drive.Name)}"));
            }

            try
            {
                // UseShellExecute lets the shell resolve the "search:" protocol; Process.Start may
                // return null, hence the null-conditional Dispose.
                Process.Start(new ProcessStartInfo(FormattableString.Invariant($"search:{scopequeryPrefix}{scopequery}{folders}")) { UseShellExecute = true })?.Dispose();
            }
            catch (Win32Exception ex)
            {
                // Failed to search computer
                Log.LogError(3593689111u, ex, FormattableString.Invariant($"Failed to search {query} on computer"));
            }
        }
    }
}
