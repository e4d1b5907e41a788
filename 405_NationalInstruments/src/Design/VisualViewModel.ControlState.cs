using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the configuration pane's control-state command, which the panel selection
    // content of 351/381 adds to the behaviour group and 219/235/362's graph parts and legends take out again.
    public partial class VisualViewModel
    {
        /// <summary>
        /// The command that shows and sets whether the selected panel elements are enabled (their
        /// <see cref="VisualModel.EnabledSymbol"/> property), as a check box.
        /// </summary>
        public static readonly ICommandEx ControlStateCommand = new PropertySymbolCommand(VisualModel.EnabledSymbol)
        {
            UniqueId = "NI.VisualViewModel:ControlStateCommand",
            LabelTitle = LocalizedStrings.VisualViewModel_ControlStateCommandLabel
        };
    }
}
