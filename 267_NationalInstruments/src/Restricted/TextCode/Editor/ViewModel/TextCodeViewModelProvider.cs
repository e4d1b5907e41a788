/*
 * Registers a view model factory for each TextCode source model type: nodes, variables, error
 * variables and breakpoints. After any view model is created, it attaches a variable context
 * palette content provider to variable and error variable view models.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel
{
    /// <summary>
    /// ViewModelProvider for TextCode elements.
    /// </summary>
    [ExportProvideViewModels(typeof(DocumentEditControl))]
    [BindsToKeyword("UserSettings")]
    public class TextCodeViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Create a new TextCodeViewModelProvider.
        /// </summary>
        public TextCodeViewModelProvider()
        {
            AddSupportedModel<TextCodeNode>(e => new TextNodeViewModel(e));
            AddSupportedModel<TerminalVariable>(e => new VariableViewModel(e));
            AddSupportedModel<ErrorTerminalVariable>(e => new ErrorVariableViewModel(e));
            AddSupportedModel<TextCodeBreakpoint>(e => new TextCodeBreakpointViewModel(e));
        }

        /// <inheritdoc/>
        public override void OnAnyViewModelCreated(NationalInstruments.SourceModel.Element model, IElementViewModel viewModel)
        {
            base.OnAnyViewModelCreated(model, viewModel);

            // Only VariableViewModel and ErrorVariableViewModel instances receive the palette
            // provider, each getting its own provider built around that view model.
            if ((viewModel is VariableViewModel) || (viewModel is ErrorVariableViewModel))
            {
                viewModel.AttachService(new NationalInstruments.TextCode.ViewModel.VariableContextPaletteContentProvider(viewModel));
            }
        }
    }
}
