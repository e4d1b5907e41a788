using System;
using System.ComponentModel.Composition;
using System.Json;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.IO;
using NationalInstruments.WebServer;
using NationalInstruments.Core.IO;
using System.Collections.Generic;
using System.Text;
using NationalInstruments.SourceModel;
using System.Globalization;
using NationalInstruments.ComponentEditor.SourceModel;
using System.Threading.Tasks;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.WebServer
{
    /// <summary>
    /// Delivers HTML-based content for a VI's panels, via the application web server.
    /// </summary>
    [Export(typeof(IApplicationWebServerContentProvider))]
    [Export(typeof(VIHttpContentProvider))]
    [ContentProviderName(ResourceRequestName)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VIHttpContentProvider : IApplicationWebServerContentProvider
    {
        #region Fields

        // The inherited default should be true because there's a more specific technical risk in disabling this requirement (may be hard to debug, for example)
        bool _requireWebServerEnabled = true;

        /// <summary>
        /// Set by the first registered envoy and cleared when the last one is unregistered; every
        /// later registration must share this same project instance.
        /// </summary>
        private Project _project;

        // Server-based URI (http://localhost:8000/)	
        private Uri _serverUri;
        /// <summary>
        /// Server base plus "HtmlVI/", rebuilt on every initialization; redirect targets are
        /// resolved against it so a changed port is picked up on the next request.
        /// </summary>
        private Uri _serverUriWithPrefix;

        // Virtual URI (http://htmlvi/)	
        private static readonly Uri VirtualBaseUri = new Uri("http://htmlvi/");

        /// <summary>
        /// Envoys registered here; a repeated registration of the same envoy is ignored and does
        /// not refresh its cached panel addresses.
        /// </summary>
        private readonly HashSet<Envoy> _registeredVIEnvoys = new HashSet<Envoy>();

        // {virtual base}/HtmlVI/Edit/
        private Uri _editPanelVirtualBaseUri;
        // {virtual base}/HtmlVI/Run/
        private Uri _runPanelVirtualBaseUri;
        // {virtual base}/HtmlVI/Redirect
        private Uri _redirectVirtualBaseUri;
        // {virtual base}/HtmlVI/Redirect/Edit
        private Uri _redirectToEditPanelVirtualBaseUri;
        // {virtual base}/HtmlVI/Redirect/Run
        private Uri _redirectToRunPanelVirtualBaseUri;
        // {virtual base}/HtmlVI/Resources
        private Uri _resourcesVirtualBaseUri;
        // {virtual base}/HtmlVI/Resources/FP-Source.html
        private Uri _sourcePanelVirtualUri;
        // {virtual base}/HtmlVI/Build/
        private Uri _builtComponentVirtualBaseUri;

        private Dictionary<Uri, PanelTypeAndEnvoy> _envoyVirtualUris = new Dictionary<Uri, PanelTypeAndEnvoy>();

        /// <summary>
        /// HTML content provider name for VI Engine.
        /// </summary>
        public const string ResourceRequestName = "HtmlVI";

        /// <summary>
        /// Virtual directory name for compiled LabVIEW components within this content provider.
        /// </summary>
        public const string BuiltComponentPath = "Build";
        /// <summary>
        /// Virtual directory name for the edit panel for a given VI within this content provider.
        /// </summary>
        public const string EditPath = "Edit";
        /// <summary>
        /// Virtual directory name for the run panel for a given VI within this content provider.
        /// </summary>
        public const string RunPath = "Run";
        /// <summary>
        /// Virtual directory name for "redirect" URLs within this content provider that point to URLs within the application web server.
        /// </summary>
        /// <remarks>
        /// Allows the underlying address to change within a session. For example, the first run
        /// may have been served on port "8000" when using the IIS Express application web server, but
        /// that port may be changed to "8001" before the second page load. 
        /// </remarks>
        private const string RedirectPrefixPath = "Redirect";

        /// <summary>
        /// The expected extension for all content in the HtmlVI virtual directory.
        /// This can be used as a quick/heuristic way to tell if a URL "belongs" to the
        /// HtmlVI web content provider.
        /// </summary>
        public const string HtmlExtension = ".html";

        /// <summary>
        /// Extension of the non-HTML WebVI code files.
        /// </summary>
        public const string ViaCodeFileExtension = ".via.txt";

        /// <summary>
        /// Relative path for the embedded resource for the redirect page.
        /// </summary>
        private const string RedirectPageTemplatePath = "NationalInstruments.VI.Resources.Templates.redirect.htmt";

        /// <summary>
        /// The redirect HTML page contents, that redirects the browser to an "http://localhost:&lt;port&gt;" URL based on the request.
        /// </summary>
        static string RedirectPageContents = LoadStringFromEmbeddedResource(RedirectPageTemplatePath);

        #endregion // Fields

        /// <summary>
        /// The host for this object. Only a few specific services are used, in order
        /// to make this content provider easier to use from a deployed executable.
        /// </summary>
        [Import]
        private ICompositionHost Host { get; set; }

        #region VIHttpContentProvider overrides

        /// <summary>
        /// Asynchronously retrieves a resource based on a relative URI.
        /// </summary>
        /// <param name="request">A <see cref="Uri"/> string relative to the virtual base URI.</param>
        /// <returns>An awaitable <see cref="ContentProviderResponse"/>.</returns>
        public Task<ContentProviderResponse> GetContentAsync(string request)
        {
            // In practice, not supporting asynchronous requests turns out to work acceptably.
            // Without the Task.FromResult call, we can get exceptions thrown when calling
            // .Build() on a panel (during the GetContentAsync call inside HTMLEditWindow_Loaded).
            return Task.FromResult(ProcessRequest(new Uri(VirtualBaseUri, request)));
        }
        /// <summary>
        /// Asynchronously retrieves a resource using a byte offset into the resource.
        /// </summary>
        /// <param name="request">A request string. This string is used to identify resources in requests.</param>
        /// <param name="startOffset">The offset from where to start reading content.</param>
        /// <param name="endOffset">The offset at which to stop reading content.</param>
        /// <returns>An awaitable <see cref="ContentProviderResponse"/>.</returns>
        public Task<ContentProviderResponse> GetContentAsync(string request, long startOffset, long endOffset)
        {
            // Range requests are never served; callers must only use the single-argument overload.
            throw new NotImplementedException("The HtmlVI Content Provider currently doesn't handle byte / range requests");
        }

        #endregion // VIHttpContentProvider overrides

        /// <summary>
        /// Initializes the Web VI Content Provider. Its URI's will not return
        /// a valid value until at least one Web VI Envoy has been registered.
        /// </summary>
        public VIHttpContentProvider()
        {
            // Every base ends in "/" so that new Uri(base, relative) appends to it instead of
            // replacing its last segment.
            const string htmlVIBase = ResourceRequestName + "/";
            _editPanelVirtualBaseUri = new Uri(VirtualBaseUri, htmlVIBase + EditPath + "/");
            _runPanelVirtualBaseUri = new Uri(VirtualBaseUri, htmlVIBase + RunPath + "/");
            // Both redirect sub-bases below start with this one, so the redirect handler sees them
            // through a single prefix check.
            _redirectVirtualBaseUri = new Uri(VirtualBaseUri, htmlVIBase + RedirectPrefixPath + "/");
            _redirectToEditPanelVirtualBaseUri = new Uri(VirtualBaseUri, htmlVIBase + RedirectPrefixPath + "/" + EditPath + "/");
            _redirectToRunPanelVirtualBaseUri = new Uri(VirtualBaseUri, htmlVIBase + RedirectPrefixPath + "/" + RunPath + "/");
            _builtComponentVirtualBaseUri = new Uri(VirtualBaseUri, htmlVIBase + BuiltComponentPath + "/");
            _resourcesVirtualBaseUri = new Uri(VirtualBaseUri, htmlVIBase + "Resources/");
            // Built from the Resources base, so the source panel is answered by the resource
            // handler, not by the envoy map.
            _sourcePanelVirtualUri = new Uri(_resourcesVirtualBaseUri, "FP-Source.html");
        }

        /// <summary>
        /// Only intended for test code that wants to use a faked <see cref="ApplicationWebServer"/>.
        /// </summary>
        public void DisableWebServerRequirementForTesting()
        {
            // _serverUri is set the first time a panel address is produced with the server
            // requirement on; after that the requirement can no longer be switched off.
            if (_serverUri != null)
            {
                throw new InvalidOperationException(
                    "DisableWebServerRequirement() should be called before any Panel URI is requested through this content provider");
            }
            // With the requirement off, addresses keep the virtual host and the host check in
            // IsWebVIEnvoyUri is skipped.
            _requireWebServerEnabled = false;
        }

        /// <summary>
        /// The URI used for the source panel.
        /// </summary>
        /// <remarks>
        /// This URI is always constant, as the concept of the "source" panel
        /// does not depend on which VI exists in a given project at all.
        /// </remarks>
        public Uri SourcePanelUri
        {
            get
            {
                // Throws when no envoy has been registered yet, even though this address does not
                // depend on any envoy.
                AssertProjectAvailable();
                // Refreshes the server address first, so the returned URI carries the port in use
                // right now.
                InitializeForWebServerAndThrowIfUnavailable();
                return CreateHelpWebServerBasedUri(_sourcePanelVirtualUri);
            }
        }

        /// <summary>
        /// Builds and returns a URI for the HTML-based Web VI Panel of the specified envoy.
        /// </summary>
        /// <param name="envoy">The VI Envoy being served up by the content provider.</param>
        /// <returns>The Uri used to request the Web VI's HTML edit Panel</returns>
        public Uri BuildEditPanelUri(Envoy envoy)
        {
            // Returns an address on the server's current host and port, so it can go stale if the
            // server port changes; the redirect variant does not have that problem.
            return BuildPanelUri(envoy, RequestPanelType.Edit, redirect: false);
        }

        /// <summary>
        /// Builds and returns a relative URI that can be included in other content which causes the application web server to
        /// redirect to <see cref="BuildEditPanelUri(Envoy)"/>.
        /// </summary>
        /// <param name="envoy">The VI Envoy being served up by the content provider.</param>
        /// <returns>The Uri for a redirect path to the Web VI's HTML edit Panel</returns>
        public Uri BuildRedirectToEditPanelUri(Envoy envoy)
        {
            // Throws if the server requirement was disabled, because the redirect page needs a
            // real server address to point at.
            return BuildPanelUri(envoy, RequestPanelType.Edit, redirect: true);
        }

        /// <summary>
        /// Builds and returns a URI for the HTML-based Web VI Panel of the specified envoy.
        /// </summary>
        /// <param name="envoy">The VI Envoy being served up by the content provider.</param>
        /// <returns>The Uri used to request the Web VI's HTML run Panel.</returns>
        public Uri BuildRunPanelUri(Envoy envoy)
        {
            return BuildPanelUri(envoy, RequestPanelType.Run, redirect: false);
        }

        /// <summary>
        /// Builds and returns a relative URI that can be included in other content which causes the application web server to
        /// redirect to <see cref="BuildRunPanelUri(Envoy)"/>.
        /// </summary>
        /// <param name="envoy">The VI Envoy being served up by the content provider.</param>
        /// <returns>The Uri for a redirect path to the Web VI's HTML run panel.</returns>
        public Uri BuildRedirectToRunPanelUri(Envoy envoy)
        {
            return BuildPanelUri(envoy, RequestPanelType.Run, redirect: true);
        }

        /// <summary>
        /// Registers a <see cref="Envoy"/> (The VI to be displayed) with the Content Provider.
        /// All <see cref="Envoy"/>s that are registered share the same project. To marshal a
        /// different project simply dispose this instance and create a new one.
        /// </summary>
        /// <param name="envoy">The <see cref="Envoy"/> containing the edit and run panels</param>
        /// <param name="registerEditPanel">True if the edit panel of the given <see cref="Envoy"/> should be registered.</param>
        /// <param name="registerRunPanel">True if the run panel of the given <see cref="Envoy"/> should be registered.</param>
        public void RegisterVIEnvoy(Envoy envoy, bool registerEditPanel, bool registerRunPanel)
        {
            // Registering the same envoy twice is a no-op, so flags passed on a later call are
            // ignored; use UpdateCacheForEnvoy to change which panels are mapped.
            if (!_registeredVIEnvoys.Contains(envoy))
            {
                // The envoy is added only after the project check, so an envoy from another project
                // is not kept when the call throws.
                if (_project == null)
                {
                    _project = envoy.Project;
                }
                else if (_project != envoy.Project)
                {
                    // One provider serves only one project, because project files and build output
                    // are resolved through that single project.
                    throw new InvalidOperationException("HtmlVIContentProvider can only be used with a single project at one time");
                }

                _registeredVIEnvoys.Add(envoy);
                // Adds the panel addresses only after the project check passes.
                UpdateCacheForEnvoy(envoy, registerEditPanel, registerRunPanel);
            }
        }

        /// <summary>
        /// Checks whether a url should be handled by this content provider, without
        /// needing to form a complete request object.
        /// </summary>
        /// <param name="requestUri">The URI to make the request as it would have
        /// been made to the actual provider.</param>
        /// <returns>True if the URI Path is of the form (Edit|Run)\Foo\Bar.vi, or
        /// false if it's any other request.</returns>
        public bool IsWebVIEnvoyUri(Uri requestUri)
        {
            // Throws while the server is still starting, so callers must not call this before the
            // server publishes its URL.
            InitializeForWebServerAndThrowIfUnavailable();
            // Requests for another host or port are rejected before any path matching; compares
            // only scheme, host and port.
            if (_requireWebServerEnabled
                 && requestUri.GetLeftPart(UriPartial.Authority) != _serverUri.GetLeftPart(UriPartial.Authority))
            {
                return false;
            }

            // Drops the query, then the extension, and moves the address onto the virtual host, so
            // it matches the form of the cached keys.
            requestUri = TrimQueryString(requestUri);

            var absoluteRequestUri = new UriBuilder(requestUri);
            absoluteRequestUri.Path = TrimExtension(absoluteRequestUri.Path);
            absoluteRequestUri.Host = VirtualBaseUri.Host;
            absoluteRequestUri.Port = VirtualBaseUri.Port;

            // Matches only panels that were registered; project files under Edit/ or Run/ return
            // false here.
            return _envoyVirtualUris.ContainsKey(absoluteRequestUri.Uri);
        }

        /// <summary>
        /// Removes the envoy from the cache of Uri's to <see cref="Envoy"/>'s. The project correlated
        /// with this <see cref="VIHttpContentProvider"/> may also be invalidate if there are no
        /// remaining registered <see cref="Envoy"/>s.
        /// </summary>
        /// <param name="envoy">The <see cref="Envoy"/> to stop serving up via the content handler.</param>
        public void UnregisterWebVIEnvoy(Envoy envoy)
        {
            // Unregistering an unknown envoy is harmless, but it still clears the project when
            // nothing is registered.
            if (_registeredVIEnvoys.Contains(envoy))
            {
                _registeredVIEnvoys.Remove(envoy);

                // Removes both the edit and the run entry of this envoy.
                _envoyVirtualUris.RemoveKeysWhere(s => _envoyVirtualUris[s].Envoy == envoy);
            }
            if (_registeredVIEnvoys.Count == 0)
            {
                // Lets the provider be reused with another project once every envoy is gone.
                _project = null;
            }
        }

        /// <summary>
        /// Updates the Uri to <see cref="Envoy"/> mapping after a name change.
        /// The <see cref="Envoy"/> must be of a type that was used to register it with
        /// this <see cref="VIHttpContentProvider"/> previously. If appropriate the type
        /// of panel (edit vs run) should be explicitly specified.
        /// </summary>
        /// <param name="envoy">The <see cref="Envoy"/> to update the mapping for.</param>
        /// <param name="updateEditPanel">True if the edit panel of the given <see cref="Envoy"/> should be updated.</param>
        /// <param name="updateRunPanel">True if the run panel of the given <see cref="Envoy"/> should be updated.</param>
        public void UpdateCacheForEnvoy(Envoy envoy, bool updateEditPanel, bool updateRunPanel)
        {
            // Delete all mapping with the specified envoy to be replaced with the updated value
            _envoyVirtualUris.RemoveKeysWhere(s => _envoyVirtualUris[s].Envoy == envoy);
            // The name is read under the model read lock, so it is not read while the model is
            // changing.
            QualifiedName envoyQualifiedName;
            using(envoy.AcquireModelReadLock())
            {
                envoyQualifiedName = envoy.MakeAbsoluteQualifiedName();
            }
            
            // The results here are never used; only uriPath affects the map.
            int matchingSegmentCount = envoyQualifiedName.MatchFromLast(VIWebServerUrlHelpers.GetQualifiedNameWithNamespaces(envoy));
            var sourcePanelName = envoyQualifiedName.RemoveIdentifiers(
                envoyQualifiedName.NumberOfIdentifiers - matchingSegmentCount,
                matchingSegmentCount);

            var uriPath = WebServerUrlUtilities.RelativeUriPathFromQualifiedName(envoyQualifiedName, false);
            var sourcePanelUriPath = WebServerUrlUtilities.RelativeUriPathFromQualifiedName(sourcePanelName, false);

            // The key is extensionless, e.g. "Folder/Foo.vi.html" becomes "Folder/Foo.vi", the
            // same form the lookups produce.
            string editRunFileName = TrimExtension(uriPath);

            // @"{Host}htmlvi/Edit/{htmlEnvoyName}"
            if (updateEditPanel)
            {
                // The indexer overwrites rather than throws, so two envoys with the same path
                // silently replace each other's entry.
                _envoyVirtualUris[new Uri(_editPanelVirtualBaseUri, editRunFileName)] = new PanelTypeAndEnvoy(RequestPanelType.Edit, envoy);
            }
            // @"{Host}htmlvi/Run/{htmlEnvoyName}"
            if (updateRunPanel)
            {
                _envoyVirtualUris[new Uri(_runPanelVirtualBaseUri, editRunFileName)] = new PanelTypeAndEnvoy(RequestPanelType.Run, envoy);
            }
        }

        /// <summary>
        /// Ensures that some of the critical properties of <see cref="VIHttpContentProvider"/> are initialized.
        /// </summary>
        private void InitializeForWebServerAndThrowIfUnavailable()
        {
            // In testing mode _serverUri stays null, so every use of it is guarded by the same
            // flag.
            if (!_requireWebServerEnabled)
            {
                return;
            }

            // Asked for on every call instead of cached, because the server port can change during
            // a session.
            var applicationWebServer = Host.GetSharedExportedValue<ApplicationWebServer>();
            // the application web server takes some time to initialize. During that time, Url will return NULL.
            if (!applicationWebServer.IsInitialized || applicationWebServer.Url == null)
            {
                // Callers see this exception until the server has started; no address is produced
                // without a known port.
                throw new InvalidOperationException("Help Web Server is not available");
            }

            // Overwritten on each call, so the port from the most recent call is the one used.
            _serverUri = new Uri(applicationWebServer.Url, UriKind.Absolute);
            const string htmlVIBase = ResourceRequestName + "/";
            // The trailing "/" keeps "HtmlVI" in the path when a redirect tail is resolved against
            // it.
            _serverUriWithPrefix = new Uri(_serverUri, htmlVIBase);
        }

        /// <summary>
        /// Checks that the content provider has an associated project instance.
        /// </summary>
        private void AssertProjectAvailable()
        {
            // A project exists only while at least one envoy is registered.
            if (_project == null)
            {
                throw new InvalidOperationException("This content provider was not initialized with a project.");
            }
        }

        /// <summary>
        /// Given a relative URI, prefixes with the data from the help web server.
        /// The input is expected to already be escaped properly (spaces as %20, etc.),
        /// and that will not be changed.
        /// </summary>
        private Uri CreateHelpWebServerBasedUri(Uri virtualUri)
        {
            if (_requireWebServerEnabled)
            {
                var requestUriBuilder = new UriBuilder(virtualUri)
                {
                    Host = _serverUri.Host,
                    Port = _serverUri.Port,
                };
                return requestUriBuilder.Uri;
            }

            return virtualUri;
        }

        /// <summary>
        /// Builds the path to an HTML web VI Panel for a given envoy.
        /// </summary>
        /// <param name="envoy">The envoy to create the path for</param>
        /// <param name="panelType">The type of panel to retreive</param>
        /// <param name="redirect">true create a redirect URL to the web server (with the web server
        /// given credit for providing the path), or false to return the path to actually access
        /// the resource.</param>
        /// <returns>Uri pointing to html Panel</returns>
        private Uri BuildPanelUri(Envoy envoy, RequestPanelType panelType, bool redirect)
        {
            // The project check runs first, so the envoy must have been registered before this is
            // called.
            AssertProjectAvailable();
            InitializeForWebServerAndThrowIfUnavailable();
            // This check must run after initialization, so a redirect request fails even when no
            // server is running.
            if (redirect && !_requireWebServerEnabled)
            {
                throw new InvalidOperationException("Can only use Redirect URLs with a content provider configured to use the Help Web Server");
            }

            QualifiedName fullEnvoyName;
            // Reads the name under the model lock, in the same way as UpdateCacheForEnvoy does, so
            // the path matches the cached key.
            using (envoy.AcquireModelReadLock())
            {
                fullEnvoyName = envoy.MakeAbsoluteQualifiedName();
            }
            
            // uriPath = {htmlEnvoyName}.html
            var uriPath = WebServerUrlUtilities.RelativeUriPathFromQualifiedName(fullEnvoyName, false);
            // Swaps any existing extension for ".html", e.g. "Foo.vi" becomes "Foo.vi.html"; the
            // lookups strip it again.
            uriPath = TrimExtension(uriPath) + HtmlExtension;

            // A redirect address goes under Redirect/Edit or Redirect/Run, and the redirect
            // handler later maps it back onto the plain Edit or Run path.
            bool isEditPanel = panelType == RequestPanelType.Edit;
            Uri panelBaseUri = redirect
                ? (isEditPanel ? _redirectToEditPanelVirtualBaseUri : _redirectToRunPanelVirtualBaseUri)
                : (isEditPanel ? _editPanelVirtualBaseUri : _runPanelVirtualBaseUri);
            // A redirect address also gets the current server host; its target is worked out only
            // when the page is served.
            return CreateHelpWebServerBasedUri(new Uri(panelBaseUri, uriPath));
        }

        /// <summary>
        /// Builds the response strings for a given request
        /// </summary>
        /// <param name="requestUri">A string identifying the element to be retrieved.
        ///   - use the EscapeCultureInvariant() helper function for paths and file names (doesn't escape the &amp; / ?)
        ///   - use the EscapeCultureInvariant() helper function on the concatenated path AND Query string
        /// </param>
        private ContentProviderResponse ProcessRequest(Uri requestUri)
        {
            // The response is marked found before any handler runs, so each handler clears
            // ContentFound on a miss instead of setting it on a hit.
            var contentResponse = new ContentProviderResponse();

            // The query is dropped before anything else, so "?x=1" never affects the extension,
            // the MIME type or the lookups.
            requestUri = TrimQueryString(requestUri);
            // ".via.txt" files yield the whole double extension, so their MIME type comes from
            // that extension.
            string @extension = GetExtension(requestUri.AbsolutePath);
            
            contentResponse.ContentFound = true;
            contentResponse.MimeType = MimeAssistant.GetMimeType(@extension);
            
            // When no handler takes the request, it is reported as not found even though a MIME
            // type was already set.
            if (!TryHandleRequest(requestUri, contentResponse))
            {
                // Also covers a handler that claimed the request and then set ContentFound itself.
                contentResponse.ContentFound = false;
            }

            return contentResponse;
        }

        /// <summary>
        /// Provides general handling for requests if we haven't already
        /// handled the request.
        /// </summary>
        /// <param name="requestUri">The uri for the request.</param>
        /// <param name="contentResponse">The response to contribute to.</param>
        /// <returns>True if the request has been handled, otherwise false.</returns>
        private bool TryHandleRequest(Uri requestUri, ContentProviderResponse contentResponse)
        {
            // In general it is not possible for a url to satisfy more than one branch,
            // the check are done in an order to ensure that longer specific urls
            // satisfy before the shorted general urls - so that the simpler url
            // fallback does not capture the request incorrectly.
            return HandleRedirectUrlRequest(requestUri, contentResponse)
                || HandleBaseResourceRequest(requestUri, contentResponse)
                || HandleEnvoyRequest(requestUri, contentResponse)
                || HandleDeployedStaticResourceRequest(requestUri, contentResponse)
                || HandleProjectResourceRequest(requestUri, contentResponse)
                || HandleBuiltComponentResourceRequest(requestUri, contentResponse);
        }

        /// <summary>
        /// Handles an <see cref="Uri"/> with the path prefix /Redirect/Edit/...\\...\\&lt;*.vi.html&gt; or the path to the runtime prefix.
        /// </summary>
        /// <remarks>
        /// This case can be useful for cases that wish to return a URI to the VI, but the HTTP port is not known to the user so extra JavaScript is necessary
        /// to redirect to a URI with a full host name and proper port.
        /// </remarks>
        /// <param name="requestUri">The URI for the current request.</param>
        /// <param name="contentResponse">The response to populate and return.</param>
        /// <returns>Whether or not this request can be handled by this method</returns>
        private bool HandleRedirectUrlRequest(Uri requestUri, ContentProviderResponse contentResponse)
        {
            // Checked first, because Redirect/Edit/... would otherwise fall through to the project
            // handler under Edit/.
            if (requestUri.AbsoluteUri.StartsWith(_redirectVirtualBaseUri.AbsoluteUri))
            {
                // Logic: replace {apphost}\\HtmlVI\\... with {apphost}:{runningport}\\HtmlVI\\...
                InitializeForWebServerAndThrowIfUnavailable();
                var redirectUrlWithoutRedirectSegment = requestUri.AbsoluteUri.Substring(_redirectVirtualBaseUri.AbsoluteUri.Length);
                // The tail after "Redirect/" is kept, e.g. "Edit/A.vi.html" becomes
                // {server}/HtmlVI/Edit/A.vi.html on the current port.
                var embeddedRequestUri = new Uri(_serverUriWithPrefix, redirectUrlWithoutRedirectSegment);
                // Goes through Uri.AbsoluteUri so the target is written in normalized form.
                var embeddedRequestUriStringFixedCasing = embeddedRequestUri.AbsoluteUri;
                if (FeatureToggles.PlatformFrameworkFeatureToggles.IsJavaScriptVerboseLoggingEnabled)
                {
                    // The fragment is never sent to the server; only the browser page sees it.
                    embeddedRequestUriStringFixedCasing += "#webviverboselogging";
                }
                // simple replacement into the redirect page contents
                // casting to JSON primitive escapes the string
                var jsonString = new JsonPrimitive(embeddedRequestUriStringFixedCasing).ToString();
                // If the template resource could not be loaded, RedirectPageContents is empty and
                // the page body stays empty.
                var redirectPageWithUrl = RedirectPageContents.Replace("JSON_ENCODED_URL_GOES_HERE_PLACEHOLDER", jsonString);
                // The MIME type comes from the request's ".html" extension, which was set in
                // ProcessRequest.
                StringResponse(contentResponse, redirectPageWithUrl);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string when the resource is missing instead of throwing; the caller
        /// runs this from a static initializer, where an exception would break the whole type.
        /// </summary>
        private static string LoadStringFromEmbeddedResource(string resourcePath)
        {
            var resourceStream = typeof(VIHttpContentProvider).Assembly.GetManifestResourceStream(resourcePath);
            // The using disposes the reader and with it the underlying stream.
            if (resourceStream != null)
            {
                using (var reader = new StreamReader(resourceStream))
                {
                    return reader.ReadToEnd();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Handles a request like /HtmlVI/Resources/...\...\file.ext.
        /// Some of these paths are based on deployed files (see <see cref="HandleDeployedStaticResourceRequest(Uri,ContentProviderResponse)"/>), some are generated by the shipping product.
        /// </summary>
        /// <param name="requestUri">The URI for the current request.</param>
        /// <param name="contentResponse">The response to populate and return.</param>
        /// <returns>Whether or not this request can be handled by this method</returns>
        private bool HandleBaseResourceRequest(Uri requestUri, ContentProviderResponse contentResponse)
        {
            // Comes before the envoy check; the virtual base is compared exactly, so a request
            // already rewritten to the server host does not match.
            if (requestUri.AbsoluteUri.StartsWith(_resourcesVirtualBaseUri.AbsoluteUri))
            {
                string resourceUriPath = requestUri.AbsoluteUri.Substring(_resourcesVirtualBaseUri.AbsoluteUri.Length);
                BinaryFileResponse(contentResponse, resourceUriPath, VIWebServerUrlHelpers.StaticResourceDirectory);
                // Unlike most handlers, a miss returns false here, so later handlers still get a
                // chance at the request.
                return contentResponse.ContentFound;
            }
            return false;
        }

        /// <summary>
        /// Handles requests to an "Envoy":
        /// - HtmlVI/Edit/{htmlEnvoyName.html}    get an envoy html as an edit-time vi representation
        /// - HtmlVI/Run/{htmlEnvoyName.html}     get an envoy html as a run-time vi representation
        /// </summary>
        /// <param name="requestUri">The URI for the current request.</param>
        /// <param name="contentResponse">The response to populate and return.</param>
        /// <returns>Whether or not this request can be handled by this method</returns>
        private bool HandleEnvoyRequest(Uri requestUri, ContentProviderResponse contentResponse)
        {
            // HtmlVI/Edit/Foo.vi.html
            // HtmlVI/Run/Foo.vi.html
            var trimmedUriBuilder = new UriBuilder(requestUri);
            // Strips the extension so the request matches the extensionless keys in the map.
            trimmedUriBuilder.Path = TrimExtension(trimmedUriBuilder.Path);
            Uri trimmedRequestUri = trimmedUriBuilder.Uri;
            string @extension = GetExtension(requestUri.AbsolutePath);
            // Matches whatever extension was stripped, so Foo.vi.via.txt and Foo.vi.html reach the
            // same envoy with different extensions.
            if (_envoyVirtualUris.TryGetValue(trimmedRequestUri, out PanelTypeAndEnvoy panelTypeAndEnvoy))
            {
                // A null response, such as a run panel with remote panels disabled, leaves the
                // content empty but the request still counts as found.
                CreateVIResponse(@extension, panelTypeAndEnvoy, contentResponse)?.Response();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles resource requests for /ni-webvi-resource-v0/..../file.ext where the file should
        /// be one of the deployed static resources, optionally preceded by path segments.
        /// </summary>
        /// <param name="requestUri">The URI for the current request.</param>
        /// <param name="contentResponse">The response to populate and return.</param>
        /// <returns>Whether or not this request can be handled by this method</returns>
        private bool HandleDeployedStaticResourceRequest(Uri requestUri, ContentProviderResponse contentResponse)
        {
            // Matches the folder anywhere in the path, so any prefix before it is ignored.
            var index = requestUri.AbsolutePath.IndexOf("/ni-webvi-resource-v0/");
            // The tail must be non-empty; a path that ends in the folder name itself is rejected.
            var directoryNameEndsAt = index + "/ni-webvi-resource-v0/".Length;
            if (index >= 0 && directoryNameEndsAt < requestUri.AbsolutePath.Length /* strictly - ends with the directory name. don't accept it. */)
            {
                var resourceUriPath = requestUri.AbsolutePath.Substring(directoryNameEndsAt);
                BinaryFileResponse(contentResponse, resourceUriPath, VIWebServerUrlHelpers.StaticResourceDirectory);
                // Claims the request even when the file is missing; BinaryFileResponse then clears
                // ContentFound.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Handles requests to project resources. For example, URL's beginning with /HtmlVI/Edit/{envoy} or /HtmlVI/Run/{envoy} that don't map to
        /// any Envoy are checked for whether the next part of the URI resolves to a project file.
        /// 
        /// This enables paths to LabVIEW files and any supported non LabVIEW files (like .js) to be served.
        /// </summary>
        /// <param name="requestUri">The URI for the current request.</param>
        /// <param name="contentResponse">The response to populate and return.</param>
        /// <returns>Whether or not this request can be handled by this method</returns>
        private bool HandleProjectResourceRequest(Uri requestUri, ContentProviderResponse contentResponse)
        {
            // Only project files under Edit/ or Run/ are served; registered envoys were already
            // handled earlier.
            Uri preambleUri = default(Uri);
            if (requestUri.AbsoluteUri.StartsWith(_editPanelVirtualBaseUri.AbsoluteUri))
            {
                preambleUri = _editPanelVirtualBaseUri;
            }
            else if (requestUri.AbsoluteUri.StartsWith(_runPanelVirtualBaseUri.AbsoluteUri))
            {
                preambleUri = _runPanelVirtualBaseUri;
            }

            if (preambleUri == null)
            {
                return false;
            }

            // The remaining path is still escaped; it is split into segments to form a qualified
            // name.
            string projectResourceUriPath = requestUri.AbsoluteUri.Substring(preambleUri.AbsoluteUri.Length);
            var envoyQualifiedName = new QualifiedName(WebServerUrlUtilities.GetStringSegmentsFromUriPath(projectResourceUriPath));
            // Depends on a registered envoy; _project is null otherwise and this line would throw.
            Envoy envoy = _project.Resolve(envoyQualifiedName).FirstOrDefault();
            if (envoy != null
                && envoy.IsExternalFile())
            {
                var filePath = envoy.GetFilePath();
                if (!string.IsNullOrEmpty(filePath))
                {
                    BinaryFileResponse(contentResponse, filePath);
                    return true;
                }
            }

            // Unescaped only for the log message.
            string resourcePath = System.Uri.UnescapeDataString(projectResourceUriPath);
            DebugHostSupport.LogMessage(new DebugMessage(null, DebugMessageSeverity.Error, $"Can't find resource {resourcePath}"));
            contentResponse.ContentFound = false;
            // Returns true on a miss so later handlers never see an Edit or Run path.
            return true;
        }


        /// <summary>
        /// Handles requests that refer to built .NET components.
        /// </summary>
        /// <param name="requestUri">The URI for the current request.</param>
        /// <param name="contentResponse">The response to populate and return.</param>
        /// <returns>Whether or not this request can be handled by this method</returns>
        private bool HandleBuiltComponentResourceRequest(Uri requestUri, ContentProviderResponse contentResponse)
        {
            // Last in the chain, so only Build/ paths that no earlier handler took reach here.
            if (!requestUri.AbsoluteUri.StartsWith(_builtComponentVirtualBaseUri.AbsoluteUri))
            {
                return false;
            }

            string builtComponentUriPath = requestUri.AbsoluteUri.Substring(_builtComponentVirtualBaseUri.AbsoluteUri.Length);
            var componentName = VIWebServerUrlHelpers.GetQualifiedComponentNameFromRelativeUriPath(builtComponentUriPath);
            // Every failure below still returns true, so a Build request is never passed to
            // another handler.
            if (componentName.IsEmpty)
            {
                InternalErrorMessageResponse(FormattableString.Invariant($"Error - couldn't parse component name from url segment: {builtComponentUriPath}"), contentResponse);
                return true;
            }

            Envoy component = _project.Resolve(componentName).FirstOrDefault();
            if (component == null)
            {
                // The missing component's name is passed as the format argument.
                UserVisibleErrorMessageResponse(string.Format(CultureInfo.CurrentCulture,
                                                          LocalizedStrings.VIHttpContentProvider_MissingComponent, componentName), contentResponse);
                return true;
            }

            string buildOutputFolderPath = VIWebServerUrlHelpers.GetComponentOutputDirectory(component);
            if (string.IsNullOrEmpty(buildOutputFolderPath))
            {
                InternalErrorMessageResponse(FormattableString.Invariant($"Error - Couldn't get build output directory from component: {componentName}"), contentResponse);
                return true;
            }

            // The component's own path is stripped, and the rest is looked up inside its output
            // folder.
            string resourcePath = GetResourcePathFromBuiltComponentResourceRequest(requestUri, componentName);
            BinaryFileResponse(contentResponse, resourcePath, buildOutputFolderPath);
            return true;
        }

        /// <summary>
        /// Gets a path to the file requested from within a built component directory.
        /// </summary>
        private string GetResourcePathFromBuiltComponentResourceRequest(Uri requestUri, QualifiedName componentName)
        {
            // Must produce the same escaped form as the request, or the substring length will be
            // wrong.
            var componentPath = WebServerUrlUtilities.RelativeUriPathFromQualifiedName(componentName, false) + "/";
            var componentResourceBaseUri = new Uri(_builtComponentVirtualBaseUri, componentPath);

            // Assumes the request starts with this base, e.g. .../Build/Lib/app.js gives "app.js".
            return requestUri.AbsoluteUri.Substring(componentResourceBaseUri.AbsoluteUri.Length);
        }

        /// <summary>
        /// Provides a content response for a case that should not happen as part of a product scenario.
        /// </summary>
        /// <param name="message">Useful debugging information.</param>
        /// <param name="response">The response object to populate - sets content type to text/plain.</param>
        /// <remarks>
        /// Must only be called for cases that should not happen in a product scenario.
        /// </remarks>
        public static void InternalErrorMessageResponse(string message, ContentProviderResponse response)
        {
            // Overrides the MIME type guessed from the extension, so the error text is shown as
            // text.
            response.MimeType = "text/plain";
            response.SetContent(Encoding.UTF8.GetBytes(message));

            // Report error!! This is a bug in the webservice -- Different clients will likely have different ways of communicating
            // internal errors, hence the use of a function to handle that.
            Log.ReportErrorInternal(
                1362390112u,
                "HtmlVIHttpContentProvider error: {0}",
                message);
        }

        /// <summary>
        /// Same as the internal-error response, but it sends nothing to the error log.
        /// </summary>
        internal static void UserVisibleErrorMessageResponse(string message, ContentProviderResponse response)
        {
            response.MimeType = "text/plain";
            response.SetContent(Encoding.UTF8.GetBytes(message));
        }

        /// <summary>
        /// Leaves the MIME type the caller already set.
        /// </summary>
        private static void StringResponse(ContentProviderResponse response, string s)
        {
            response.SetContent(Encoding.UTF8.GetBytes(s));
        }

        internal static void BinaryFileResponse(ContentProviderResponse response, string resourceUriPath, string directory)
        {
            // Unescaped segments are joined as a file path, so the request's folders become local
            // folders.
            var subpath = LongPath.Combine(WebServerUrlUtilities.GetStringSegmentsFromUriPath(resourceUriPath).ToArray());
            var filePath = LongPath.Combine(directory, subpath);
            BinaryFileResponse(response, filePath);
        }

        private static void BinaryFileResponse(ContentProviderResponse response, string fullFilePath)
        {
            // A missing file clears ContentFound only; the MIME type stays, but no content is set.
            if (LongPathFile.Exists(fullFilePath))
            {
                response.SetContent(LongPathFile.ReadAllBytes(fullFilePath));
            }
            else
            {
                response.ContentFound = false;
            }
        }

        private VIResponse CreateVIResponse(string @extension, PanelTypeAndEnvoy panelTypeAndEnvoy, ContentProviderResponse contentResponse)
        {
            // A registered response provider takes precedence over the defaults for both panel
            // types.
            var viResponseProvider = panelTypeAndEnvoy.Envoy.QueryService<IVIResponseProvider>().FirstOrDefault();
            if (viResponseProvider != null)
            {
                return viResponseProvider.CreateVIResponse(@extension, panelTypeAndEnvoy, contentResponse);
            }

            // Any other panel type reaches the exception below.
            switch (panelTypeAndEnvoy.PanelType)
            {
                case RequestPanelType.Edit:
                    return new DefaultEditVIResponse(@extension, panelTypeAndEnvoy, contentResponse);

                case RequestPanelType.Run:
                    // When remote panels are turned off, run panels return null and the response
                    // gets no content.
                    if (Restricted.FeatureToggles.VIFeatureToggles.AreRemotePanelsEnabled)
                    {
                        // The web socket server is only actually used in deployment scenarios and deployment-specific test scenarios,
                        // which run in separate process and want to open a web socket that the other can connect to.
                        // In either scenario, there is no one actually connected to the panel at that point in time,
                        // so opening the web socket server initially here has no meaningful impact.
                        StartWebSocketServer();

                        return new DefaultRunVIResponse(@extension, panelTypeAndEnvoy, contentResponse);
                    }

                    // The caller copes with null by using ?. when it calls Response().
                    return null;
            }
            throw new ArgumentException("Unexpected panel type");
        }

        #region Static Uri methods

        /// <summary>
        /// Returns a version of the given absolute path that has the extension trimmed off.
        /// </summary>
        private static string TrimExtension(string s)
        {
            // Both checks use the same extension, so a trailing ".via.txt" is removed whole, e.g.
            // "Foo.vi.via.txt" becomes "Foo.vi".
            var extension = GetExtension(s);
            if (s.EndsWith(extension, StringComparison.InvariantCultureIgnoreCase))
            {
                return s.Substring(0, s.Length - extension.Length);
            }
            return s;
        }

        /// <summary>
        /// Gets the file extension used in a relative uri.
        /// </summary>
        /// <param name="path">The absolute path to get the extension from</param>
        /// <returns>The extension, if any.  Otherwise empty.</returns>
        private static string GetExtension(string path)
        {
            // Support the non-HTML webvi files (.via.txt)
            if (path.EndsWith(ViaCodeFileExtension))
            {
                // A plain extension lookup would return only ".txt" here.
                return ViaCodeFileExtension;
            }
            return LongPath.GetExtension(path);
        }

        internal static Uri TrimQueryString(Uri uri)
        {
            var uriBuilder = new UriBuilder(uri);
            // Clears the query but keeps any fragment.
            uriBuilder.Query = null;
            return uriBuilder.Uri;
        }
        #endregion // Static Uri methods
        /// <summary>
        /// Begin listening for clients over a WebSocket. This should only be called
        /// if we're actually trying to listen for a client. Calling it directly (without intent)
        /// may cause an unnecessary websocket client connection exception.
        /// </summary>
        private void StartWebSocketServer()
        {
            // Called on every run-panel request that has remote panels enabled.
            var applicationWebServer = Host.GetSharedExportedValue<ApplicationWebServer>();
            // The remote panel sockets' handlers open the VIs of this provider's project.
            applicationWebServer.Project = _project;
            applicationWebServer.StartWebSocketServer();
        }
    }
}
