/*
 * Serve a VI's HTML front panel for edit or run web requests. DefaultVIResponse dispatches on the
 * request extension: ".html" calls the subclass's PanelHtml, and anything else marks the content
 * as not found. The edit subclass generates the edit panel directly. The run subclass blocks on
 * asynchronous run-panel generation. Both pass the target kind of the envoy's first inherited
 * compiler service, or an empty string when the envoy has none.
 */
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.WebServer;

namespace NationalInstruments.VI.WebServer
{
   internal abstract class DefaultVIResponse : VIResponse
   {
      protected DefaultVIResponse(
         string extension,
         PanelTypeAndEnvoy panelTypeAndEnvoy,
         ContentProviderResponse contentResponse) : base(extension, panelTypeAndEnvoy, contentResponse)
      {
      }

      public override void Response()
      {
         switch (Extension)
         {
            // The match is exact and case-sensitive, so ".HTML" falls to the not-found branch.
            case ".html":
               PanelHtml();
               break;
            default:
               ContentResponse.ContentFound = false;
               break;
         }
      }

      protected abstract void PanelHtml();
   }

   internal class DefaultEditVIResponse : DefaultVIResponse
   {
      public DefaultEditVIResponse(
         string extension,
         PanelTypeAndEnvoy panelTypeAndEnvoy,
         ContentProviderResponse contentResponse) : base(extension, panelTypeAndEnvoy, contentResponse)
      {
      }

      protected override void PanelHtml()
      {
         var envoy = PanelTypeAndEnvoy.Envoy;
         // The cast requires the envoy's definition to be a VirtualInstrument; any other
         // definition throws InvalidCastException.
         var html = ((VirtualInstrument) envoy
            .ReferenceDefinition)
            .FrontPanel
            .GenerateHtmlEditPanel(GetEnvoyCompilerKind(envoy));
         StringResponse(html);
      }

      private static string GetEnvoyCompilerKind(Envoy envoy)
      {
         // Only the first inherited compiler service is consulted.
         var envoyTargetCompilerServices = envoy.QueryInheritedService<ITargetCompilerServices>().FirstOrDefault();
         if (envoyTargetCompilerServices != null)
         {
            return envoyTargetCompilerServices.Compiler.TargetKind;
         }

         return string.Empty;
      }
   }

   internal class DefaultRunVIResponse : DefaultVIResponse
   {
      public DefaultRunVIResponse(
         string extension,
         PanelTypeAndEnvoy panelTypeAndEnvoy,
         ContentProviderResponse contentResponse) : base(extension, panelTypeAndEnvoy, contentResponse)
      {
      }

      protected override void PanelHtml()
      {
         var envoy = PanelTypeAndEnvoy.Envoy;
         var html = ((VirtualInstrument) envoy
            .ReferenceDefinition)
            .FrontPanel
            .GenerateHtmlRunPanelAsync(GetEnvoyCompilerKind(envoy)).SynchronouslyWait();
         StringResponse(html);
      }

      private static string GetEnvoyCompilerKind(Envoy envoy)
      {
         var envoyTargetCompilerServices = envoy.QueryInheritedService<ITargetCompilerServices>().FirstOrDefault();
         if (envoyTargetCompilerServices != null)
         {
            return envoyTargetCompilerServices.Compiler.TargetKind;
         }

         return string.Empty;
      }
   }
}
