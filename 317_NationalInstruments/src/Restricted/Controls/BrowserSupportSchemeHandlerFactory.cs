/*
 * Serves bundled JavaScript files from the assembly's embedded resources to the embedded Chromium
 * browser through a custom scheme handler factory. Each request raises Create, which builds a
 * BrowserSupportResourceHandler and keeps it in the static _handlers set until its completion
 * callback, HandlerComplete, removes it. The handler turns the request URL into a host-and-path
 * key and looks that key up in _bundledJSResources through GetBrowserSupportJavaScript. A matching
 * resource is copied into memory and served with the JavaScript MIME type; unknown keys yield no
 * stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Chromium;
using Chromium.Event;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Controls
{
    internal sealed class BrowserSupportSchemeHandlerFactory : CfxSchemeHandlerFactory
    {
        /// <summary>
        /// Key prefix shared by the engine scripts, so GetBrowserEngineJavaScript("v1.js") looks up
        /// "engine/v1.js".
        /// </summary>
        private const string BrowserEnginePrefix = "engine/";

        /// <summary>
        /// Keys are host-and-path strings without query or fragment; values are manifest resource
        /// names in the executing assembly.
        /// </summary>
        private static Dictionary<string, string> InitializeBundledJSResources()
        {
            // Create a mapping of the JS engine resource identifiers to the bundled embedded JS file resources
            return new System.Collections.Generic.Dictionary<string, string>
            {
                {BrowserEnginePrefix + "v1.js", "NationalInstruments.Controls.browserengine.v1.js"},
                {"bridge/htmlBridgeSupport.js", "NationalInstruments.Controls.htmlBridgeSupport.js"},
            };
        }

        public static Stream GetBrowserSupportJavaScript(string hostAndPath)
        {
            // Strip any query or fragment from the url
            int queryIndex = hostAndPath.IndexOf('?');
            if (queryIndex >= 0)
            {
                hostAndPath = hostAndPath.Substring(0, queryIndex);
            }

            // The query is cut before the fragment, so either order is handled: "a.js#f?q" becomes
            // "a.js#f" at the '?' and then "a.js" at the '#'.
            int fragmentIndex = hostAndPath.IndexOf('#');
            if (fragmentIndex >= 0)
            {
                hostAndPath = hostAndPath.Substring(0, fragmentIndex);
            }

            string resourceName; 
            if (_bundledJSResources.TryGetValue(hostAndPath, out resourceName))
            {
                // Return the corresponding browserengine*.js file contents
                return Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            }

            // Paths not in the table return null rather than throwing, so callers must check the
            // result.
            return null;
        }

        public static Stream GetBrowserEngineJavaScript(string fileName)
        {
            return GetBrowserSupportJavaScript(BrowserEnginePrefix + fileName);
        }

        public BrowserSupportSchemeHandlerFactory()
        {
            // Create fires once per request that this factory is asked to handle.
            this.Create += HandleCreate;
        }

        private void HandleCreate(object sender, CfxSchemeHandlerFactoryCreateEventArgs e)
        {           
            // The handler is added to the shared set before it is returned, so a strong reference
            // exists from creation until HandlerComplete removes it; the lock guards the static
            // set, which every factory and handler shares.
            BrowserSupportResourceHandler handler = new BrowserSupportResourceHandler(e.Request);
            lock (_handlers)
            {
                _handlers.Add(handler);
            }
            e.SetReturnValue(handler);
        }

        private sealed class BrowserSupportResourceHandler : ChromiumFxResourceHandler
        {
            public BrowserSupportResourceHandler(CfxRequest request)
                : base(request, new ResourceHandlerComplete(HandlerComplete))
            {
            }

            protected override void TryInitializeStreamAndMimeType()
            {
                // Example: a URL with host "bridge" and path "/htmlBridgeSupport.js?v=2" is
                // trimmed, and GetComponents then gives "bridge/htmlBridgeSupport.js", which
                // matches a table key; Unescaped makes percent-encoded characters compare as plain
                // text.
                Stream resourceStream = BrowserSupportSchemeHandlerFactory.GetBrowserSupportJavaScript(TrimQueryStringAndFragment(new Uri(Request.Url, UriKind.Absolute)).GetComponents(UriComponents.Host | UriComponents.Path, UriFormat.Unescaped));
                if (resourceStream != null)
                {
                    // The resource is copied into a MemoryStream and rewound to position 0 so
                    // reads start at its first byte; if no resource matched, Stream and MimeType
                    // are left untouched.
                    Stream = new MemoryStream();
                    resourceStream.CopyTo(Stream);
                    Stream.Position = 0;
                    MimeType = MimeAssistant.JavaScriptMimeType;
                }
            }

            private static Uri TrimQueryStringAndFragment(Uri uri)
            {
                var uriBuilder = new UriBuilder(uri);
                uriBuilder.Query = null;
                uriBuilder.Fragment = null;
                return uriBuilder.Uri;
            }
        }

        /// <summary>
        /// Passed to each handler's base constructor as its completion callback; it removes the
        /// handler from the shared set under the same lock used when adding it.
        /// </summary>
        private static void HandlerComplete(ChromiumFxResourceHandler handler)
        {
            lock (_handlers)
            {
                _handlers.Remove(handler);
            }
        }

        private static readonly Dictionary<string, string> _bundledJSResources = InitializeBundledJSResources();
        private static readonly HashSet<ChromiumFxResourceHandler> _handlers = new HashSet<ChromiumFxResourceHandler>();
    }
}
