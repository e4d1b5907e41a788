using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.DMM.SystemDesign.plugin.SystemModel;
using NationalInstruments.Core.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Globalization;

namespace NationalInstruments.DMM.SystemDesign.plugin.SystemDiagram
{
	/// <summary>
	/// Adds the Launch Soft Front Panel command when DMM modules are selected
	/// </summary>
	[ExportPushCommandContent]
	[BindsToKeyword("StudioWindow")]
	internal class DMMPushCommandContent : PushCommandContent
	{
		// ---------------------------------------------------------------------------
		// ----------------------StaticMember Commands Definition---------------------
		// ---------------------------------------------------------------------------
		internal static readonly ShellSelectionRelayCommand LaunchLaunchSoftFrontPanelCommand
			= new ShellSelectionRelayCommand(LaunchLaunchSoftFrontPanel, CanLaunchLaunchSoftFrontPanel)
			{
				UniqueId = "DMM:LaunchLaunchSoftFrontPanelCommand",
				LargeImageSource = (ImageSource)(ResourceHelpers.LoadImage(new System.Uri(@"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMSFP_32x32.png"))),
				LabelTitle = LocalizedStrings.Launch_Soft_Front_Panel,
				UIType = "button",
				SupportsMultipleSelection = false
			};


		/// <summary>
		/// Not read anywhere in this class; the display info weights in this plugin run 0.0 to
		/// 0.08, so a change here does not reorder those palette entries.
		/// </summary>
		const double ConfigurationCommandWeight = 0.06;
		#region Context Menu
		/// <summary>
		/// Element, selection and context menu all go through CreateCommandContent, so the launch
		/// command looks the same wherever it is offered.
		/// </summary>
		public override void CreateCommandContentForElement(ICommandPresentationContext context)
		{
			base.CreateCommandContentForElement(context);
			// The base content is built first, so the launch entry is added after whatever the
			// base class provides.
			CreateCommandContent(context, false);
		}

		public override void CreateCommandContentForSelection(ICommandPresentationContext context)
		{
			base.CreateCommandContentForSelection(context);
			CreateCommandContent(context, false);
		}

		public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
		{
			base.CreateContextMenuContent(context, sourceVisual);
			// Context menus get the launch entry only when raised from a system document view
			// model; any other context menu source gets just the base content.
			if (context is CreateContextMenuRoutedEventArgs createContextMenu &&
				createContextMenu.ViewModelSource is ISystemDocumentContentViewModel)
			{
				CreateCommandContent(context, true);
			}
		}

		private void CreateCommandContent(ICommandPresentationContext context, bool forContextMenu)
		{
			// Add menu entries for DMM Soft Front panels
			IEnumerable<ISystemModelContent> systemModelContents = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(context.Selection);
			// An empty selection adds nothing, which also keeps All() below from being true for an
			// empty set.
			if (systemModelContents.Any())
			{
				// Each kind is checked on its own, so a selection that mixes PXI, device and
				// desktop DMM modules gets no launch entry at all.
				if (systemModelContents.All(
					sc => sc.IsKind<NationalInstruments.DMM.SystemDesign.plugin.SystemModel.DMMPxiModuleKind>()))
				{
					SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(
						context,
						new ICommandEx[] { LaunchLaunchSoftFrontPanelCommand }, forContextMenu);
				}

				// The three blocks are mutually exclusive for a non-empty selection as long as one
				// content is never more than one of these kinds, so the command is added at most
				// once.
				if (systemModelContents.All(
					sc => sc.IsKind<NationalInstruments.DMM.SystemDesign.plugin.SystemModel.DMMDeviceModuleKind>()))
				{
					SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(
						context,
						new ICommandEx[] { LaunchLaunchSoftFrontPanelCommand }, forContextMenu);
				}

				if (systemModelContents.All(
					sc => sc.IsKind<NationalInstruments.DMM.SystemDesign.plugin.SystemModel.DMMDesktopModuleKind>()))
				{
					SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(
						context,
						new ICommandEx[] { LaunchLaunchSoftFrontPanelCommand }, forContextMenu);
				}
			}
		}

		/// <summary>
		/// Reads the install folder from the 32-bit registry view under HKLM and appends the
		/// executable name. It returns null or empty when the key or the value is missing.
		/// </summary>
		private static string GetLaunchSoftFrontPanelExecutablePath()
		{
			// Registry32 is given explicitly so the lookup reads the same 32-bit view whether this
			// process runs as 32-bit or 64-bit.
			return ResolveExecutable(RegistryHive.LocalMachine, RegistryView.Registry32,
				@"SOFTWARE\National Instruments\SELBEDOR\SFP", "Path", "SELBEDOR Soft Front Panel.exe");
		}

		private static void LaunchLaunchSoftFrontPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			string arguments;
			// we are guaranteed that the command will only be launched by the context menu when the selection is a single DMM module.
			ISystemModelContent content = SystemDiagramCommandHelpers.FindSelectedDiscoveryContents(selection).FirstOrDefault();

			// With no discovered content or no hardware alias, the command quietly does nothing.
			if (content != null && TryGetLaunchSoftFrontPanelArguments(content, out arguments))
			{
				// The path is looked up again at launch time rather than stored, so a reinstall
				// done after the menu was built is still picked up.
				LaunchProcess(
					new ProcessStartInfo()
					{
						FileName = GetLaunchSoftFrontPanelExecutablePath(),
						// for the DMM we want to launch the soft front panel in a maximized state.
						WindowStyle = ProcessWindowStyle.Maximized,
						UseShellExecute = false,
						Arguments = arguments
					});
			}
		}

		/// <summary>
		/// Enabled only when one discovered content is selected, the executable exists on disk, and
		/// the content has a hardware alias. Any missing piece greys the button out rather than
		/// letting it fail.
		/// </summary>
		private static bool CanLaunchLaunchSoftFrontPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			ISystemModelContent content = SystemDiagramCommandHelpers.FindSelectedDiscoveryContents(selection).FirstOrDefault();
			// The cheap null check comes first, so the registry and file system are touched only
			// when a content is selected.
			return content != null &&
				LongPathFile.Exists(GetLaunchSoftFrontPanelExecutablePath()) &&
				TryGetLaunchSoftFrontPanelArguments(content, out var arguments);
		}

		/// <summary>
		/// Builds the command line from the hardware alias. For an alias of Dev1 this gives
		/// "/device:Dev1". On failure the out value is the empty string, never null.
		/// </summary>
		private static bool TryGetLaunchSoftFrontPanelArguments(ISystemModelContent content, out string arguments)
		{
			arguments = string.Empty;
			object value;

			bool menuItemEnabled = TryGetHardwareAliasSymbol(content, out value);

			if (menuItemEnabled)
			{
				// InvariantCulture keeps the argument text the same whatever the user's locale is.
				arguments = string.Format(CultureInfo.InvariantCulture, "/device:{0}", value);
			}

			return menuItemEnabled;
		}

		/// <summary>
		/// Returns the folder joined with the executable name, the bare folder when the executable
		/// name is empty, or the raw value (null or empty) when the key or value is missing.
		/// Callers have to allow for a null result.
		/// </summary>
		private static string ResolveExecutable(RegistryHive hive, RegistryView view, string key, string value, string executable)
		{
			using (var baseKey = RegistryKey.OpenBaseKey(hive, view))
			using (var registryKey = baseKey.OpenSubKey(key))
			{
				// The cast throws if the registry value exists but is not a string.
				var path = (registryKey != null) ? (string)registryKey.GetValue(value) : string.Empty;
				// Joining is skipped for a null or empty folder, so LongPath.Combine never gets an
				// empty base.
				return string.IsNullOrEmpty(path) || string.IsNullOrEmpty(executable) ? path : LongPath.Combine(path, executable);
			}
		}

		/// <summary>
		///		Helper method to launch the process and catch exceptions. Exceptions are caught because this method
		///		is called by a command class, and we don't want to impact the entire SystemDesigner application
		///		just because a Process could not be launched.
		/// </summary>
		private static void LaunchProcess(ProcessStartInfo processStartInfo)
		{
			// Only Win32Exception is caught. Other exceptions from Process.Start, such as an empty
			// FileName when the registry entry is missing, still reach the caller.
			try
			{
				Process.Start(processStartInfo)?.Dispose();
			}
			catch (System.ComponentModel.Win32Exception)
			{
				// can be caused when the install location isn't correct.
				// this is a Context Menu item so we don't need to show dialogs or banners to ensure we see the message,
				// nor do we need to modify the binding to say the controls is in error. This is a special case scenario and will suffice to just
				// catch the exception and not let it show.
			}
		}

		/// <summary>
		/// Reads the discovery HardwareAlias as a string. On a miss, value is null and false is
		/// returned.
		/// </summary>
		private static bool TryGetHardwareAliasSymbol(ISystemModelContent content, out object value)
		{
			if (content.TryGetValue(DiscoverySymbols.HardwareAlias, out string discoverySymbolValue))
			{
				value = discoverySymbolValue;
				return true;
			}

			value = null;
			return false;
		}
		#endregion

	}
}
