/*
 * Serves requests for the embedded app URL scheme to the browser. The constructor hooks
 * HandleCreate to the factory's Create event, and HandleCreate builds one
 * EmbeddedAppResourceHandler for each matching request. Each handler is held in a static set until
 * the base handler reports completion through HandlerComplete. A handler first looks for a file
 * under the registered resource locations and then falls back to dynamic content looked up by the
 * full request URL.
 */
using Chromium;
using Chromium.Event;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using static NationalInstruments.Controls.EmbeddedAppContentSource;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Serves resources via the <see cref="EmbeddedAppContentSource.EmbeddedSchemeName"/> Uri scheme. All future schemes can be reworked behind this class.
    /// </summary>
    /// <remarks>
    /// This is a static registration class, so there should be no expectation that it can support nesting within other locations.
    /// </remarks>
    internal sealed class EmbeddedAppSchemeHandlerFactory : CfxSchemeHandlerFactory
    {
        /// <summary>
        /// Static and locked because handlers are added from HandleCreate and removed by their
        /// completion callback; the set keeps each live handler referenced until then.
        /// </summary>
        private static readonly HashSet<ChromiumFxResourceHandler> _handlers = new HashSet<ChromiumFxResourceHandler>();
        private readonly string _schemeBaseUri;

        public EmbeddedAppSchemeHandlerFactory()
        {
            Create += HandleCreate;
            _schemeBaseUri = EmbeddedSchemeName + "://";
        }

        private void HandleCreate(object sender, CfxSchemeHandlerFactoryCreateEventArgs e)
        {
            // A request whose URL lacks the scheme prefix (compared case-insensitively) gets no
            // return value, so this factory supplies no handler for it.
            if (!e.Request.Url.StartsWith(_schemeBaseUri, StringComparison.InvariantCultureIgnoreCase)) return;

            var handler = new EmbeddedAppResourceHandler(e.Request);
            lock (_handlers)
            {
                _handlers.Add(handler);
            }

            e.SetReturnValue(handler);
        }

        internal static void HandlerComplete(ChromiumFxResourceHandler handler)
        {
            lock (_handlers)
            {
                _handlers.Remove(handler);
            }
        }

        private sealed class EmbeddedAppResourceHandler : ChromiumFxResourceHandler
        {
            /// <summary>
            /// Passing HandlerComplete to the base lets a finished handler remove itself from the
            /// static set.
            /// </summary>
            public EmbeddedAppResourceHandler(CfxRequest request) : base(request, EmbeddedAppSchemeHandlerFactory.HandlerComplete) { }

            protected override void TryInitializeStreamAndMimeType()
            {
                var resourceBytes = (byte[]) null;
                var relativeLocalPath = string.Empty;
                // Locations are tried in registration order, and the first one that holds an
                // existing file wins.
                foreach (var resourceLocation in RegisteredResourceLocations)
                {
                    var urlPath = Request.Url;

                    var resourceSegmentPath = resourceLocation.SegmentName + "/";
                    // Everything after the first "segment/" in the URL is used as the relative
                    // path. If the segment is missing, the location is skipped.
                    var segmentIndex = urlPath.IndexOf(resourceSegmentPath, 0, StringComparison.InvariantCultureIgnoreCase);
                    if (segmentIndex < 0)
                        continue;
                    urlPath = urlPath.Substring(segmentIndex + resourceSegmentPath.Length);

                    if (!IsWithinResourceRoot(resourceLocation.ResourcePath, urlPath))
                        continue;

                    relativeLocalPath = LongPath.Combine(resourceLocation.ResourcePath, urlPath);
                    if (!LongPathFile.Exists(relativeLocalPath))
                        continue;
                    resourceBytes = LongPathFile.ReadAllBytes(relativeLocalPath);
                    break;
                }

                // Dynamic content is keyed by the full URL, and one-time entries are dropped by
                // this lookup.
                if (resourceBytes is null)
                {
                    resourceBytes = FindDynamicContent(Request.Url);
                }

                if (resourceBytes != null)
                {
                    Stream = new MemoryStream(resourceBytes, 0, resourceBytes.Length, true, true) { Position = 0 };
                    MimeType = MimeAssistant.GetMimeType(relativeLocalPath);
                }
            }

            private static bool IsWithinResourceRoot(string resourceRoot, string relativePath)
            {
                // An empty root falls back to the current directory.
                var rootPath = Path.GetFullPath(string.IsNullOrEmpty(resourceRoot) ? "." : resourceRoot);
                // The trailing separator keeps a root such as "C:\app" from matching a sibling
                // path such as "C:\app2\x".
                if (!rootPath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                {
                    rootPath += Path.DirectorySeparatorChar;
                }
                // GetFullPath resolves ".." segments, so "../x.txt" under "C:\app\" becomes
                // "C:\x.txt" and fails the prefix check.
                var fullPath = Path.GetFullPath(Path.Combine(rootPath, relativePath));
                return fullPath.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
