using System;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.VI.WebServer;
using NationalInstruments.WebServer;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.HtmlVI.Server
{
	/// <summary>
	/// Static helper class for building web vi url.
	/// </summary>
	public static class HtmlVIWebServerUrlHelpers
	{
		/// <summary>
		/// Forms a build web vi url given a component configuration, an html file name and an envoy.
		/// </summary>
		/// <param name="componentConfiguration">The component configuration of the component that generated the wrvi package from a build</param>
		/// <param name="htmlFileName">wrvi file name</param>
		/// <param name="viEnvoy">VI envoy used to generate the VI Html file</param>
		/// <returns>Build wrvi uri</returns>
		public static Uri FormBuiltWebVIUrl(ComponentConfiguration componentConfiguration, Envoy viEnvoy, string htmlFileName)
		{
			// We use the server created for this environment, to figure out the machine name for this request.
			var applicationServer = viEnvoy.Host.GetSharedExportedValue<ApplicationWebServer>();
			var componentPath = WebServerUrlUtilities.RelativeUriPathFromQualifiedName(componentConfiguration.Definition.AbsoluteName, false);
			// The HTML file's location comes from the configuration's qualified name for this
			// envoy and file. It is then turned into a relative URI path that is not encoded.
			string viHtmlFileRelativePath = WebServerUrlUtilities.RelativeUriPathFromQualifiedName(VIWebServerUrlHelpers.GetQualifiedHtmlFileName(componentConfiguration, viEnvoy, htmlFileName), false);
			// The definition's AbsoluteName is passed on, and the other overload converts it to a
			// path again.
			return FormBuiltWebVIUrl(applicationServer.Url, componentConfiguration.Definition.AbsoluteName, viHtmlFileRelativePath);
		}

		/// <summary>
		/// Forms a build web vi url given a app server base address, a definition name and an html file name.
		/// </summary>
		/// <param name="appWebServerBaseAddress">The application server base address</param>
		/// <param name="componentName">The definition name of the component that generated the wrvi package from a build</param>
		/// <param name="viHtmlFileRelativePath">The path of the component file such as a <see cref="Envoy.AbsoluteName"/></param>
		/// <returns>Build wrvi uri</returns>
		public static Uri FormBuiltWebVIUrl(string appWebServerBaseAddress, QualifiedName componentName, string viHtmlFileRelativePath)
		{
			// Build the content response from the context of application server and the current request.
			// Note: Do not URL encode the VI rel path, since it may contain QNs with reserved chars that need to stay intact.
			var componentPath = WebServerUrlUtilities.RelativeUriPathFromQualifiedName(componentName, false);
			// The parts are joined with "/" with no trimming or encoding. The result is base +
			// "/HtmlVI/Build/" + componentPath + "/" + file path, so a base ending in "/" yields
			// "//". If the result is not an absolute URI, new Uri throws UriFormatException.
			return new Uri(string.Join("/", new string[] { appWebServerBaseAddress, "HtmlVI", "Build", componentPath, viHtmlFileRelativePath }));
		}
	}
}
