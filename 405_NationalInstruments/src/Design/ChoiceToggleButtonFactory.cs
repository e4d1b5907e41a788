using System;
using NationalInstruments.Controls.Dialogs;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the factory 362's table view models and 341's hardware
    // views show a choice command with (grid lines, the parts view's size), and the font editor the font style command
    // (several styles at once).

    /// <summary>
    /// Shows a command with a choice parameter as a group of buttons, one a choice. With one choice at a time the chosen
    /// button is pressed and pressing another chooses it (the buttons of the radio group,
    /// <see cref="ChoiceRadioGroupFactory"/>); with <see cref="MultipleChoice"/> (a <see cref="MultipleChoiceCommandParameter"/>)
    /// every chosen value's button is pressed and pressing a button adds or removes its value (a <see cref="ChoiceToggleButtonGroup"/>).
    /// </summary>
    public class ChoiceToggleButtonFactory : ChoiceRadioGroupFactory
    {
        private static readonly Lazy<ChoiceToggleButtonFactory> _forCreatingWidthAdaptableToggleButtonGroup = new Lazy<ChoiceToggleButtonFactory>(
            () => new ChoiceToggleButtonFactory { CreateLabel = true, Orientation = System.Windows.Controls.Orientation.Horizontal });

        /// <summary>Gets the shared factory of labelled button groups whose choices stand side by side across the pane's
        /// width (351's text alignment choice).</summary>
        public static ICommandVisualFactory ForCreatingWidthAdaptableToggleButtonGroup => _forCreatingWidthAdaptableToggleButtonGroup.Value;

        /// <summary>Gets or sets whether several choices may be pressed at once.</summary>
        public bool MultipleChoice { get; set; }

        /// <inheritdoc />
        protected override ShellRadioGroup CreateGroup()
        {
            return MultipleChoice ? new ChoiceToggleButtonGroup() : base.CreateGroup();
        }

        /// <inheritdoc />
        public override bool CanReuse(ICommandVisualFactory other)
        {
            return base.CanReuse(other) && ((ChoiceToggleButtonFactory)other).MultipleChoice == MultipleChoice;
        }
    }
}
