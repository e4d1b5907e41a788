using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new (no part declares them; 362's graph style and plot style commands create GalleryCommands and its graph
    // and plot view models show them with GalleryFactory): a selection command that picks one of a fixed set of pictured
    // choices, and the visual of such a gallery.

    /// <summary>
    /// A selection command whose parameter is a choice among a fixed set of choices (a gallery): asking whether it can run
    /// gives its <see cref="ChoiceCommandParameter"/> the choices when it has none; the handlers read and set its
    /// <see cref="ChoiceCommandParameter.Chosen"/> value.
    /// </summary>
    public class GalleryCommand : ShellSelectionRelayCommand
    {
        private readonly ChoiceCommandParameterChoice[] _choices;

        /// <summary>
        /// Initializes a new instance of the <see cref="GalleryCommand"/> class.
        /// </summary>
        /// <param name="canExecute">Decides whether the command runs and sets the chosen value of its parameter.</param>
        /// <param name="execute">Runs the command with the chosen value.</param>
        /// <param name="choices">The gallery's choices.</param>
        public GalleryCommand(CanExecuteHandler canExecute, ExecuteHandler execute, IEnumerable<ChoiceCommandParameterChoice> choices)
            : base(execute, canExecute)
        {
            _choices = choices?.ToArray() ?? new ChoiceCommandParameterChoice[0];
        }

        /// <summary>Gets the gallery's choices.</summary>
        public IEnumerable<ChoiceCommandParameterChoice> Choices => _choices;

        /// <inheritdoc />
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter ?? parameter?.QueryService<ChoiceCommandParameter>().FirstOrDefault();
            if (choiceParameter != null && (choiceParameter.Choices == null || !choiceParameter.Choices.Any()))
            {
                choiceParameter.Choices = _choices;
            }
            return base.CanExecute(parameter, selection, host, site);
        }
    }

    /// <summary>
    /// Shows a gallery command (<see cref="GalleryCommand"/>, a choice parameter) as a <see cref="ShellComboBox"/> of its
    /// choices, named by their labels.
    /// </summary>
    public class GalleryFactory : VisualFactory
    {
        private static readonly GalleryFactory _forConfigurationPane = new GalleryFactory { CreateLabel = true };

        /// <summary>Gets the factory of the labelled galleries of the configuration pane.</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new ShellComboBox { DisplayMemberPath = nameof(ChoiceCommandParameterChoice.Label) };
        }
    }
}
