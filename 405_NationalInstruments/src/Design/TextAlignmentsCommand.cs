using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Written new from its caller (<see cref="TextNodeCommands"/>, one command an alignment): sets the alignment of the
    /// selected texts (<see cref="TextModel"/>) in one transaction.
    /// </summary>
    public class TextAlignmentsCommand : ShellSelectionCommand
    {
        /// <summary>Initializes a new instance of the <see cref="TextAlignmentsCommand"/> class.</summary>
        /// <param name="alignment">The alignment the command sets.</param>
        public TextAlignmentsCommand(TextAlignment alignment)
        {
            Alignment = alignment;
        }

        /// <summary>Gets the alignment the command sets.</summary>
        public TextAlignment Alignment { get; }

        /// <inheritdoc />
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return selection.GetSelectedModels<TextModel>().Any() && base.CanExecute(parameter, selection, host, site);
        }

        /// <inheritdoc />
        public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The two enumerations name Left, Right, Center and Justify alike.
            var alignment = (SMTextAlignment)System.Enum.Parse(typeof(SMTextAlignment), Alignment.ToString());
            selection.GetSelectedModels<TextModel>().TransactOnElements("Set text alignment", text => text.TextAlignment = alignment);
        }
    }
}
