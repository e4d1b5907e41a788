using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the selection 381's diagram controls read from their designer
    // (rename, the terminal commands).
    public partial class DesignerEditControl
    {
        /// <summary>Gets the view models of the elements the designer's selection tool has selected (none without one).</summary>
        public IEnumerable<IElementViewModel> SelectedItems =>
            ViewModel?.FindTool<SelectionToolViewModel>()?.SelectedItems.OfType<IElementViewModel>() ?? Enumerable.Empty<IElementViewModel>();
    }
}
