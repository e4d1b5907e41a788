using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the live system's toolbar, the system design's palette footer and context palette,
    /// the update-controller dialog's add button, the network hardware tab's help links): the commands that open the
    /// add hardware dialog (<see cref="SystemDiagramViewModelUtilities.LaunchAddHardwareDialog"/>) and the help topics
    /// of adding hardware. The help ids are made the way the tree makes its command help ids.
    /// </summary>
    public static class AddHardwareDialogCommands
    {
        private const string DomainId = nameof(AddHardwareDialogCommands);

        /// <summary>
        /// The help id of the topic on hardware the dialog finds but can't add.
        /// </summary>
        public static readonly string UnsupportedHardwareHelpId = ContextHelpHelper.CreateCommandHelpId(DomainId, "UnsupportedHardware");

        /// <summary>
        /// The help id of the topic on adding hardware.
        /// </summary>
        public static readonly string AddHardwareHelpId = ContextHelpHelper.CreateCommandHelpId(DomainId, "AddHardware");

        /// <summary>
        /// Opens the add hardware dialog (toolbar and dialog button form).
        /// </summary>
        public static readonly ICommandEx ShowAddHardwareDialog = new ShellRelayCommand(OnShowAddHardwareDialog)
        {
            LabelTitle = LocalizedStrings.AddHardwareDialogCommands_ShowAddHardwareDialog,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(ShowAddHardwareDialog))
        };

        /// <summary>
        /// Opens the add hardware dialog (palette footer and context palette form).
        /// </summary>
        public static readonly ICommandEx ShowAddHardwareDialogToolLauncher = new ShellRelayCommand(OnShowAddHardwareDialog)
        {
            LabelTitle = LocalizedStrings.AddHardwareDialogCommands_ShowAddHardwareDialog,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(ShowAddHardwareDialogToolLauncher))
        };

        /// <summary>
        /// Opens the help topic on adding hardware.
        /// </summary>
        public static readonly ICommandEx AddHardwareHelpCommand = new ShellRelayCommand(OnAddHardwareHelp)
        {
            LabelTitle = LocalizedStrings.AddHardwareDialogCommands_AddHardwareHelp,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(AddHardwareHelpCommand))
        };

        private static void OnShowAddHardwareDialog(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            SystemDiagramViewModelUtilities.LaunchAddHardwareDialog(host);
        }

        private static void OnAddHardwareHelp(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var helpLink = HelpCommonHelpers.GetMoreHelpLink(AddHardwareHelpId, host);
            if (!string.IsNullOrEmpty(helpLink))
            {
                HelpCommonHelpers.LaunchHelpLink(host, helpLink);
            }
        }
    }
}
