using System;
using System.Diagnostics;
using NationalInstruments.Composition;

namespace NationalInstruments.Core
{
    // Written new (declared in no part): the opening of the product's web pages (support, profile, community, help
    // links) that the shell's commands and dialogs call.

    /// <summary>Opens the product's web pages.</summary>
    public static class LaunchProductWebRequestHelpers
    {
        /// <summary>Opens a web page in the user's web browser; nothing happens for no page.</summary>
        /// <param name="host">The composition host of the application that asks.</param>
        /// <param name="link">The address of the page.</param>
        public static void LaunchProductWebRequest(ICompositionHost host, Uri link)
        {
            if (link != null)
            {
                Process.Start(new ProcessStartInfo(link.AbsoluteUri) { UseShellExecute = true });
            }
        }

        /// <summary>Opens a web page in the user's web browser; nothing happens for no or a malformed address.</summary>
        /// <param name="host">The composition host of the application that asks.</param>
        /// <param name="link">The address of the page.</param>
        public static void LaunchProductWebRequest(ICompositionHost host, string link)
        {
            Uri uri;
            if (Uri.TryCreate(link, UriKind.Absolute, out uri))
            {
                LaunchProductWebRequest(host, uri);
            }
        }
    }
}
