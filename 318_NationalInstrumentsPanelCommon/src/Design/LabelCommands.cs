using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Resources;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (declared in no part): the label commands of panel controls, with the member the built files read:
    // the configuration pane's label group, which PanelDocumentEditControl weighs between Format and Visual Style.

    /// <summary>
    /// The commands that edit the labels of panel controls.
    /// </summary>
    public static class LabelCommands
    {
        /// <summary>The configuration pane's group of a control's label commands.</summary>
        public static readonly ICommandEx LabelGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.LabelCommands_LabelGroupCommandLabel,
            UniqueId = "NI.LabelCommands:LabelGroupCommand",
            Weight = 0.185
        };
    }
}
