/*
 * Picks the response a panel request gets from the panel type. Edit requests always get an
 * EditVIResponse. Run requests get a RunVIResponse only when remote panels are enabled, and before
 * that the shared application web server is given this envoy's project and its web socket server
 * is started.
 */
using System;

using NationalInstruments.WebServer;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.Composition;

using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.VI.Resources;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Common
{
    public class VIResponseProvider : PanelResponseProvider
    {
        public VIResponseProvider(EnvoyHttpContentProvider contentProvider, 
                                  Envoy envoy, 
                                  RequestPanelType panelType, 
                                  string supportedExtension)
            : base(contentProvider, envoy, panelType, supportedExtension)
        {
        }

        /// <summary>
        /// Returns a new response based on a given file extension.
        /// </summary>
        public override EnvoyResponse CreateResponse(string extension, ContentProviderResponse contentResponse)
        {
            switch (PanelType)
            {
                case RequestPanelType.Edit:
                    return new EditVIResponse(this.Envoy, extension, contentResponse);
                case RequestPanelType.Run:
                    // When remote panels are disabled, a run request yields null instead of a
                    // response, so callers must allow for a null result.
                    if (VIFeatureToggles.AreRemotePanelsEnabled)
                    {
                        var applicationWebServer = this.Envoy.Host.GetSharedExportedValue<ApplicationWebServer>();
                        applicationWebServer.Project = this.Envoy.Project;
                        applicationWebServer.StartWebSocketServer();
                        return new RunVIResponse(this.Envoy, extension, contentResponse);
                    }
                    return null;
                // Any panel type other than Edit or Run throws an ArgumentException.
                default:
                    throw new ArgumentException("Unexpected panel type");
            }
        }
    }
}
