using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Common;
using NationalInstruments.VI.WebServer;
using NationalInstruments.WebServer;
using RequestPanelType = NationalInstruments.WebServer.RequestPanelType;

namespace NationalInstruments.HtmlVI.Server
{
	/// <summary>
	/// Provides the Html Edit and Html Run HTML/JS content for the server.
	/// </summary>
	public class HtmlVIResponseProvider : VIResponseProvider
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="HtmlVIResponseProvider"/> class.
		/// </summary>
		/// <param name="contentProvider">An EnvoyHttpContentProvider.</param>
		/// <param name="envoy">An Envoy.</param>
		/// <param name="panelType">A RequestPanelType.</param>
		public HtmlVIResponseProvider(EnvoyHttpContentProvider contentProvider, Envoy envoy, RequestPanelType panelType)
			: base(contentProvider, envoy, panelType, ".html") { }

		/// <summary>
		/// Create response method that generates the relevant response based on the panel type.
		/// </summary>
		/// <param name="extension">A wrvi file extension.</param>
		/// <param name="contentResponse">Content provider response.</param>
		/// <returns>A EnvoyResponse object wiht generated HTML.</returns>
		public override EnvoyResponse CreateResponse(string extension, ContentProviderResponse contentResponse)
		{
			// The panel type is fixed when the provider is built, and it picks the response class.
			// Any other RequestPanelType value throws ArgumentException, so a new value needs its
			// own case here.
			switch (PanelType)
			{
				case RequestPanelType.Edit:
					return new HtmlEditVIResponse(Envoy, PanelType, extension, contentResponse);

				case RequestPanelType.Run:
					return new HtmlRunVIResponse(Envoy, PanelType, extension, contentResponse);

				default:
					throw new ArgumentException("Unexpected panel type");
			}
		}
	}
}
