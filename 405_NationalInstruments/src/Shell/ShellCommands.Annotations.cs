using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): the tool bar group of a diagram's annotations (grid lines,
    // errors and warnings shown) that 381's and 238's diagram controls add to the tool bar's right group.
    public static partial class ShellCommands
    {
        /// <summary>The group of the annotations a diagram shows.</summary>
        public static readonly ICommandEx AnnotationsGroupCommand = new ShellRelayCommand { UniqueId = "NI.ShellCommands:AnnotationsGroup", LabelTitle = "Annotations" };
    }
}
