using System;
using System.Collections.Generic;
using System.Text;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides support for serving resources of Local Web Apps through an internal protocol 
    /// </summary>
    public static class EmbeddedAppContentSource
    {
        /// <summary>
        /// The Uri scheme under which embedded app resources are served.
        /// </summary>
        internal static string EmbeddedSchemeName = "embeddedapp";

        private static Uri BuildResourceUri(string path, string resourceSegment)
        {
            // The segment becomes the URI host, so it must not contain slashes or it would change
            // the parsed path.
            return new Uri($"{EmbeddedSchemeName}://{resourceSegment}/{path}");
        }

        internal static IEnumerable<ResourceLocation> RegisteredResourceLocations => _registeredResourceLocations;
        /// <summary>
        /// Locations are tried in order of registration and never removed; duplicate segments are
        /// kept, and the first that holds the file wins.
        /// </summary>
        private static readonly List<ResourceLocation> _registeredResourceLocations = new List<ResourceLocation>();

        /// <summary>
        /// Register a new resource location with the EmbeddedAppContentSource class. These can then be referenced via <see cref="EmbeddedSchemeName"/> resources so that file contents
        /// can be returned via a virtual URI. This must be called before Browser initialization to successfully register the scheme handler.
        /// </summary>
        /// <remarks>
        /// The expected use is to have segment name be locale-agnostic and without any path separator characters. This enables support for applications which need to support other
        /// locales without having to break our internal scheme convention. In addition, the resourceSegmentName will also support Resource Assemblies. Only Resource Assemblies that have had this api called will
        /// be registered
        /// </remarks>
        /// <param name="resourceSegmentName">A resource name with noslashes at both ends that uniquely identifies an app. Typically this resource segment contains the application name as a prefix.</param>
        /// <param name="resourcePath">A full path to the resource root. It's expected that a specified file will be expected as [path]/[resourceSegmentName]/resourcePath</param>
        public static void RegisterContentLocation(string resourceSegmentName, string resourcePath)
        {
            // Not synchronized; registration is expected to happen before the browser starts
            // serving requests.
            _registeredResourceLocations.Add(new ResourceLocation(resourceSegmentName, resourcePath));
        }

        /// <summary>
        /// Register a new content for a resource.
        /// </summary>
        /// <param name="dynamicContent">Some content to serve under a dynamic url</param>
        /// <param name="resourceSegmentName">The resource segment the dynamic url is placed under</param>
        /// <param name="extension">The file extension appended to the dynamic url</param>
        /// <param name="oneTimeUse">Whether the content is meant to be used only once</param>
        /// <returns>A uri serving the data sint the scheme registered with embeddedapp.</returns>
        public static Uri RegisterDynamicContent(string dynamicContent, string resourceSegmentName, string extension, bool oneTimeUse)
        {
            // The GUID in "N" format is 32 hex digits with no dashes, so each call gets a fresh
            // URI under the given segment.
            var dynamicUri = BuildResourceUri(Guid.NewGuid().ToString("N", System.Globalization.CultureInfo.InvariantCulture) + extension, resourceSegmentName);
            // Keyed by the normalized Uri string, which is the form that must be passed back to
            // look up or remove it.
            _dynamicContent.Add(dynamicUri.ToString(), new DynamicContent(dynamicContent, oneTimeUse));
            return dynamicUri;
        }

        /// <summary>
        /// Remove dynamic content registered to the embedded resource scheme handler.
        /// </summary>
        /// <param name="dynamicContentUri">The Uri of the dynamic content to remove. This value is returned when the dynamic content is registered.s</param>
        /// <returns>True if the dynamic content was located, false if the uri was not found.</returns>
        public static bool UnregisterDynamicContent(Uri dynamicContentUri)
        {
            // Content marked OneTimeUse is also dropped by its first lookup.
            return _dynamicContent.Remove(dynamicContentUri.ToString());
        }

        private static readonly Dictionary<string, DynamicContent> _dynamicContent =
            new Dictionary<string, DynamicContent>();

        private struct DynamicContent
        {
            public DynamicContent(string content, bool oneTimeUse)
            {
                Content = content;
                OneTimeUse = oneTimeUse;
            }

            public string Content { get; }
            public bool OneTimeUse { get; }
        }

        /// <summary>
        /// Matched by exact URL string and served as UTF-8; returns null when the URL is not
        /// registered.
        /// </summary>
        internal static byte[] FindDynamicContent(string resourceUri) => _dynamicContent.TryGetValue(resourceUri, out var content)
            && (!content.OneTimeUse || _dynamicContent.Remove(resourceUri))
            ? Encoding.UTF8.GetBytes(content.Content)
            : null;

        internal struct ResourceLocation
        {
            public ResourceLocation(string segmentName, string resourcePath)
            {
                SegmentName = segmentName;
                ResourcePath = resourcePath;
            }

            public string SegmentName { get; }
            public string ResourcePath { get; }
        }
    }
}
