/*
 * Two read-only text-box commands, with no execute action, show a GPIB module's or device's
 * hostname and IPv4 address. Each can-execute step hands the shared UpdateStaticTextField helper
 * the first selected item that provides system document content. It also passes a lambda that
 * reads one value from that item and turns it into display text. A value that is missing gives an
 * empty string, not an error.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Shell;
using ResourcesLocal = NationalInstruments.Gpib.Resources.LocalizedStrings;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Net;

namespace NationalInstruments.Gpib.Design
{
    /// <summary>
    /// A set of commands for updating GPIB module or device Hostname and IP address text fields.
    /// </summary>
    public static class GpibEnetDisplayCommands
    {
        /// <summary>
        /// These weights sit just above the 0.1 used by the interface-id commands, and each of the
        /// two commands gets its own value.
        /// </summary>
        private const double EnetHostnameWeight = 0.11;
        private const double EnetIpAddressWeight = 0.12;

        /// <summary>
        /// Command to update GPIB module or device Hostname.
        /// </summary>
        public static readonly ICommandEx EnetHostname =
            new ShellSelectionRelayCommand(null, UpdateDisplayEnetHostname)
            {
                LabelTitle = ResourcesLocal.GpibSymbol_Hostname,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(GpibEnetDisplayCommands), nameof(EnetHostname)),
                Weight = EnetHostnameWeight,
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                UIType = CommandParameterKnownTypes.TextBox
            };

        /// <summary>
        /// Command to update GPIB module or device IPv4 Address.
        /// </summary>
        public static readonly ICommandEx EnetIpv4 =
            new ShellSelectionRelayCommand(null, UpdateDisplayEnetIpAddress)
            {
                LabelTitle = ResourcesLocal.GpibSymbol_IpAddress,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(GpibEnetDisplayCommands), nameof(EnetIpv4)),
                Weight = EnetIpAddressWeight,
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                UIType = CommandParameterKnownTypes.TextBox
            };

        private static bool UpdateDisplayEnetHostname(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // FirstOrDefault gives null when no selected item provides system document content,
            // and that null is handed to the helper.
            return GpibCommandHelpers.UpdateStaticTextField(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                (x) =>
                {
                    // The hostname is read as a string, and the empty string is returned when no
                    // hostname is stored.
                    return x.TryGetValue(GpibSymbols.EnetHostname, out string name) ? name : string.Empty;
                });
        }

        private static bool UpdateDisplayEnetIpAddress(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            return GpibCommandHelpers.UpdateStaticTextField(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                (x) =>
                {
                    // The address is stored as an IPAddress and converted with ToString for
                    // display. An absent address shows as empty text.
                    return x.TryGetValue(NetworkConfigurationSymbols.IPv4Address, out IPAddress ip) ? ip.ToString() : string.Empty;
                });
        }
    }
}
