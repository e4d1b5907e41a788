using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.WebServer;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Base class for response providers that generate the panel source HTML / JS / XAML for a given envoy.
    /// </summary>
    public abstract class PanelResponseProvider : IEnvoyResponseProvider
    {
        /// <summary>
        /// Constructs a new Html editing or runtime page response provider.
        /// </summary>
        /// <param name="contentProvider">The content provider for generating the response.</param>
        /// <param name="envoy">The envoy of the panel.</param>
        /// <param name="panelType">Editing or runtime.</param>
        /// <param name="supportedExtension">The extension suffix supported for the provider.</param>
        protected PanelResponseProvider(EnvoyHttpContentProvider contentProvider,
            Envoy envoy,
            RequestPanelType panelType,
            string supportedExtension)
        {
            // These values are fixed at construction, so RequestUri depends only on the envoy's
            // current name.
            Envoy = envoy;
            PanelType = panelType;
            ContentProvider = contentProvider;
            SupportedExtension = supportedExtension;
        }

        /// <summary>
        /// Gets the envoy being used for the drawing.
        /// </summary>
        protected Envoy Envoy { get; }

        /// <summary>
        /// Gets the panel type to use for building the provider.
        /// </summary>
        protected RequestPanelType PanelType { get; }

        /// <summary>
        /// Gets the content provider being used to drive syntax content.
        /// </summary>
        protected EnvoyHttpContentProvider ContentProvider { get; }

        /// <summary>
        /// Gets the relative source request Uri for the panel going to edit or run mode.
        /// </summary>
        public virtual Uri RequestUri
        {
            get
            {
                // The envoy's qualified name becomes a relative path. Its existing extension is
                // trimmed and replaced by SupportedExtension, so one envoy can be served under
                // several extensions.
                var relativeEnvoyPath = EnvoyHttpContentProvider.TrimExtension(WebServerUrlUtilities.RelativeUriPathFromQualifiedName(GetEnvoyNameForRequestUri(),
                                                false)) + SupportedExtension;

                // Any panel type other than Edit falls through to the run-panel base URI.
                if (PanelType == RequestPanelType.Edit)
                    return new Uri(ContentProvider.EditPanelVirtualBaseUri, relativeEnvoyPath);
                else
                    return new Uri(ContentProvider.RunPanelVirtualBaseUri, relativeEnvoyPath);
            }
        }

        /// <summary>
        /// Gets the extension suffix supported for this provider
        /// </summary>
        public string SupportedExtension { get; }

        /// <summary>
        /// Creates an Html source code <see cref="EnvoyResponse"/> from the given <see cref="ContentProviderResponse"/>.
        /// </summary>
        /// <param name="extension">The file extension of the original request, for dynamically generated content, such as Xaml.</param>
        /// <param name="contentResponse">The content provider response.</param>
        public abstract EnvoyResponse CreateResponse(string extension, ContentProviderResponse contentResponse);

        /// <summary>
        /// Gets the fully qualified panel content name based on the envoy type and alias names.
        /// </summary>
        protected virtual QualifiedName GetEnvoyNameForRequestUri()
        {
            // Overriding this changes the path segment of RequestUri without changing the base URI
            // choice.
            return Envoy.MakeAbsoluteQualifiedName();
        }
    }
}
