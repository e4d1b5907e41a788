/*
 * Serves a VI's front panel through the envoy HTTP content provider. The factory binds to
 * VirtualInstrument envoys only when the native HTML panel toggle is on, and not to envoys with
 * the HTML VI or server-side VI keywords. The service it creates registers an edit provider and a
 * run provider for its envoy on attach. It registers them again when the envoy's absolute name
 * changes and unregisters them on detach or project close.
 */
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelCommon.WebServer;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Common;
using NationalInstruments.WebServer;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.VI
{
    [ExportEnvoyServiceFactory(typeof(VIWebServerEnvoyService))]
    [BindOnLoaded]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [ExcludedIfKeyword("NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument")]
    [ExcludedIfKeyword("{http://www.ni.com/NationalInstruments.LabVIEW.HtmlVI}ServerSideVirtualInstrument")]
    [PartMetadata("RequiredFeatureToggle", "PanelCommon.FeatureToggle.NativeHtmlPanel")]
    public class VIWebServerEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// The toggle is checked first, so the base binding check is skipped whenever the feature
        /// is off.
        /// </summary>
        override protected bool VerifyBinding(Envoy envoy)
        {
            return PanelCommonFeatureToggles.IsNativeHtmlPanelEnabled && base.VerifyBinding(envoy);
        }

        override protected EnvoyService CreateService()
        {
            return new VIWebServerEnvoyService();
        }
    }

    public class VIWebServerEnvoyService : EnvoyService
    {
        /// <summary>
        /// Fetched from the host on first attach and kept for later attachments.
        /// </summary>
        private EnvoyHttpContentProvider _contentProvider = null;
        /// <summary>
        /// Creates a new instance of VIWebServerEnvoyService.
        /// </summary>
        public VIWebServerEnvoyService() : base()
        {
        }

        /// <summary>
        /// Called when the envoy service is attached with an envoy.
        /// </summary>
        /// <param name="associatedEnvoy">The attached envoy. An envoy is attached to exactly one envoy service.</param>
        override protected void OnAttached(Envoy associatedEnvoy)
        {
            // The base call comes first, before AssociatedEnvoy is read below.
            base.OnAttached(associatedEnvoy);
            if (_contentProvider == null)
            {
                _contentProvider = Host.GetSharedExportedValue<EnvoyHttpContentProvider>();
            }
            // One provider per panel type, both serving the .html extension.
            var editResponseProvider = new VIResponseProvider(_contentProvider, associatedEnvoy, RequestPanelType.Edit, ".html");
            var runResponseProvider = new VIResponseProvider(_contentProvider, associatedEnvoy, RequestPanelType.Run, ".html");
            _contentProvider.RegisterEnvoy(AssociatedEnvoy, editResponseProvider, runResponseProvider);

            // Subscribes so that the registration is rebuilt whenever the envoy's absolute name
            // changes.
            AssociatedEnvoy.RegisterAbsoluteNameChangedCallback(OnAbsoluteNameChanged);
        }

        private void OnAbsoluteNameChanged(object sender, EnvoyNameChangeEventArgs nameChangeArgs)
        {
            // Builds new providers for the renamed envoy rather than reusing the earlier ones.
            var editResponseProvider = new VIResponseProvider(_contentProvider, AssociatedEnvoy, RequestPanelType.Edit, ".html");
            var runResponseProvider = new VIResponseProvider(_contentProvider, AssociatedEnvoy, RequestPanelType.Run, ".html");
            _contentProvider.RegisterEnvoy(AssociatedEnvoy, editResponseProvider, runResponseProvider);
        }

        /// <summary>
        /// Called when the associated envoy is detached from the envoy service.
        /// Performs cleanup of resources or disconnection of event handlers used by derivative services.
        /// </summary>
        /// <param name="associatedEnvoy">The associated envoy.</param>
        override protected void OnDetach(Envoy associatedEnvoy)
        {
            // With a null envoy there is nothing to unregister, and only the base detach runs.
            if (associatedEnvoy != null)
            { 
                // The callback is removed first, so a later rename no longer registers the envoy
                // again.
                associatedEnvoy.UnregisterAbsoluteNameChangedCallback(OnAbsoluteNameChanged);
                _contentProvider.UnregisterEnvoy(associatedEnvoy);
            }

            // The base detach runs last, after this service's own cleanup.
            base.OnDetach(associatedEnvoy);
        }

        override protected Task OnProjectCloseAsync(Envoy associatedEnvoy)
        {
            // Only the content registration is dropped here; the name-change callback stays until
            // OnDetach.
            if (AssociatedEnvoy != null)
            {
                _contentProvider.UnregisterEnvoy(AssociatedEnvoy);
            }

            return base.OnProjectCloseAsync(associatedEnvoy);
        }
    }
}
