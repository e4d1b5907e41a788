using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Commands for resources within SystemDiagram.
    /// </summary>
    public static class ResourceCommands
    {
        /// <summary>
        /// Gets a <see cref="ICommandEx"/> labeled for behavior groups.
        /// </summary>
        public static readonly ICommandEx BehaviorGroup = new ShellRelayCommand()
        {
            LabelTitle = SystemDiagramConstants.BehaviorGroupLabel,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(ResourceCommands), nameof(BehaviorGroup))
        };
    }
}
