using System;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.WebServer
{
    /// <summary>
    /// Turns qualified names into the paths the <see cref="EnvoyHttpContentProvider"/> serves them at. Written new (declared
    /// in no part) from its callers.
    /// </summary>
    public static class WebServerUrlUtilities
    {
        /// <summary>
        /// Gets the relative URI path of a qualified name: its identifiers, each escaped, joined by '/' (the empty first
        /// identifier of an absolute name left out).
        /// </summary>
        /// <param name="name">The qualified name.</param>
        /// <param name="skipLast">Whether the last identifier (the file's own name) is left out.</param>
        /// <returns>The relative path.</returns>
        public static string RelativeUriPathFromQualifiedName(QualifiedName name, bool skipLast)
        {
            var identifiers = name.Identifiers.Where(identifier => identifier.Length > 0).ToList();
            if (skipLast && identifiers.Count > 0)
            {
                identifiers.RemoveAt(identifiers.Count - 1);
            }
            return string.Join("/", identifiers.Select(Uri.EscapeDataString));
        }

        /// <summary>
        /// Gets the segments of a URI path: its '/'-separated parts, unescaped, empty ones left out.
        /// </summary>
        /// <param name="uriPath">The path ("Project.gcomp/Lib.gcomp/Page.vi").</param>
        /// <returns>The segments, in order.</returns>
        public static string[] GetStringSegmentsFromUriPath(string uriPath)
        {
            return (uriPath ?? string.Empty)
                .Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(Uri.UnescapeDataString)
                .ToArray();
        }

        /// <summary>
        /// Gets the URI of <paramref name="resourceUri"/> relative to the document at <paramref name="documentUri"/>; both
        /// may be relative to the server's root.
        /// </summary>
        /// <param name="documentUri">The document's URI.</param>
        /// <param name="resourceUri">The resource's URI.</param>
        /// <returns>The relative URI; the resource's own URI when it is on another server.</returns>
        public static Uri MakeRelativeUri(Uri documentUri, Uri resourceUri)
        {
            var root = new Uri("http://root/");
            var absoluteDocument = documentUri.IsAbsoluteUri ? documentUri : new Uri(root, documentUri);
            var absoluteResource = resourceUri.IsAbsoluteUri ? resourceUri : new Uri(root, resourceUri);
            if (absoluteDocument.Scheme != absoluteResource.Scheme || absoluteDocument.Authority != absoluteResource.Authority)
            {
                return resourceUri;
            }
            return absoluteDocument.MakeRelativeUri(absoluteResource);
        }
    }
}
