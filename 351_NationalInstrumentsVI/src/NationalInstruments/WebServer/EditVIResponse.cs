/*
 * Produces the edit-mode HTML panel for a VI envoy. GeneratePanelHtmlAsync casts the envoy's
 * reference definition to VirtualInstrument and asks its front panel for the edit panel HTML,
 * passing a target kind. The kind comes from the first ITargetCompilerServices the envoy inherits,
 * or is an empty string when there is none.
 */
using NationalInstruments.Core;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.WebServer;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Compiler;
using NationalInstruments.VI.SourceModel;
using System.Linq;
using System.Threading.Tasks;
using System;

namespace NationalInstruments.WebServer
{
    internal class EditVIResponse : DefaultPanelResponse
    {
        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        Envoy _envoy;

        public EditVIResponse(Envoy envoy, string extension, ContentProviderResponse contentResponse) : base(extension, contentResponse)
        {
            _envoy = envoy;
        }

        override protected Task<string> GeneratePanelHtmlAsync()
        {
            // Cast the envoy's Model Definition to a VirtualInstrument. Invoke GenerateHtmlEditPanel from the virtual instruments front panel.
            var virtualInstrument = (VirtualInstrument)_envoy.ReferenceDefinition;
            // Edit panel generation returns a string directly, so it is wrapped in an already
            // completed task.
            return Task.FromResult(virtualInstrument.FrontPanel.GenerateHtmlEditPanel(GetEnvoyCompilerKind(_envoy)));
        }

        private static string GetEnvoyCompilerKind(Envoy envoy)
        {
            // Only the first inherited compiler service is used; any others are ignored.
            var targetCompilerServices = envoy.QueryInheritedService<ITargetCompilerServices>().FirstOrDefault();
            if (targetCompilerServices != null)
            {
                return targetCompilerServices.Compiler.TargetKind;
            }

            // An envoy with no target compiler services yields an empty kind, not null.
            return String.Empty;
        }
    }
}
