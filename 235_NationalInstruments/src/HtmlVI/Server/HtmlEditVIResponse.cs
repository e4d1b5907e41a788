using Microsoft.Win32;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Common;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.WebServer;
using System;
using System.Linq;

namespace NationalInstruments.HtmlVI.Server
{
	/// <summary>
	/// Create a response and provides the HtmlEdit panel's HTML content based on the envoy and corresponding properties.
	/// </summary>
	internal class HtmlEditVIResponse : HtmlVIResponse
	{
		/// <summary>
		/// <see cref="HtmlVIResponse.HtmlVIResponse(Envoy, RequestPanelType, string, ContentProviderResponse)" />
		/// </summary>
		public HtmlEditVIResponse(Envoy envoy, RequestPanelType panelType, string extension, ContentProviderResponse contentResponse)
			: base(envoy, panelType, extension, contentResponse)
		{
		}

		/// <summary>
		/// Performs the operations to generate the Html response.
		/// </summary>
		protected override void PanelHtml()
		{
			// The envoy's definition must be a VirtualInstrument. Otherwise the cast yields null
			// and reading FrontPanel throws NullReferenceException.
			var virtualInstrument = Envoy.ReferenceDefinition as VirtualInstrument;
			var frontPanel = virtualInstrument.FrontPanel;
			string compilerKind = GetEnvoyCompilerKind(Envoy);
			string htmlPanel = frontPanel.GenerateHtmlEditPanel(compilerKind);
			base.StringResponse(htmlPanel);
		}

		/// <summary>
		/// Generate the via file. UNSUPPORTED FOR THE HTML EDIT PANEL
		/// </summary>
		protected override void ViaCode()
		{
			// The edit panel has no via code, so a ".via.txt" request for it is reported as not
			// found.
			ContentResponse.ContentFound = false;
		}

		static private string GetEnvoyCompilerKind(Envoy envoy)
		{
			// Without target compiler services, an empty compiler kind is handed to the panel
			// generator and the request does not fail.
			var targetCompilerServices = envoy.QueryInheritedService<ITargetCompilerServices>().FirstOrDefault();
			if (targetCompilerServices != null)
			{
				return targetCompilerServices.Compiler.TargetKind;
			}
			else
			{
				return String.Empty;
			}
		}
	}
}
