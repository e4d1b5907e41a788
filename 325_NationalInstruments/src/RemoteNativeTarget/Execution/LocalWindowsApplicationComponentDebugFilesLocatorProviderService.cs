using System;
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Restricted.RemoteNativeTarget.Execution;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
	/// <summary>
	/// Represents an EnvoyServiceFactory for creating a LocalWindowsApplicationComponentDebugFilesLocatorProviderService
	/// </summary>
	[ExportEnvoyServiceFactory(typeof(Restricted.RemoteNativeTarget.Execution.IComponentDebugFilesLocatorProviderService))]
	[BindsToKeyword("LocalDesktopDebugTarget", "http://www.ni.com/LabVIEW.RemoteNativeTarget")]
	internal class LocalWindowsApplicationComponentDebugFilesLocatorProviderService : EnvoyServiceFactory
	{
		protected override EnvoyService CreateService()
		{
			return new LocalWindowsApplicationComponentDebugFilesLocatorProvider();
		}

		/// <summary>
		/// Creates and manages the lifetime of an envoy service that of necessity is used for LocalWindowsApplicationComponentDebugFilesLocators
		/// </summary>
		private class LocalWindowsApplicationComponentDebugFilesLocatorProvider
			: EnvoyService, Restricted.RemoteNativeTarget.Execution.IComponentDebugFilesLocatorProviderService
		{
			private ComponentDebugFilesLocator ProtocolBackedLocator { get; set; }

			protected override void OnAttached(Envoy associatedEnvoy)
			{
				base.OnAttached(associatedEnvoy);
				// The protocol locator is built once per attach and reused; it needs exactly one
				// channel management service on the envoy, or Single throws.
				ProtocolBackedLocator = CreateComponentDebugFilesLocator();
			}

			/// <summary>
			/// Gets a <see cref="ComponentDebugFilesLocator"/> for a <see cref="IDebugAttachable"/>
			/// </summary>
			/// <param name="debugAttachable"> the debug attachable to locate the component debug files for</param>
			/// <returns>A <see cref="ComponentDebugFilesLocator"/> for the running application</returns>
			public ComponentDebugFilesLocator GetComponentDebugFilesLocator(IDebugAttachable debugAttachable)
			{
			    // The toggle is read on each call, so switching it changes which locator later
			    // attaches get.
			    if (RemoteNativeTargetFeatureToggles.IsUseProtocolToDetectLocalComponentDebugFilePathEnabled)
			    {
			        return ProtocolBackedLocator;
			    }
			    else
			    {
			        // The non-protocol path casts the attachable to ApplicationProcess and throws
			        // InvalidCastException for any other kind.
			        return new LocalWindowsApplicationComponentDebugFilesLocator(((ApplicationProcess)debugAttachable).ProcessId);
			    }
			}

			private ComponentDebugFilesLocator CreateComponentDebugFilesLocator()
			{
				return new LocalApplicationProtocolBackedDebugFilesLocator(
					AssociatedEnvoy.QueryService<IProtocolChannelManagementService>().Single().Dispatcher);
			}
		}
	}
}
