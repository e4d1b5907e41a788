using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new from their callers (259/390's component and distribution documents, 341's system documents, 309's type
    // definitions: 31 uses): the commands of the label slots of a configuration pane grid, which a static text shows the
    // label of the row above or below. They do nothing; they are made on first use (no command is made when the view
    // model type is first touched).
    public partial class ElementViewModel
    {
        private static ICommandEx _topLabelPlaceholderCommand;
        private static ICommandEx _bottomLabelPlaceholderCommand;

        /// <summary>Gets the command of the label slot above a value in a configuration pane grid.</summary>
        public static ICommandEx TopLabelPlaceholderCommand => _topLabelPlaceholderCommand ??= new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.ElementViewModel:TopLabelPlaceholderCommand"
        };

        /// <summary>Gets the command of the label slot below a value in a configuration pane grid.</summary>
        public static ICommandEx BottomLabelPlaceholderCommand => _bottomLabelPlaceholderCommand ??= new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = "NI.ElementViewModel:BottomLabelPlaceholderCommand"
        };
    }
}
