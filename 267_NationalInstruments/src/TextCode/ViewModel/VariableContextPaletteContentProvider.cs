/*
 * Supplies query context palette items for a variable element. It takes the Variable from either a
 * variable or an error variable view model and offers the palette entries already loaded for that
 * variable's data type. On drop, it creates the chosen element through the shared helper, using
 * the edit control's placement tool.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.TextCode.ViewModel
{
    internal class VariableContextPaletteContentProvider : IContextPaletteContentProvider
    {
        public VariableContextPaletteContentProvider(IElementViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        private IElementViewModel ViewModel { get; set; }

        public IEnumerable<IPaletteItemViewModel> ContextPaletteElements
        {
            get
            {
                Variable variable = GetVariableFromViewModel();
                // Any other view model type yields an empty sequence. The helper's out value is
                // discarded, and a view model that is not an ElementViewModel reaches the helper
                // as null.
                return variable != null ?
                    ContextPaletteContentProviderHelper.GetContextPaletteElementsIfAlreadyLoaded(ViewModel as ElementViewModel, variable.DataType, out _) :
                    Enumerable.Empty<IPaletteItemViewModel>();
            }
        }

        public ContextPaletteType PaletteType => ContextPaletteType.Query;

        public virtual async Task<bool> DropElementAsync(IPaletteItemViewModel paletteViewModel, UIPosition position)
        {
            await ContextPaletteContentProviderHelper.CreateElementFromContextPaletteAsync(paletteViewModel, ViewModel, PlacementViewModel.GetPlacementTool(ViewModel.EditControl), position);
            // Reports the drop as handled once the awaited creation finishes.
            return true;
        }

        public virtual IContextPaletteContentProvider DropTarget => this;

        private Variable GetVariableFromViewModel()
        {
            if (ViewModel is VariableViewModel variableViewModel)
                return variableViewModel.Variable;

            if (ViewModel is ErrorVariableViewModel errorVarViewModel)
                return errorVarViewModel.Variable;

            return null;
        }
    }
}
