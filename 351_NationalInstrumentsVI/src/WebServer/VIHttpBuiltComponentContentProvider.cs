/*
 * Serves files from a component's build output folder for requests under "HtmlVI/Build/". Each
 * request is resolved against a fixed virtual base URI, stripped of its query string and given a
 * MIME type from its extension. Its path is then split into a component name ending in a ".gcomp"
 * segment and a remaining resource path. The component is resolved in the project captured by
 * Initialize, its output directory is found, loading the component if needed, and the resource
 * path is served as a file from that directory. Initialize must run before any request, because
 * requests use the stored project.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.VI.Common;
using NationalInstruments.WebServer;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.WebServer
{
    [Export(typeof(IApplicationWebServerContentProvider))]
    [Export(typeof(VIHttpBuiltComponentContentProvider))]
    [ContentProviderName("HtmlVI/Build")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VIHttpBuiltComponentContentProvider : IApplicationWebServerContentProvider
    {
        public const string ResourceRequestName = "HtmlVI";
        public const string BuiltComponentPath = "Build";

        private Uri _builtComponentVirtualBaseUri;
        private static readonly Uri VirtualBaseUri = new Uri("http://htmlvi/");

        public VIHttpBuiltComponentContentProvider()
        {
            var requestPrefix = ResourceRequestName + "/";
            _builtComponentVirtualBaseUri = new Uri(VirtualBaseUri, requestPrefix + BuiltComponentPath + "/");
        }

        private Project _project;

        public void Initialize(Envoy webVIEnvoy)
        {
            // Only the first envoy's project is kept, and later calls with other envoys leave it
            // unchanged.
            if (_project == null)
            {
                _project = webVIEnvoy.Project;
            }
        }

        /// <summary>
        /// Request e.g. HtmlVI/A/B/MyLib.gcomp/build-spec/built-component.js
        /// </summary>
        public Task<ContentProviderResponse> GetContentAsync(string request)
        {
            var requestUri = new Uri(VirtualBaseUri, request);
            var contentResponse = ProcessRequest(requestUri);

            return Task.FromResult(contentResponse);
        }

        public async Task<ContentProviderResponse> GetContentAsync(string request, long startOffset, long endOffset)
        {
            ContentProviderResponse response = await GetContentAsync(request);
            // The offsets are ignored, so the whole file is returned and the response says that
            // range requests are not accepted.
            response.AcceptsRangeRequests = false;
            return response;
        }

        private ContentProviderResponse ProcessRequest(Uri requestUri)
        {
            var contentResponse = new ContentProviderResponse();

            requestUri = VIHttpContentProvider.TrimQueryString(requestUri);

            string extension = EnvoyHttpContentProvider.GetExtension(requestUri.AbsolutePath);
            // ContentFound starts true and is cleared only when the handler declines the URI.
            // Error responses written by the handler keep it true.
            contentResponse.ContentFound = true;
            contentResponse.MimeType = MimeAssistant.GetMimeType(extension);
            if (!TryHandleRequest(requestUri, contentResponse))
            {
                contentResponse.ContentFound = false;
            }

            return contentResponse;
        }

        private bool TryHandleRequest(Uri requestUri, ContentProviderResponse contentResponse)
        {
            return HandleBuiltComponentResourceRequest(requestUri, contentResponse);
        }

        /// <remarks>
        /// Sample request uri:
        /// "NationalInstruments.VI/HtmlVI/Build/SampleProject.gcomp/CounterWithFeedback.gcomp/build-spec/built-component.js"
        /// </remarks>
        private bool HandleBuiltComponentResourceRequest(Uri requestUri, ContentProviderResponse contentResponse)
        {
            // See if it's the correct htmlvi/build uri.
            if (!requestUri.AbsoluteUri.StartsWith(_builtComponentVirtualBaseUri.AbsoluteUri))
            {
                // A URI outside the build base is the only case reported as not found. Every later
                // branch returns true, even for errors, because a message has been written into
                // the response.
                return false;
            }

            // Trim base path so we're left with "SampleProject.gcomp/CounterWithFeedback.gcomp/build-spec/built-component.js"
            string relativeUriPathWithoutHtmlVi = requestUri.AbsoluteUri.Substring(_builtComponentVirtualBaseUri.AbsoluteUri.Length);

            // Isolate "SampleProject.gcomp/CounterWithFeedback.gcomp"
            QualifiedName componentName = VIWebServerUrlHelpers.GetQualifiedComponentNameFromRelativeUriPath(relativeUriPathWithoutHtmlVi);
            // The name is empty when no segment ends in ".gcomp", as with
            // "build-spec/built-component.js".
            if (componentName.IsEmpty)
            {
                VIHttpContentProvider.InternalErrorMessageResponse("Error - couldn't parse component name from url segment: {0}".FormatInvariant(relativeUriPathWithoutHtmlVi), contentResponse);

                return true;
            }

            // If the name resolves to several envoys, only the first is used.
            Envoy resolvedComponentEnvoy = _project.Resolve(componentName).FirstOrDefault();
            if (resolvedComponentEnvoy == null)
            {
                VIHttpContentProvider.UserVisibleErrorMessageResponse(string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.VIHttpContentProvider_MissingComponent, componentName), contentResponse);

                return true;
            }

            string outputDirectory = VIWebServerUrlHelpers.GetComponentOutputDirectory(resolvedComponentEnvoy);
            // The directory is null or empty when, among other cases, the on-demand load of an
            // unloaded component does not finish synchronously.
            if (string.IsNullOrEmpty(outputDirectory))
            {
                VIHttpContentProvider.InternalErrorMessageResponse("Error - Couldn't get build output directory from component: {0}".FormatInvariant(componentName), contentResponse);

                return true;
            }

            // Isolate "build-spec/built-component.js"
            string resourceRelativeUriPath = GetResourcePathFromBuiltComponentResourceRequest(requestUri, componentName);

            // Now combine it to get the full filepath "MyLibrary/build-spec/built-component.js"
            VIHttpContentProvider.BinaryFileResponse(contentResponse, resourceRelativeUriPath, outputDirectory);
            return true;
        }

        private string GetResourcePathFromBuiltComponentResourceRequest(Uri requestUri, QualifiedName componentName)
        {
            // For the sample request, this gives "SampleProject.gcomp/CounterWithFeedback.gcomp/".
            // Combined with the build base, it becomes the prefix that is cut off to leave
            // "build-spec/built-component.js".
            string relativeSubfolderPath = WebServerUrlUtilities.RelativeUriPathFromQualifiedName(componentName, skipLast: false) + "/";
            Uri relativeComponentUri = new Uri(_builtComponentVirtualBaseUri, relativeSubfolderPath);
            return requestUri.AbsoluteUri.Substring(relativeComponentUri.AbsoluteUri.Length);
        }
    }
}
