using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.WebServer;
using NationalInstruments.VI.Common;
using NationalInstruments.WebServer;
using NationalInstruments.SourceModel;
using System.Diagnostics.CodeAnalysis;
using RequestPanelType = NationalInstruments.WebServer.RequestPanelType;


namespace NationalInstruments.HtmlVI.Server
{
	/// <summary>
	/// Provides the Html Edit and Html Run HTML/JS content for the server.
	/// </summary>
	public class HtmlVIWebResponseEnvoyService : EnvoyService
	{
		private EnvoyHttpContentProvider _contentProvider;

		/// <summary>
		/// Constructor for the HTML VI web content envoy service.
		/// </summary>
		public HtmlVIWebResponseEnvoyService() {}

		/// <summary>
		/// Called by the war system to attach to the HTML VI web content envoy service.
		/// </summary>
		/// <param name="associatedEnvoy">The governing envoy.</param>
		protected override void OnAttached(Envoy associatedEnvoy)
		{
			base.OnAttached(associatedEnvoy);
			// The built-component content provider is initialized with this envoy before any
			// providers are registered for it.
			this.Host.GetSharedExportedValue<VIHttpBuiltComponentContentProvider>().Initialize(associatedEnvoy);
			// The shared content provider is looked up only once. A later attach reuses the same
			// instance, and OnDetach and OnProjectClose unregister through it.
			if (_contentProvider == null)
			{
				_contentProvider = this.Host.GetSharedExportedValue<EnvoyHttpContentProvider>();
			}
			// Each envoy gets one provider per panel type, and both are registered in the same
			// call.
			var htmlEditProvider = new HtmlVIResponseProvider(_contentProvider, associatedEnvoy, RequestPanelType.Edit);
			var htmlRunProvider = new HtmlVIResponseProvider(_contentProvider, associatedEnvoy, RequestPanelType.Run);
			_contentProvider.RegisterEnvoy(this.AssociatedEnvoy, htmlEditProvider, htmlRunProvider);
			base.AssociatedEnvoy.RegisterAbsoluteNameChangedCallback(OnAbsoluteNameChanged);
		}

		private void OnAbsoluteNameChanged(object sender, EnvoyNameChangeEventArgs nameChangeArgs)
		{
			// A rename swaps in fresh Edit and Run providers for this envoy: registering replaces the
			// providers the envoy had.
			var htmlEditProvider = new HtmlVIResponseProvider(_contentProvider, base.AssociatedEnvoy, RequestPanelType.Edit);
			var htmlRunProvider = new HtmlVIResponseProvider(_contentProvider, base.AssociatedEnvoy, RequestPanelType.Run);
			_contentProvider.RegisterEnvoy(this.AssociatedEnvoy, htmlEditProvider, htmlRunProvider);
		}

		/// <summary>
		/// Called by the war system to deatch this service.
		/// </summary>
		/// <param name="associatedEnvoy">The governing envoy.</param>
		protected override void OnDetach(Envoy associatedEnvoy)
		{
			// The rename callback is removed before the envoy is unregistered. With a null envoy
			// both steps are skipped, but the base detach still runs.
			if (associatedEnvoy != null)
			{
				associatedEnvoy.UnregisterAbsoluteNameChangedCallback(OnAbsoluteNameChanged);
				_contentProvider.UnregisterEnvoy(associatedEnvoy);
			}
			base.OnDetach(associatedEnvoy);
		}

		/// <summary>
		/// Called by the war system to close the current project.
		/// </summary>
		/// <param name="associatedEnvoy">The governing envoy.</param>
		protected override void OnProjectClose(Envoy associatedEnvoy)
		{
			// This checks the envoy held by the base class, not the argument.
			if (base.AssociatedEnvoy != null)
			{
				_contentProvider.UnregisterEnvoy(base.AssociatedEnvoy);
			}
			base.OnProjectClose(associatedEnvoy);
		}
	}
}
