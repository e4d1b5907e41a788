/*
 * Helpers for RTSI cables inside a desktop in the system model: one creates a cable by deploying a
 * resource change, and the others find RTSI-capable modules and cables under the same desktop and
 * pair them. A cable and a device are linked only through strings. The cable's ProvidesSyncName
 * symbol is compared against either the device's ConnectsToSyncNames list or the name returned by
 * GetConnectedRtsiCableName. Each lookup first walks up to the nearest desktop ancestor. If there
 * is none, the sequence helpers pass null to ToSafeEnumerable and the cable lookup returns null.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Desktop.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
	using Task = System.Threading.Tasks.Task;
	internal static class RtsiCommandHelpers
	{
		#region Public Methods

		public static void RemoveRefreshCommand(this ICommandPresentationContext context)
		{
			// The two scopes target the advanced-commands group of the configuration pane, so the
			// removal applies inside that group, and they close in reverse order.
			using (context.AddConfigurationPaneContent())
			using (context.AddGroup(AdvancedCommands.Group, WrapPanelLayoutFactory.ForConfigurationPane))
			{
				// Remove refresh command becuse we're going to put newly created resources directly on the diagram.
				// Refresh would remove them because they are not deployed yet.
				context.Remove(AdvancedCommands.RefreshContent);
			}
		}

		public static async Task AddRtsiCableAsync(ISystemModelContent desktopModel, Envoy envoy, ICompositionHost host)
		{
			var catalog = host.GetSharedExportedValue<ICatalog>();
			// The change augments the desktop content with a single masked child built from the
			// RTSI catalog item.
			var changeBuilder = ResourceChangeDescriptor.CreateBuilder().WithMode(ResourceChangeMode.Augment).WithContent(desktopModel)
				.WithChild(ResourceChangeDescriptor.CreateBuilder().WithMode(ResourceChangeMode.Masked)
				.WithCatalogInfo(RtsiCatalogItem.Name, catalog));
			// If the new resource has dependencies, the deployment fails. The method then shows
			// the deployment message in a message box and returns without flashing anything.
			var deploymentResult = await host.GetSharedExportedValue<IDeploymentManager>().DeployResourceChangesAsync(desktopModel.GetPersistentSystemIdForContent(), changeBuilder.Build(), ResourceDependencyMode.FailIfDependenciesExist);
			if (deploymentResult.Failed)
			{
				NIMessageBox.Show(String.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.RtsiCreationFailedMessage, deploymentResult.Message), Resources.LocalizedStrings.RtsiCreationFailedTitle);
				return;
			}

			// Flashing is optional: with no envoy, the cable is deployed but nothing is
			// highlighted, and only the hardware the deployment reports as added is flashed.
			if (envoy != null)
			{
				await SystemDiagramViewModelUtilities.FlashMatchingContentsOnDocumentAsync(deploymentResult.HardwareAdded, envoy);
			}
		}

		public static IEnumerable<ISystemModelContent> GetRtsiCapableDevicesInSameDesktop(ISystemModelContent hardwareInDesktop)
		{
			var desktop = hardwareInDesktop.SelfAndAncestorContent.OfKind<DesktopKind>().FirstOrDefault();
			// When no desktop was found, the null-conditional operator leaves devices null instead
			// of throwing.
			IEnumerable<ISystemModelContent> devices = desktop?.SelfAndDescendantContent.OfKind<DesktopModuleKind>()
				.Where(RtsiCommandContentService.DoesModuleSupportRtsi);
			return devices.ToSafeEnumerable();
		}

		public static IEnumerable<ISystemModelContent> GetRtsiCablesInSameDesktop(ISystemModelContent hardwareInDesktop)
		{
			var desktop = hardwareInDesktop.SelfAndAncestorContent.OfKind<DesktopKind>().FirstOrDefault();
			IEnumerable<ISystemModelContent> cables = desktop?.SelfAndDescendantContent.OfKind<RtsiKind>();
			return cables.ToSafeEnumerable();
		}

		public static IEnumerable<ISystemModelContent> GetDevicesConnectedToRtsiCable(ISystemModelContent rtsiCable)
		{
			string rtsiSyncName = rtsiCable.GetSymbolValueOrDefault<string>(DAQmxSymbols.ProvidesSyncName, null);
			// The filter is deferred, so the sync name is read once but device attachment is
			// re-checked on every enumeration.
			return GetRtsiCapableDevicesInSameDesktop(rtsiCable).Where(device => IsDeviceAttached(device, rtsiSyncName));
		}

		public static IProcess GetRtsiCableConnectedToDevice(ISystemModelContent device)
		{
			string connectedCableName = RtsiCommandContentService.GetConnectedRtsiCableName(device);
			var desktop = device.SelfAndAncestorContent.OfKind<DesktopKind>().FirstOrDefault();
			if (desktop != null)
			{
				// Only RTSI cables that are also IProcess are considered.
				var rtsiCables = desktop.SelfAndDescendantContent.OfKind<RtsiKind>().OfType<IProcess>().ToList();
				// This match uses ordinal ==, unlike the case-insensitive check in
				// IsDeviceAttached. A null connected name also matches a cable that has no sync
				// name.
				return rtsiCables.FirstOrDefault(cable => connectedCableName == cable.GetSymbolValueOrDefault<string>(DAQmxSymbols.ProvidesSyncName, null));
			}

			return null;
		}
		
		#endregion
		
		#region Private Methods
		
		private static bool IsDeviceAttached(ISystemModelContent device, string rtsiSyncName)
		{
			var connectsToSyncNames = device.GetSymbolValueOrDefault<IReadOnlyList<string>>(DAQmxSymbols.ConnectsToSyncNames, null);
			// A device without the ConnectsToSyncNames symbol counts as unattached to every cable.
			if (connectsToSyncNames == null)
			{
				return false;
			}

			// The match ignores case, so a cable named "RTSI1" matches a device list containing
			// "rtsi1".
			return connectsToSyncNames.Contains(rtsiSyncName, StringComparer.InvariantCultureIgnoreCase);
		}
		
		#endregion
	}
}
