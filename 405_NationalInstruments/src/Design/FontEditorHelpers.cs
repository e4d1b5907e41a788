using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Written new (declared in no part; 362's graph, axis and cursor view models add their label and content fonts with
    /// it): the configuration pane's font editor, the three font commands of an element (<see cref="ContentFontSettingCommand"/>)
    /// shown together.
    /// </summary>
    public static class FontEditorHelpers
    {
        /// <summary>Adds a font editor: the family and size as choice boxes, the style (bold, italic, ...) as a group of
        /// buttons of which several may be pressed.</summary>
        /// <param name="context">The context.</param>
        /// <param name="fontFamilyCommand">The command of the font family (a choice).</param>
        /// <param name="fontSizeCommand">The command of the font size (a choice).</param>
        /// <param name="fontStyleCommand">The command of the font style (a multiple choice).</param>
        public static void AddFontEditor(this ICommandPresentationContext context, ICommandEx fontFamilyCommand, ICommandEx fontSizeCommand, ICommandEx fontStyleCommand)
        {
            context.Add(fontFamilyCommand, ChoiceComboBoxFactory.ForConfigurationPane);
            context.Add(fontSizeCommand, ChoiceComboBoxFactory.ForConfigurationPane);
            context.Add(fontStyleCommand, new ChoiceToggleButtonFactory { MultipleChoice = true });
        }
    }
}
