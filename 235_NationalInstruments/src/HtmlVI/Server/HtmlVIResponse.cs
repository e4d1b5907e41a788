using System.Text;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI;
using NationalInstruments.WebServer;

namespace NationalInstruments.HtmlVI.Server
{
	/// <summary>
	/// Html base response class used to generate and cache HTML.
	/// </summary>
	internal abstract class HtmlVIResponse : EnvoyResponse
	{
		/// <summary>
		/// Abstract method to be implemented by child classes to generate html.
		/// </summary>
		protected abstract void PanelHtml();

		/// <summary>
		/// Abstract method to be implemented by child classes to generate via file.
		/// </summary>
		protected abstract void ViaCode();

		/// <summary>
		/// Constructor for HtmlVIResponse.
		/// </summary>
		/// <param name="envoy"></param>
		/// <param name="panelType"></param>
		/// <param name="extension"></param>
		/// <param name="contentResponse"></param>
		protected HtmlVIResponse(Envoy envoy, RequestPanelType panelType, string extension, ContentProviderResponse contentResponse)
			: base(extension, contentResponse)
		{
			Envoy = envoy;
		}

		/// <summary>
		/// Property to get the envoy held in the base response.
		/// </summary>
		protected Envoy Envoy { get; }

		/// <summary>
		/// Sets the given string as UTF-8 content of the response; the MIME type set from the request's extension stays.
		/// </summary>
		protected void StringResponse(string response)
		{
			ContentResponse.SetContent(Encoding.UTF8.GetBytes(response));
		}

		/// <summary>
		/// Generates the content response based on the requested extension.
		/// </summary>
		public override void Response()
		{
			// The match is exact and case-sensitive, including the leading dot, so ".HTML" or
			// ".htm" is not found. ".via.txt" must stay equal to
			// ViaFileNameGenerator.ViaCodeFileExtension.
			switch (Extension)
			{
				case ".html":
					PanelHtml();
					break;

				case ".via.txt":
					this.ViaCode();
					break;

				// Necessary in case the extension from the request doesn't match any of the case statements above
				default:
					ContentResponse.ContentFound = false;
					break;
			}
		}
	}
}
