using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Class containing command instance.
    /// </summary>
    public static class EditItemsCommands
    {
        /// <summary>
        /// Command to edit selector items.
        /// </summary>
        public static readonly ICommandEx EditSelectorItemsCommand = new ShellRelayCommand()
        {
            UniqueId = "NI.EnumCommands.EditSelectorItemsCommand"
        };
    }
}
