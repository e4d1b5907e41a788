/*
 * Produces the run-mode HTML panel for a VI envoy. GeneratePanelHtmlAsync casts the envoy's
 * reference definition to VirtualInstrument and returns the front panel's asynchronous run panel
 * task. The target kind it passes comes from the first ITargetCompilerServices the envoy inherits,
 * or is an empty string when there is none.
 */
using NationalInstruments.Core;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.WebServer;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Compiler;
using NationalInstruments.VI.SourceModel;
using System.Linq;
using System;

namespace NationalInstruments.WebServer
{
    class RunVIResponse : DefaultPanelResponse
    {
        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        Envoy _envoy;

        public RunVIResponse(Envoy envoy, string extension, ContentProviderResponse contentResponse) : base(extension, contentResponse)
        {
            _envoy = envoy;
        }

        override protected System.Threading.Tasks.Task<string> GeneratePanelHtmlAsync()
        {
            // Cast the envoy's Model Definition to a VirtualInstrument. Invoke GenerateHtmlRunPanelAsync from the virtual instruments front panel.
            var virtualInstrument = (VirtualInstrument)_envoy.ReferenceDefinition;
            // The front panel's task is returned as is, without awaiting it here.
            return virtualInstrument.FrontPanel.GenerateHtmlRunPanelAsync(GetEnvoyCompilerKind(_envoy));
        }

        private static string GetEnvoyCompilerKind(Envoy envoy)
        {
            // Only the first inherited compiler service is used.
            var targetCompilerServices = envoy.QueryInheritedService<ITargetCompilerServices>().FirstOrDefault();
            if (targetCompilerServices != null)
            {
                return targetCompilerServices.Compiler.TargetKind;
            }

            // Without target compiler services, the kind is an empty string rather than null.
            return String.Empty; 
        }
    }
}
