using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (no part declares it): the text alignment choice that 351's panel selection helper adds to the
    // content font subgroup of text controls (362's ITextAlignmentModel models), and 219's HTML boolean button, LED
    // and list box take out of their configuration pane.

    /// <summary>
    /// Commands on the text of the selected controls.
    /// </summary>
    public static class TextCommands
    {
        /// <summary>The name of the property that holds a control's text alignment (an <see cref="SMTextAlignment"/>).</summary>
        private const string TextAlignmentPropertyName = "TextAlignment";

        /// <summary>
        /// Gets or sets whether the configuration pane shows <see cref="TextAlignmentCommand"/> (351's type definition
        /// control asks before it adds it).
        /// </summary>
        public static bool IsTextAlignmentCommandVisible { get; set; } = true;

        /// <summary>
        /// Aligns the text of the selected controls left, centered or right (a choice of <see cref="SMTextAlignment"/>);
        /// the chosen value is the alignment the selected controls share.
        /// </summary>
        public static readonly ICommandEx TextAlignmentCommand = new GalleryCommand(
            CanSetTextAlignment,
            SetTextAlignment,
            new[] { SMTextAlignment.Left, SMTextAlignment.Center, SMTextAlignment.Right }
                .Select(alignment => new ChoiceCommandParameterChoice(alignment, alignment.GetLocalizedEnumString())))
        {
            UniqueId = "NI.TextCommands:TextAlignmentCommand",
            LabelTitle = "Text Alignment"
        };

        private static IEnumerable<UIModel> SelectedAlignableModels(IEnumerable<IViewModel> selection)
        {
            return selection.GetSelectedModels<UIModel>().Where(model => model.GetIdentifier(TextAlignmentPropertyName) != null);
        }

        private static bool CanSetTextAlignment(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = SelectedAlignableModels(selection).ToList();
            var alignments = models.Select(model => model.ImmediateValueOrDefault<SMTextAlignment>(model.GetIdentifier(TextAlignmentPropertyName))).Distinct().ToList();
            if (alignments.Count == 1)
            {
                ChoiceCommandParameter.SetChosen(parameter, alignments[0]);
            }
            return models.Count > 0;
        }

        private static void SetTextAlignment(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var chosen = ChoiceCommandParameter.GetChosen(parameter);
            var alignment = chosen as SMTextAlignment? ?? (chosen as ChoiceCommandParameterChoice)?.Value as SMTextAlignment?;
            if (alignment == null)
            {
                return;
            }
            SelectedAlignableModels(selection).TransactOnElements(
                "Set text alignment",
                model => model.SetOrReplaceImmediateValue(model.GetIdentifier(TextAlignmentPropertyName), alignment.Value));
        }
    }
}
