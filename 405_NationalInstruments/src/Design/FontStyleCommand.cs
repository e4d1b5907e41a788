using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Written new from its caller (362's color scale font style command): a font style command over the selection that
    /// offers some of the font styles. Its parameter is a <see cref="MultipleChoiceCommandParameter"/> whose choices are the
    /// offered styles, one flag a choice; its handlers read and show the chosen flags (as
    /// <see cref="ContentFontSettingCommand.UIComponentModelContentFontStyleCommand"/>'s do).
    /// </summary>
    public class FontStyleCommand : ShellSelectionRelayCommand
    {
        /// <summary>Initializes a new instance of the <see cref="FontStyleCommand"/> class.</summary>
        /// <param name="execute">Sets the chosen styles on the selection.</param>
        /// <param name="canExecute">Shows the selection's styles in the parameter and says whether the command applies.</param>
        /// <param name="styles">The styles offered, as flags.</param>
        public FontStyleCommand(ExecuteHandler execute, CanExecuteHandler canExecute, SMFontStyles styles)
            : base(execute, canExecute)
        {
            Styles = styles;
        }

        /// <summary>Initializes a new instance of the <see cref="FontStyleCommand"/> class that offers every style (362's data grid's
        /// fully supported font style command).</summary>
        /// <param name="execute">Sets the chosen styles on the selection.</param>
        /// <param name="canExecute">Shows the selection's styles in the parameter and says whether the command applies.</param>
        public FontStyleCommand(ExecuteHandler execute, CanExecuteHandler canExecute)
            : this(execute, canExecute, SMFontStyles.Bold | SMFontStyles.Italic | SMFontStyles.Underline | SMFontStyles.Strikethrough)
        {
        }

        /// <summary>Gets the styles offered, as flags.</summary>
        public SMFontStyles Styles { get; }

        /// <summary>Gets the offered styles one flag at a time, in the order of their values.</summary>
        public IEnumerable<SMFontStyles> StyleFlags => Enum.GetValues(typeof(SMFontStyles)).Cast<SMFontStyles>()
            .Where(style => style != 0 && (style & (style - 1)) == 0 && (Styles & style) == style);

        /// <inheritdoc />
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter is MultipleChoiceCommandParameter multipleChoice && multipleChoice.Choices == null)
            {
                multipleChoice.Choices = StyleFlags.Select(style => new ChoiceCommandParameterChoice(style, style.ToString())).ToList();
            }
            return base.CanExecute(parameter, selection, host, site);
        }
    }
}
