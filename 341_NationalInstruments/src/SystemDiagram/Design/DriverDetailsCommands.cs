using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the hardware configuration pane, the remote system pane, the older driver details
    /// helper that points at <see cref="Add"/>): the driver software rows of a part. The part's driver details come from
    /// its document's driver details provider (installed packages against the packages the part needs), the remote
    /// rows from the software its remote target reports and the target's system image symbols.
    /// </summary>
    public static class DriverDetailsCommands
    {
        private const string DomainId = nameof(DriverDetailsCommands);

        /// <summary>
        /// Group of the driver software rows.
        /// </summary>
        public static readonly ICommandEx Group = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.DriverDetailsCommands_GroupTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(Group))
        };

        /// <summary>
        /// Subgroup of the rows about the software of a remote target.
        /// </summary>
        public static readonly ICommandEx RemoteDriverSubgroup = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.DriverDetailsCommands_RemoteSoftwareTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(RemoteDriverSubgroup))
        };

        /// <summary>
        /// The part's driver packages on this machine: one line per package (installed with its version, missing, or
        /// older than needed), as the driver details provider last found them.
        /// </summary>
        public static readonly ICommandEx DriverDetails = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.DriverDetailsCommands_DriverDetailsLabel)
            .WithUniqueId(DomainId, nameof(DriverDetails))
            .WithReadOnlySymbol<HardwareDriverDetails>(SystemDiagramSymbols.HardwareDriverDetails, FormatMessages)
            .ToCommand();

        /// <summary>
        /// The part's driver packages on its remote target.
        /// </summary>
        public static readonly ICommandEx RemoteDriverDetails = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.DriverDetailsCommands_RemoteDriverDetailsLabel)
            .WithUniqueId(DomainId, nameof(RemoteDriverDetails))
            .WithCustomGetValue(content => FormatMessages(HardwareDriverCache.FindDriverDetailsProvider(content)?.FindRemoteDriverDetails(content)))
            .ToCommand();

        /// <summary>
        /// The system image (name and version) of the remote system the selection's controller runs.
        /// </summary>
        public static readonly ICommandEx RemoteSystemImageDetails = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.DriverDetailsCommands_SystemImageLabel)
            .WithUniqueId(DomainId, nameof(RemoteSystemImageDetails))
            .WithCustomGetValue(FormatSystemImage)
            .WithContentSelector(content => content?.GetMatchingDiscoveryContentOrSelf())
            .ToCommand();

        /// <summary>
        /// Adds the driver software rows of a part whose driver details are relevant (it has a driver service and is
        /// not in a remote system), and the remote rows where its remote target reports its software. The details
        /// are looked up if the part has none yet; the rows show them once found.
        /// </summary>
        public static void Add(ICommandPresentationContext context, ISystemModelContent content)
        {
            var provider = content == null ? null : HardwareDriverCache.FindDriverDetailsProvider(content);
            if (provider == null)
            {
                return;
            }
            var isRelevant = provider.DriverDetailsAreRelevant(content);
            var remoteDetails = provider.FindRemoteDriverDetails(content);
            if (!isRelevant && remoteDetails == null)
            {
                return;
            }
            using (context.AddGroup(Group))
            {
                if (isRelevant)
                {
                    provider.FindLocalDriverDetailsAsync(content).IgnoreAwait();
                    context.Add(DriverDetails, SystemDiagramCommandHelpers.StaticTextWrapWithOverflowFactory);
                }
                if (remoteDetails != null)
                {
                    using (context.AddGroup(RemoteDriverSubgroup))
                    {
                        context.Add(RemoteDriverDetails, SystemDiagramCommandHelpers.StaticTextWrapWithOverflowFactory);
                    }
                }
            }
        }

        private static (bool valueFound, string value) FormatMessages(RequiredSoftwareDetails details)
        {
            var messages = details?.Messages?.Where(m => !string.IsNullOrEmpty(m)).ToList();
            return messages == null || messages.Count == 0
                ? (false, null)
                : (true, string.Join(Environment.NewLine, messages));
        }

        private static (bool valueFound, string value) FormatSystemImage(ISystemModelContent content)
        {
            var controller = content?.SelfAndAncestorContent.FirstOrDefault(CatalogItemUtilities.IsContentRootOfCatalogItem);
            if (controller == null || !controller.TryGetValue(SystemControllerSymbols.SystemImageName, out string name) || string.IsNullOrEmpty(name))
            {
                return (false, null);
            }
            return controller.TryGetValue(SystemControllerSymbols.SystemImageVersion, out string version) && !string.IsNullOrEmpty(version)
                ? (true, string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DriverDetailsCommands_SystemImageFormat, name, version))
                : (true, name);
        }
    }
}
