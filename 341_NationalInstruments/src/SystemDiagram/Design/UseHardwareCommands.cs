using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.Design
{
    // Written new (declared in no part): the configuration pane's "use hardware" group and its find-examples button, which
    // the plug-ins' command content services (299's GPIB interface, 312's MXI and 406's PXI items) take out of the pane by
    // identity. This generation's HardwareCommandContentService adds neither, so the command carries no handler.

    /// <summary>
    /// Commands of the configuration pane's group on using a hardware item.
    /// </summary>
    public static class UseHardwareCommands
    {
        private const string DomainId = "UseHardwareCommands";

        /// <summary>
        /// The group of the commands on using the hardware.
        /// </summary>
        public static readonly ICommandEx Group = new ShellRelayCommand
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(Group)),
        };

        /// <summary>
        /// The button that finds the examples of the hardware.
        /// </summary>
        public static readonly ICommandEx FindExamples = new ShellRelayCommand
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(FindExamples)),
        };
    }
}
