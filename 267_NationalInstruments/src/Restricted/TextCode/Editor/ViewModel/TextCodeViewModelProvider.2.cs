/*
 * Supplies view models for text code source elements in the document edit control. The constructor
 * maps four model types to factories that cast the element and build the matching view model.
 * After any view model is created, the variable view models also get a context palette content
 * provider attached as a service.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.ViewModel;
using NationalInstruments.Compiler.SourceModel;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel
{
    [BindsToKeyword("UserSettings")]
    [ExportProvideViewModels(typeof(DocumentEditControl))]
    public class TextCodeViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TextCodeViewModelProvider()
        {
            // Each factory uses an as-cast and passes its result straight to the view model
            // constructor; an element of another type would reach it as null.
            AddSupportedModel(
                typeof(TextCodeNode), 
                e => new TextNodeViewModel(e as TextCodeNode));
            AddSupportedModel(
                typeof(TerminalVariable), 
                e => new VariableViewModel(e as TerminalVariable));
            AddSupportedModel(
                typeof(ErrorTerminalVariable), 
                e => new ErrorVariableViewModel(e as ErrorTerminalVariable));
            AddSupportedModel(
                typeof(TextCodeBreakpoint),
                e => new TextCodeBreakpointViewModel(e as TextCodeBreakpoint));
        }

        /// <summary>
        /// Called when any ViewModel is created. This will be called after any model-specific processing.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="viewModel">The view model that was just created.</param>
        public override void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
        {
            // The base processing runs first, so the service below is attached after it.
            base.OnAnyViewModelCreated(model, viewModel);
                
            // Only the two variable view model types get the service; every other view model is
            // left as created.
            if (viewModel is VariableViewModel || viewModel is ErrorVariableViewModel)
            {
                // A new provider is built around each view model, so no instance is shared between
                // variables.
                var variableContextRecipe = new VariableContextPaletteContentProvider(viewModel);
                viewModel.AttachService(variableContextRecipe);
            }
        }
    }
}
