using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.Design
{
	/// <summary>Holds RelayCommands dealing with the display of value</summary>
	public static class VisionEthernetDisplayCommands
	{
		/// <summary>
		/// The weights set the order within the group: hostname at 0.11 comes just before the IP at
		/// 0.12.
		/// </summary>
		private const double HostnameWeight = 0.11;
		private const double IpAddressWeight = 0.12;

		/// <summary>This is the command that controls display of the Hostname.</summary>
		public static readonly ICommandEx HostnameCommand = new ShellSelectionRelayCommand(null,
			UpdateDisplayHostname)
		{
			LabelTitle = LocalizedStrings.HostnameLabel,
			UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionHostnameCommand"),
			Weight = HostnameWeight,
			SupportsMultipleSelection = false,
			SupportsEmptySelection = false,
			UIType = "textBox"
		};

		/// <summary>This is the command that controls display of the IP Address.</summary>
		public static readonly ICommandEx Ipv4Command = new ShellSelectionRelayCommand(null,
			UpdateDisplayIpAddress)
		{
			LabelTitle = LocalizedStrings.Ipv4Label,
			UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionIPAddressCommand"),
			Weight = IpAddressWeight,
			SupportsMultipleSelection = false,
			SupportsEmptySelection = false,
			UIType = "textBox"
		};

		/// <summary>Updates the Hostname</summary>
		/// <param name="parameter">
		/// Parameter we are updating. The parameter should be either a
		/// <see cref="IBooleanCommandParameter"/> or a <see cref="ITextCommandParameter"/>.
		/// </param>
		/// <param name="selection">
		/// A collection of objects that was pulled from the selection. Each object in
		/// the collection will represent a selected item.
		/// </param>
		/// <param name="host">
		/// The current composito host.
		/// </param>
		/// <param name="site">
		/// The current edit site.
		/// </param>
		/// <returns>Returns true if the update was successful otherwise false.</returns>
		private static bool UpdateDisplayHostname(ICommandParameter parameter,
			IEnumerable<IViewModel> selection, ICompositionHost host,
			DocumentEditSite site)
		{
			// Multiple selection is disabled, so only the first item that provides system content
			// is used.
			var content = selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault();
			return parameter.UpdateStaticTextField(content, UpdateHostnameCommandText);
		}

		/// <summary>Updates the IP Address for the hardware.</summary>
		/// <param name="parameter">
		/// Parameter we are updating. The parameter should be either a
		/// <see cref="IBooleanCommandParameter"/> or a <see cref="ITextCommandParameter"/>.
		/// </param>
		/// <param name="selection">
		/// A collection of objects that was pulled from the selection. Each object in
		/// the collection will represent a selected item.
		/// </param>
		/// <param name="host">
		/// The current composito host.
		/// </param>
		/// <param name="site">
		/// The current edit site.
		/// </param>
		/// <returns>Returns true if the update was successful otherwise false.</returns>
		private static bool UpdateDisplayIpAddress(ICommandParameter parameter,
			IEnumerable<IViewModel> selection, ICompositionHost host,
			DocumentEditSite site)
		{
			var content = selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault();
			return parameter.UpdateStaticTextField(content, UpdateIpAddressCommandText);
		}

		private static string UpdateHostnameCommandText(ISystemModelContent content)
		{
			string textValue;
			// A missing hostname returns empty, which the helper shows as not available.
			return content.TryGetValue(VisionSymbols.Hostname, out textValue) ? textValue : string.Empty;
		}

		private static string UpdateIpAddressCommandText(ISystemModelContent content)
		{
			System.Net.IPAddress textValue;
			// TryGetValue can succeed with a null address when parsing failed, and then ToString
			// would throw NullReferenceException.
			return content.TryGetValue(NetworkConfigurationSymbols.IPv4Address, out textValue) ? textValue.ToString() : string.Empty;
		}
	}
}
