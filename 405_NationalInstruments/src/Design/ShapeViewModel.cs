using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the view model of a panel's shape decorations (ShapeModel). The designer makes
    // it for every shape (DesignerEditControlViewModel.FindOrCreateViewModelForModel); 309's editors tell shapes from
    // controls by it, and the stroke and point style images of this assembly's SourceModel/Design/Resources are found
    // through it (362's graph commands).

    /// <summary>
    /// The view model of a shape on a panel.
    /// </summary>
    public class ShapeViewModel : VisualViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeViewModel"/> class.
        /// </summary>
        /// <param name="model">The shape.</param>
        public ShapeViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>The configuration pane's group of a shape's paths (341's arrows remove it from their pane).</summary>
        public static readonly NationalInstruments.Core.ICommandEx PathsShellGroupCommand = new NationalInstruments.Controls.Shell.ShellRelayCommand
        {
            LabelTitle = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.ConfigurationPaneCommands_LayoutPathsGroupCommand,
            UniqueId = "NI.ShapeViewModel:PathsShellGroupCommand"
        };

        /// <summary>Adds the content of selected shapes to the configuration pane: the group of their paths, which the
        /// shapes' own view models fill or remove (381's mixed selection content).</summary>
        /// <param name="context">The command context.</param>
        public static void AddShapeContent(NationalInstruments.Core.ICommandPresentationContext context)
        {
            using (context.AddGroup(PathsShellGroupCommand))
            {
            }
        }

        /// <summary>The choices of a shape's stroke style (the <see cref="NationalInstruments.Core.LineStyle"/> values), the
        /// parameter of a set-stroke-style command (341's documentation node border style).</summary>
        public static readonly NationalInstruments.Core.ICommandParameter SetStrokeStyleCommandParameter = new NationalInstruments.Core.ChoiceCommandParameter
        {
            Choices = System.Enum.GetValues(typeof(NationalInstruments.Core.LineStyle)).Cast<NationalInstruments.Core.LineStyle>()
                .Select(style => new NationalInstruments.Core.ChoiceCommandParameterChoice(style, style.ToString())).ToArray()
        };
    }
}
